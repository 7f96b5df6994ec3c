using Solrilor.Soldatia.Protocol.HL7.Segments.General;
using Solrilor.Soldatia.Protocol.HL7.Segments.Patient;
using Solrilor.Soldatia.Protocol.HL7.Segments.Query;
using Solrilor.Soldatia.Protocol.HL7.Segments.Result;

namespace Solrilor.Soldatia.Protocol.HL7.Constants;

/// <summary>
/// Lookups shared by segment code; entries are fixed at type load and exposed read-only.
/// </summary>
public static class HL7Dictionaries
{
    /// <summary>
    /// Codes for query status. An enum value without an entry has no code here and a lookup on it
    /// throws.
    /// </summary>
    public static readonly IReadOnlyDictionary<QueryStatus, string> QueryStatusCodes = new Dictionary<QueryStatus, string>
    {
        { QueryStatus.Ok, "OK" },
        { QueryStatus.NotFound, "NF" },
        { QueryStatus.ApplicationError, "AE" },
        { QueryStatus.ApplicationReject, "AR" }
    };

    /// <summary>
    /// Acknowledgement codes; AE and AR match the query map's strings but are keyed by a different
    /// enum.
    /// </summary>
    public static readonly IReadOnlyDictionary<MessageStatus, string> MessageStatusCodes =
        new Dictionary<MessageStatus, string>
        {
            { MessageStatus.Accepted, "AA" },
            { MessageStatus.Error, "AE" },
            { MessageStatus.Rejected, "AR" }
        };

    /// <summary>
    /// Gets a dictionary of types with the maximum number of properties for each.
    /// </summary>
    /// <returns>Dictionary of  &lt;STRING, INTEGER&gt; where STRING is the type and INTEGER is the maximum number of properties for that type.</returns>
    public static readonly IReadOnlyDictionary<Type, int> MessageProperties =
        new Dictionary<Type, int>
        {
            { typeof(HL7ErrSegment), 1 },
            { typeof(HL7MsaSegment), 6 },
            { typeof(HL7MshSegment), 19 },
            { typeof(HL7NckSegment), 1 },
            { typeof(HL7PidSegment), 30 },
            { typeof(HL7Pv1Segment), 52 },
            { typeof(HL7QrdSegment), 12 },
            { typeof(HL7QakSegment), 2 },
            { typeof(HL7QrfSegment), 9 },
            { typeof(HL7ObxSegment), 17 },
            { typeof(HL7ObrSegment), 43 },
            { typeof(HL7EvnSegment), 6 }
        };
}

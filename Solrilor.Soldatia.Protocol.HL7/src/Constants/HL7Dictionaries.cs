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
            { typeof(HL7ErrSegment), 12 },
            { typeof(HL7MsaSegment), 8 },
            { typeof(HL7MshSegment), 27 },
            { typeof(HL7NckSegment), 1 },
            { typeof(HL7PidSegment), 40 },
            { typeof(HL7Pv1Segment), 54 },
            { typeof(HL7QrdSegment), 12 },
            { typeof(HL7QakSegment), 6 },
            { typeof(HL7QrfSegment), 10 },
            { typeof(HL7ObxSegment), 33 },
            { typeof(HL7ObrSegment), 55 },
            { typeof(HL7EvnSegment), 7 }
        };
}

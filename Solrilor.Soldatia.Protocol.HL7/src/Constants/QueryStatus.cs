namespace Solrilor.Soldatia.Protocol.HL7.Constants;

public enum QueryStatus
{
    /// <summary>
    ///     OK: Data found, no errors (this is the "OK" response)
    /// </summary>
    Ok,

    /// <summary>
    ///     NF: No data found, no errors
    /// </summary>
    NotFound,

    /// <summary>
    ///     AE: Application Error
    /// </summary>
    ApplicationError,

    /// <summary>
    ///     AR: Application Reject
    /// </summary>
    ApplicationReject
}

namespace Solrilor.Soldatia.Protocol.HL7.Constants;

/// <summary>
/// Unknown is the default value at zero, so an unset field is never mistaken for a real condition
/// code.
/// </summary>
public enum AcceptApplicationAcknowledgmentCondition
{
    /// <summary>
    ///     Unknown value
    /// </summary>
    Unknown,

    /// <summary>
    ///     Always
    /// </summary>
    AL,

    /// <summary>
    ///     Never
    /// </summary>
    NE,

    /// <summary>
    ///     Error and reject messages only
    /// </summary>
    ER,

    /// <summary>
    ///     Successful completion only
    /// </summary>
    SU
}

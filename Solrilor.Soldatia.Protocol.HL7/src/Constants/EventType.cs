using System;

namespace Solrilor.Soldatia.Protocol.HL7.Constants;

public enum EventType
{
    /// <summary>
    /// Unknown is zero, so an unparsed trigger defaults to it.
    /// </summary>
    Unknown,
    /// <summary>
    /// Admit/visit notification
    /// </summary>
    A01,
    /// <summary>
    /// Transfer a Patient
    /// </summary>
    A02,

    /// <summary>
    /// These triggers carry no summary, and their meaning follows the message structure paired with
    /// them.
    /// </summary>
    A03,
    A04,
    A08,

    /// <summary>
    /// Patient Request
    /// </summary>
    A19,

    /// <summary>
    /// Record Spooling Active
    /// </summary>
    N02,
    /// <summary>
    /// General clinical order
    /// </summary>
    [Obsolete("This field was retained for backward compatibility only as of v 2.4 and the detail was withdrawn and removed from the standard as of v 2.7")]
    O01,
    /// <summary>
    /// General clinical order response message for Order (RE)
    /// </summary>
    [Obsolete("This field was retained for backward compatibility only as of v 2.4 and the detail was withdrawn and removed from the standard as of v 2.7")]
    O02,

    O19,

    O20,

    /// <summary>
    /// Laboratory (Event O21) Order
    /// </summary>
    O21,
    O22,

    /// <summary>
    /// Post Detail Financial Transaction
    /// </summary>
    P03,

    /// <summary>
    /// Unsolicited Observation Message
    /// </summary>
    R01,
    
    /// <summary>
    /// Unsolicited Specimen Containeer Status
    /// </summary>
    R22,
    /// <summary>
    /// Request Patient Information
    /// </summary>
    Q02,

    /// <summary>
    /// Query by Parameter for Display Response
    /// </summary>
    Q03,

    /// <summary>
    /// Query by Parameter for Tabular Response
    /// </summary>
    Q13,
    /// <summary>
    /// Triggers Z75 and Z76 are site-defined rather than standard.
    /// </summary>
    T01,
    Z75, 
    Z76,
}

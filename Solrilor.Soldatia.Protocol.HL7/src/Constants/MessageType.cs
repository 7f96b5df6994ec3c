/*
 * Three-letter codes that mix message types such as ADT and DFT with segment identifiers such as
 * PID, OBX and FT1. Unknown is value zero, the default.
 */
using System;

namespace Solrilor.Soldatia.Protocol.HL7.Constants;

public enum MessageType
{
    Unknown,
    ACK,
    ORU,
    QRY,
    QCK,
    DSR,
    NMD,
    ADR,
    ADT,
    OUL,
    ORC,
    OBX,
    OBR,
    PID,
    PV1,
    SPM,
    DEV,
    OML,
    ORL,
    DFT,
    FT1,
    RTB,
    QBP,
    MDM,
    [Obsolete("This field was retained for backward compatibility only as of v 2.4 and the detail was withdrawn and removed from the standard as of v 2.7")]
    ORM,
    [Obsolete("This field was retained for backward compatibility only as of v 2.4 and the detail was withdrawn and removed from the standard as of v 2.7")]
    ORR,
    OMG,
    ORG
}

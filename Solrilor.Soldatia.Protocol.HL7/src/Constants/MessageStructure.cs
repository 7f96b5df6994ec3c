/*
 * Message structures named as a message type and a trigger event joined by an underscore, such as
 * ORU_R01 from ORU and R01, plus a bare ACK. Unknown comes first, so an unset value is Unknown.
 * Withdrawn structures are marked Obsolete.
 */
using System;

namespace Solrilor.Soldatia.Protocol.HL7.Constants;

public enum MessageStructure
{
    Unknown,

    ACK,

    ORU_R01,

    QRY_A19,

    QCK_Q02,

    DSR_Q03,

    NMD_N02,

    OUL_R22,

    OMG_O19,

    ORG_O20,

    OML_O21,
    ORL_O22,
    [Obsolete("This field was retained for backward compatibility only as of v 2.4 and the detail was withdrawn and removed from the standard as of v 2.7")]
    ORM_O01,
    [Obsolete("This field was retained for backward compatibility only as of v 2.4 and the detail was withdrawn and removed from the standard as of v 2.7")]
    ORR_O02,

    DFT_P03,

    QBP_Q13,

    RTB_K13,
    MDM_T01,

    ADT_A01,
    ADT_A02,
    ADT_A03,
    [Obsolete("This field was retained for backward compatibility only as of v 2.4 and the detail was withdrawn and removed from the standard as of v 2.7")]
    ADR_A19,
}

/*
 * Immutable display response carrying an acknowledgment, the query definition and the display data
 * list, plus an optional init-only continuation pointer. The Obsolete attribute makes each
 * reference warn.
 */
using System;
using System.Collections.Generic;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Dsr;

[Obsolete("Withdrawn as of v2.4")]
public class DisplayResponseMessage
{
    public MessageAcknowledgment Acknowledgment { get; }
    public QueryDefinition QueryDefinition { get; }
    public List<DisplayData> DisplayDatas { get; }
    public ContinuationPointer? ContinuationPointer { get; init; }

    public DisplayResponseMessage(MessageAcknowledgment acknowledgment, QueryDefinition queryDefinition, List<DisplayData> displayDatas)
    {
        Acknowledgment = acknowledgment;
        QueryDefinition = queryDefinition;
        DisplayDatas = displayDatas;
    }
}

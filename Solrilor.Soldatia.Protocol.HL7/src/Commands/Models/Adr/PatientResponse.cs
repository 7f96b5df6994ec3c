/*
 * Immutable query response holding an acknowledgment, the query definition and one entry per
 * patient, all set by the constructor. The Obsolete attribute makes each reference raise a
 * compiler warning.
 */
using System;
using System.Collections.Generic;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Adr;

[Obsolete("Withdrawn as of v2.4")]
public class PatientResponse
{
    public MessageAcknowledgment Acknowledgment { get; }
    public QueryDefinition QueryDefinition { get; }
    public List<QueryResponseAdr> QueryResponses { get; }

    public PatientResponse(MessageAcknowledgment acknowledgment, QueryDefinition queryDefinition, List<QueryResponseAdr> queryResponses)
    {
        Acknowledgment = acknowledgment;
        QueryDefinition = queryDefinition;
        QueryResponses = queryResponses;
    }
}

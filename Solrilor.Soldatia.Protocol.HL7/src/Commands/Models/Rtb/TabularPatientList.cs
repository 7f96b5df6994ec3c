/*
 * Holds a tabular patient list response. The acknowledgment, query acknowledgment and query
 * parameter definition are required at construction. The row definition and row data are init-only
 * and start as null!, so they read as null unless an initializer supplies them.
 */
using Solrilor.Soldatia.Protocol.HL7.Segments.Query;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Rtb;

public class TabularPatientList
{
    public MessageAcknowledgment Acknowledgment { get; }

    public QueryAcknowledgment QueryAcknowledgment { get; }
    
    public QueryParameterDefinition QueryParameterDefinition { get; }

    public TableRowDefinition TableRowDefinition { get; init; } = null!;

    public List<TableRowData> TableRowData { get; init; } = null!;
    

    public TabularPatientList(MessageAcknowledgment acknowledgment, QueryAcknowledgment queryAcknowledgment, QueryParameterDefinition queryParameterDefinition)
    {
        Acknowledgment = acknowledgment;
        QueryAcknowledgment = queryAcknowledgment;
        QueryParameterDefinition = queryParameterDefinition;
    }
}

/*
 * Names the field to sort by, required by the constructor, with optional init-only sequencing
 * text.
 */
using Solrilor.Soldatia.Protocol.HL7.Tables;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models;
 
public class SortOrder
{
    public string SortByField { get; }
    public string? Sequencing { get; init; }

    public SortOrder(string sortByField)
    {
        SortByField = sortByField;
    }
}

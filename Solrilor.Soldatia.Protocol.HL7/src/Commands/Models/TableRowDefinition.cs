/*
 * Describes a table's columns through the list of column definitions passed to the constructor.
 */
namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models;

public class TableRowDefinition
{
    public List<RowColumnDefinition> ColumnDescriptions { get; }

    public TableRowDefinition(List<RowColumnDefinition> columnDescriptions)
    {
        ColumnDescriptions = columnDescriptions;
    }
}

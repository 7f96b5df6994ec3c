/*
 * Holds an RDT table-row-data segment as raw field strings, split on the field separator and
 * joined back by GetStringFrame.
 */
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using System.Text;

namespace Solrilor.Soldatia.Protocol.HL7.Segments.Query;

internal class HL7RdtSegment : HL7Segment
{
    public HL7RdtSegment(in ReadOnlySpan<byte> segment)
    {
        // Every piece whose trimmed text is RDT is dropped, not only the leading one. Empty pieces
        // stay as fields.
        var data = Encoding.UTF8.GetString(segment)
            .Split('|')
            .Where(r => r.Trim() != FrameShortName)
            .Select(field => new Field(field))
            .ToList();

        this.TableRowData = new TableRowData(data);
    }

    public override string FrameShortName => "RDT";

    public override int MaxSequence => 0;

    public TableRowData TableRowData { get; }

    public override string GetStringFrame()
    {
        // Fields A and B frame as RDT| |A|B|\r, with a space as the first field.
        return string.Join('|', this.TableRowData.Fields.Select(field => field.Value ?? string.Empty)
            .Prepend(" ")
            .Prepend(FrameShortName)
            .Append("\r"));
    }
}

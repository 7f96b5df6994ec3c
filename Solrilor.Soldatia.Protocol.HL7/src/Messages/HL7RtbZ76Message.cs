/*
 * Builds a tabular patient list from the segments of an RTB^Z76 response. The constructor sorts
 * each raw segment by type with HL7Segment.Create and keeps it in a typed property. It then checks
 * that the header, MSA, QAK, RDF and QPD parts are present before folding them into
 * TabularPatientList. ERR and DSC are stored when present, but they are not required and do not
 * reach the list.
 */
using Solrilor.Soldatia.Core.Exceptions;
using Solrilor.Soldatia.Core.ProtocolManagement.Output;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Rtb;
using Solrilor.Soldatia.Protocol.HL7.Segments;
using Solrilor.Soldatia.Protocol.HL7.Segments.DataSegment;
using Solrilor.Soldatia.Protocol.HL7.Segments.General;
using Solrilor.Soldatia.Protocol.HL7.Segments.Patient;
using Solrilor.Soldatia.Protocol.HL7.Segments.Query;

namespace Solrilor.Soldatia.Protocol.HL7.Messages;

internal class HL7RtbZ76Message : HL7Message
{
    public HL7MsaSegment?   MessageAcknowledgement  { get; }
    public HL7ErrSegment?   Error                   { get; }
    public HL7QakSegment?   QueryAcknowledgement    { get; }
    public HL7QpdSegment?   QueryParameterDefinition { get; }
    public HL7RdfSegment?   TableRowDefinition      { get; }
    public List<HL7RdtSegment>? TableRowData        { get; }
    public HL7DscSegment?  ContinuationPointer       { get; }
    public TabularPatientList? TabularPatientList   { get; }

    public HL7RtbZ76Message(in ReadOnlySpan<byte> header, IEnumerable<byte[]> segments) : base(in header)
    {
        foreach (byte[] segment in segments)
        {
            // For every type except RDT, a later segment replaces an earlier one, so the last MSA,
            // ERR, QAK, QPD, RDF or DSC wins.
            switch (HL7Segment.Create(segment))
            {
                case HL7MsaSegment msa:
                    MessageAcknowledgement = msa;
                    break;

                case HL7ErrSegment err:
                    Error = err;
                    break;

                case HL7QakSegment qak:
                    QueryAcknowledgement = qak;
                    break;

                case HL7QpdSegment qpd:
                    QueryParameterDefinition = qpd;
                    break;

                case HL7RdfSegment rdf:
                    TableRowDefinition = rdf;
                    break;

                // RDT rows accumulate in arrival order. The list stays null until the first RDT
                // arrives, so three RDT rows give three entries and none gives null.
                case HL7RdtSegment rdt:
                    (TableRowData ??= new List<HL7RdtSegment>()).Add(rdt);
                    break;

                case HL7DscSegment dsc:
                    ContinuationPointer = dsc;
                    break;

                // Segment types not listed above are dropped without error.
                default:
                    break;
            }
        }

        // Validation runs only after the loop, so segment order does not matter. The checks run in
        // this order and the first failure stops construction.
        if (Header == null)
            ThrowHelper.ThrowArgumentException("Header cannot be null");

        if (MessageAcknowledgement?.Value == null)
            ThrowHelper.ThrowArgumentException("Message Acknowledgement cannot be null");

        if (QueryAcknowledgement == null)
            ThrowHelper.ThrowArgumentException("Query Acknowledgement cannot be null");

        if (TableRowDefinition?.Value == null)
            ThrowHelper.ThrowArgumentException("Table Row Definition cannot be null");

        if (QueryParameterDefinition == null)
            ThrowHelper.ThrowArgumentException("Query Parameter Definition cannot be null");

        // The QAK segment only has to be present, because the list receives a newly constructed
        // QueryAcknowledgment. TableRowData stays null when no RDT arrived, since ConvertAll is
        // reached through the null-conditional.
        TabularPatientList = new TabularPatientList(
            MessageAcknowledgement.Value, new QueryAcknowledgment(), QueryParameterDefinition.QueryParameterDefinition)
        {
            TableRowDefinition = TableRowDefinition.Value, TableRowData = TableRowData?.ConvertAll(td => td.TableRowData)
        };
    }
}

/*
 * Represents an MDM^T01 document notification and turns it into an MLLP-framed byte command. Two
 * constructors take ready segments with either an MSH segment or a MessageHeader. The third parses
 * raw segments, grouping each ORC and the unlisted segments after it into an MdmT01CommonOrder,
 * then checks the required parts. GetOutput writes the segments back in a fixed order and encodes
 * them as UTF-8.
 */
using Solrilor.Soldatia.Core.Exceptions;
using Solrilor.Soldatia.Core.ProtocolManagement.Output;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Mdm;
using Solrilor.Soldatia.Protocol.HL7.Segments;
using Solrilor.Soldatia.Protocol.HL7.Segments.General;
using Solrilor.Soldatia.Protocol.HL7.Segments.Patient;
using System.Text;

namespace Solrilor.Soldatia.Protocol.HL7.Messages.Mdm;

internal class HL7MdmT01Message : HL7Message
{
    public HL7EvnSegment?   EventType               { get; }
    public HL7PidSegment?   PatientIdentification   { get; }
    public HL7Pv1Segment?   PatientVisit            { get; }
    public List<MdmT01CommonOrder>? CommonOrders    { get; init; }
    public HL7TxaSegment?   DocumentNotification    { get; }
    public List<HL7ConSegment>? ConsentSegments     { get; init; }

    /// <summary>
    /// CommonOrders and ConsentSegments stay null unless set through init, and the arguments are
    /// stored as given.
    /// </summary>
    public HL7MdmT01Message(HL7MshSegment header, HL7EvnSegment eventType, HL7PidSegment patientIdentification, HL7Pv1Segment patientVisit, HL7TxaSegment documentNotification) : base(header)
    {
        EventType = eventType;
        PatientIdentification = patientIdentification;
        PatientVisit = patientVisit;
        DocumentNotification = documentNotification;
    }

    public HL7MdmT01Message(MessageHeader header, HL7EvnSegment eventType, HL7PidSegment patientIdentification, HL7Pv1Segment patientVisit, HL7TxaSegment documentNotification) : base(header)
    {
        EventType = eventType;
        PatientIdentification = patientIdentification;
        PatientVisit = patientVisit;
        DocumentNotification = documentNotification;
    }

    public HL7MdmT01Message(in ReadOnlySpan<byte> header, IEnumerable<byte[]> segments) : base(in header)
    {
        var commonSegments = new List<byte[]>();

        // pending is true once an ORC has opened an order group that has not yet been added to
        // CommonOrders.
        var pending = false;

        foreach (byte[] segment in segments)
        {
            switch (HL7Segment.Create(segment))
            {
                // EVN, PID, PV1 and TXA each keep their last occurrence.
                case HL7EvnSegment evn:
                    EventType = evn;
                    break;

                case HL7PidSegment pid:
                    PatientIdentification = pid;
                    break;

                case HL7Pv1Segment pv1:
                    PatientVisit = pv1;
                    break;

                case HL7OrcSegment:
                    if (pending)
                    {
                        (CommonOrders ??= new()).Add(new MdmT01CommonOrder(commonSegments));
                    }

                    // The buffer is cleared on every ORC, so unlisted segments seen before the
                    // first ORC are discarded rather than joined to an order.
                    commonSegments.Clear();
                    pending = true;
                    commonSegments.Add(segment);
                    break;

                // TXA and CON do not close the open order. In ORC, OBR, TXA, OBX the order
                // receives ORC, OBR and OBX, because OBR and OBX fall to the default branch.
                case HL7TxaSegment txa:
                    DocumentNotification = txa;
                    break;

                case HL7ConSegment con:
                    (ConsentSegments ??= new()).Add(con);
                    break;

                default:
                    commonSegments.Add(segment);
                    break;
            }
        }

        // The last order group is added here, since no later segment closes it.
        if (pending)
        {
            (CommonOrders ??= new()).Add(new MdmT01CommonOrder(commonSegments));
        }

        // Checks run after parsing, in this order, and the first missing part stops construction.
        // CommonOrders and ConsentSegments are optional.
        if (Header == null)
            ThrowHelper.ThrowArgumentException("Header cannot be null");

        if (EventType == null)
            ThrowHelper.ThrowArgumentException("Event cannot be null");

        if (PatientIdentification == null)
            ThrowHelper.ThrowArgumentException("Patient Identification cannot be null");

        if (PatientVisit == null)
            ThrowHelper.ThrowArgumentException("Patient Visit cannot be null");

        if (DocumentNotification == null)
            ThrowHelper.ThrowArgumentException("Document Notification cannot be null");
    }

    /// <summary>
    /// Dereferences Header, EventType, PatientIdentification, PatientVisit and
    /// DocumentNotification. The parsing constructor enforces these, while the other constructors
    /// store what they are given.
    /// </summary>
    public ProtocolOutput GetOutput()
    {
        var sb = new StringBuilder();

        // Vertical tab that opens an MLLP block; the closing bytes are added at the end.
        sb.Append(Constants.Delimiters.STX);

        sb.Append(Header.GetStringFrame());
        sb.Append(EventType.GetStringFrame());
        sb.Append(PatientIdentification.GetStringFrame());
        sb.Append(PatientVisit.GetStringFrame());

        // Order groups are written between PV1 and TXA, wherever TXA appeared in the input.
        CommonOrders?.ForEach(c => sb.Append(c.GetStringFrames()));

        sb.Append(DocumentNotification.GetStringFrame());

        ConsentSegments?.ForEach(c => sb.Append(c.GetStringFrame()));

        // File separator and carriage return that close the MLLP block.
        sb.Append(Constants.Delimiters.ETX).Append(Constants.Delimiters.CR);

        // The whole frame, delimiters included, is UTF-8 encoded into a single ProtocolCommand.
        return new ProtocolOutput(
            new ProtocolCommand(Encoding.UTF8.GetBytes(sb.ToString())));
    }
}

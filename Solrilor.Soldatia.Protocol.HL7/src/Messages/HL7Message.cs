/*
 * Base of the message classes: it holds the parsed MSH header, and its Create factory turns a
 * framed byte message into the matching subclass. Create splits the frame into segments and reads
 * the message code from the first one. It then passes that first segment as the header, together
 * with the segment list, to the chosen constructor. Unknown codes throw.
 */
using Solrilor.Soldatia.Core.Exceptions;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.Constants;
using Solrilor.Soldatia.Protocol.HL7.Segments.General;
using MessageHeader = Solrilor.Soldatia.Protocol.HL7.Commands.Models.MessageHeader;
using MessageType = Solrilor.Soldatia.Protocol.HL7.Constants.MessageType;

namespace Solrilor.Soldatia.Protocol.HL7.Messages
{
    public class HL7Message
    {
        public HL7MshSegment Header { get; }

        protected HL7Message(in ReadOnlySpan<byte> header)
        {
            Header = new HL7MshSegment(header);
        }

        protected HL7Message(MessageHeader header) => Header = new HL7MshSegment(header);

        protected HL7Message(HL7MshSegment header) => Header = header;

        public static HL7Message Create(in ReadOnlySpan<byte> data)
        {
            // If no CR is found, the list is empty and segments[0] throws.
            var segments = SplitMessageByCR(in data);
            var commonHeader = new HL7MshSegment(segments[0]);

            // Every branch except OMG receives the full list, including the MSH; OMG gets the list
            // without it.
            return commonHeader.Value.MessageType.MessageCode switch
            {
                MessageType.ACK => new HL7AckMessage(segments[0], segments),
                MessageType.ORU => new HL7OruMessage(segments[0], segments),
                MessageType.QRY => new HL7QryMessage(segments[0], segments),
                MessageType.ADR => new HL7AdrMessage(segments[0], segments),
                MessageType.ADT => new HL7AdtMessage(segments[0], segments),
                MessageType.OUL => new HL7OulMessage(segments[0], segments),
                MessageType.OML => new HL7OmlMessage(segments[0], segments),
                MessageType.DFT => new HL7DftMessage(segments[0], segments),
                MessageType.DSR => new HL7DsrMessage(segments[0], segments),
                MessageType.QBP => new HL7QbpZ75Message(segments[0], segments),
                MessageType.RTB => new HL7RtbZ76Message(segments[0], segments),
                MessageType.ORM => new HL7OrmMessage(segments[0], segments),
                MessageType.OMG => new HL7OmgMessage(segments[0], segments.Skip(1)),
                MessageType.ORL => new HL7OrlMessage(segments[0], segments),
                MessageType.MDM => new Mdm.HL7MdmT01Message(segments[0], segments),
                // ORR^O02 and ORG^O20 answer the ORM and OMG sent to the peer: read as acknowledgments.
                MessageType.ORR or MessageType.ORG => new HL7AckMessage(segments[0], segments),
                _ => ThrowHelper.ThrowArgumentException<HL7Message>($"Record type {commonHeader.MessageType} is not valid")
            };
        }

        /// <summary>
        /// Treats the first byte and the last two bytes as framing: scanning starts at index 1 and
        /// stops before the last two bytes. Each CR found in that range ends a segment, and the
        /// segment's bytes exclude the CR. For STX, "MSH|a", CR, "PID|b", CR, ETX, CR (15 bytes),
        /// it yields "MSH|a" and "PID|b". Bytes after the last scanned CR are dropped.
        /// </summary>
        private static List<byte[]> SplitMessageByCR(in ReadOnlySpan<byte> frame)
        {
            var list = new List<byte[]>();

            int segmentStart = 1;
            for (int i = 1; i <= frame.Length - 3; i++)
            {
                if (frame[i] == Delimiters.CR)
                {
                    list.Add(frame.Slice(segmentStart, i - segmentStart).ToArray());
                    segmentStart = i + 1;
                }
            }
            return list;
        }
    }
}

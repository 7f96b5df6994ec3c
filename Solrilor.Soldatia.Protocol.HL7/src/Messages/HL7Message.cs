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

        /// <summary>
        /// The first split record is always read as the header, and its message code selects the
        /// concrete type. An unknown code throws.
        /// </summary>
        public static HL7Message Create(in ReadOnlySpan<byte> data)
        {
            var recordType = SplitMessageByCR(in data);
            var commonHeader = new HL7MshSegment(recordType[0]);

            HL7Message message = commonHeader.Value.MessageType.MessageCode switch
            {
                MessageType.ACK => new HL7AckMessage(recordType[0], recordType),
                MessageType.ORU => new HL7OruMessage(recordType[0], recordType),
                MessageType.QRY => new HL7QryMessage(recordType[0], recordType),
                MessageType.ADR => new HL7AdrMessage(recordType[0], recordType),
                MessageType.ADT => new HL7AdtMessage(recordType[0], recordType),
                MessageType.OUL => new HL7OulMessage(recordType[0], recordType),
                MessageType.OML => new HL7OmlMessage(recordType[0], recordType),
                MessageType.DFT => new HL7DftMessage(recordType[0], recordType),
                MessageType.DSR => new HL7DsrMessage(recordType[0], recordType),
                MessageType.QBP => new HL7QbpZ75Message(recordType[0], recordType),
                MessageType.RTB => new HL7RtbZ76Message(recordType[0], recordType),
                MessageType.ORM => new HL7OrmMessage(recordType[0], recordType),
                MessageType.OMG => new HL7OmgMessage(recordType[0], recordType.Skip(1)),
                MessageType.ORL => new HL7OrlMessage(recordType[0], recordType),
                MessageType.MDM => new Mdm.HL7MdmT01Message(recordType[0], recordType),
                // ORR^O02 and ORG^O20 answer the ORM and OMG sent to the peer: read as acknowledgments.
                MessageType.ORR or MessageType.ORG => new HL7AckMessage(recordType[0], recordType),
                _ => ThrowHelper.ThrowArgumentException<HL7Message>($"Record type {commonHeader.MessageType} is not valid")
            };

            return message;
        }

        /// <summary>
        /// Starts at index 1 to skip the leading block start byte. Each segment ends at a CR, which
        /// is not included in the segment.
        /// </summary>
        private static List<byte[]> SplitMessageByCR(in ReadOnlySpan<byte> frame)
        {
            var list = new List<byte[]>();

            int count = 1;
            // The last two bytes are never scanned. For a frame ending in 0x1C CR, the final CR is
            // not read as a separator. Text after the last scanned CR is not added to the list.
            for (int i = 1; i <= frame.Length - 3; i++)
            {
                if (frame[i] == 13)
                {
                    list.Add(frame.Slice(count, i - count).ToArray());
                    count = i + 1;
                }
            }
            return list;
        }
    }
}

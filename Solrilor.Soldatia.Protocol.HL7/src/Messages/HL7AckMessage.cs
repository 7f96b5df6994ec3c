using Solrilor.Soldatia.Core.ProtocolManagement.Output;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.Constants;
using Solrilor.Soldatia.Protocol.HL7.Segments.General;
using System.Text;

namespace Solrilor.Soldatia.Protocol.HL7.Messages
{
    /// <summary>
    /// General acknowledgment: MSH and MSA. Received as the peer's answer, built as the answer to a
    /// received message.
    /// </summary>
    internal class HL7AckMessage : HL7Message
    {
        public HL7MsaSegment? MessageAcknowledgment { get; }

        /// <summary>
        /// Only the MSA is read; any other segment (e.g. ERR) is skipped.
        /// </summary>
        public HL7AckMessage(in ReadOnlySpan<byte> header, IEnumerable<byte[]> segments) : base(in header)
        {
            var msa = segments.FirstOrDefault(s => s.AsSpan().StartsWith("MSA"u8));
            if (msa != null)
            {
                MessageAcknowledgment = new HL7MsaSegment(msa);
            }
        }

        public HL7AckMessage(MessageHeader header, string acknowledgedControlId, MessageStatus status) : base(header)
        {
            MessageAcknowledgment = new HL7MsaSegment(
                new MessageAcknowledgment(status, acknowledgedControlId)
                {
                    TextMessage = "Message accepted", ErrorCondition = "0"
                });
        }

        public ProtocolOutput GetOutput()
        {
            var sb = new StringBuilder();

            sb.Append(Delimiters.STX);
            sb.Append(Header.GetStringFrame());
            sb.Append(MessageAcknowledgment?.GetStringFrame());
            sb.Append(Delimiters.ETX);
            sb.Append(Delimiters.CR);

            return new ProtocolOutput(new ProtocolCommand(Encoding.UTF8.GetBytes(sb.ToString())));
        }
    }
}

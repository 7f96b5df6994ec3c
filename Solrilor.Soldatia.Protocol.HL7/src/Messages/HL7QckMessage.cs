/*
 * Builds a QCK query acknowledgment that always reports acceptance. It contains an MSA with status
 * Accepted that echoes the header's control id, an ERR holding an empty error, and a QAK with code
 * SR. One constructor takes the query status directly; the other fixes the status at Ok and
 * attaches a DSR message. GetBytes frames the acknowledgment and, when a DSR message is attached,
 * appends that message's bytes so both go out as one output.
 */
using Solrilor.Soldatia.Core.ProtocolManagement.Output;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.Segments.General;
using Solrilor.Soldatia.Protocol.HL7.Segments.Query;
using System.Linq;
using System.Text;
using ProtocolMessageHeader = Solrilor.Soldatia.Protocol.HL7.Commands.Models.MessageHeader;
using Constants = Solrilor.Soldatia.Protocol.HL7.Constants;

namespace Solrilor.Soldatia.Protocol.HL7.Messages
{
    internal class HL7QckMessage : HL7Message
    {
        public HL7MsaSegment Acknowledge { get; }
        public HL7ErrSegment Error { get; }
        public HL7QakSegment QueryAcknowledge { get; }

        public HL7DsrMessage? RequestMessage { get; }

        public HL7QckMessage(ProtocolMessageHeader header, Constants.QueryStatus status) : base(header)
        {
            // The MSA echoes header.MessageControlId, so the header passed in decides which
            // control id is acknowledged.
            var messageAcknowledgmentModel =
                new MessageAcknowledgment(Constants.MessageStatus.Accepted,
                    header.MessageControlId)
                {
                    ErrorCondition = "0",
                    TextMessage = "Message Accepted"
                };
            Acknowledge = new HL7MsaSegment(messageAcknowledgmentModel);
            Error = new HL7ErrSegment(new Error(new CodedWithExceptions(), string.Empty));
            // The status argument is the only part that differs from the DSR-carrying constructor,
            // which always sends Ok.
            QueryAcknowledge = new HL7QakSegment("SR", status);
        }

        public HL7QckMessage(ProtocolMessageHeader header, HL7DsrMessage request) : base(header)
        {
            var messageAcknowledgmentModel =
                new MessageAcknowledgment(Constants.MessageStatus.Accepted,
                    header.MessageControlId)
                {
                    ErrorCondition = "0",
                    TextMessage = "Message Accepted"
                };
            Acknowledge = new HL7MsaSegment(messageAcknowledgmentModel);
            Error = new HL7ErrSegment(new Error(new CodedWithExceptions(), string.Empty));
            QueryAcknowledge = new HL7QakSegment("SR", Constants.QueryStatus.Ok);
            RequestMessage = request;
        }

        public ProtocolOutput GetOutput()
        {
            return new ProtocolOutput(new ProtocolCommand(GetBytes()));
        }

        private byte[] GetBytes()
        {
            var headerString = Header!.GetStringFrame();
            var acknowledgeString = Acknowledge.GetStringFrame();
            var errorString = Error.GetStringFrame();
            var queryAcknowledgeString = QueryAcknowledge.GetStringFrame();

            string frame = $"{Constants.Delimiters.STX}{headerString}{acknowledgeString}{errorString}{queryAcknowledgeString}{Constants.Delimiters.ETX}{Constants.Delimiters.CR}";
            var bytes = Encoding.UTF8.GetBytes(frame);

            // The DSR bytes follow the acknowledgment's ETX and CR, giving two framed messages
            // back to back in one command.
            if (RequestMessage != null)
            {
                bytes = bytes.Concat(RequestMessage.GetBytes()).ToArray();
            }

            return bytes;
        }
    }
}

/*
 * Builds an outgoing message from a header and a clock segment made from the given local time, and
 * encodes it as a command: the header frame and then the clock frame, wrapped between STX and ETX,
 * followed by CR, all encoded as UTF-8.
 */
using Solrilor.Soldatia.Core.ProtocolManagement.Output;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.Segments.General;
using NodaTime;

namespace Solrilor.Soldatia.Protocol.HL7.Messages
{
    internal class HL7NmdMessage : HL7Message
    {
        public HL7NckSegment SystemClock { get; }

        public HL7NmdMessage(MessageHeader header, LocalDateTime currentTime) : base(header)
        {
            SystemClock = new HL7NckSegment(currentTime);
        }

        public ProtocolOutput GetOutput()
            => new(new ProtocolCommand(GetBytes()));

        private byte[] GetBytes()
        {
            string mshString = Header.GetStringFrame();
            string nckString = SystemClock.GetStringFrame();
            string frame = Constants.Delimiters.STX + mshString + nckString + Constants.Delimiters.ETX + Constants.Delimiters.CR;
            return System.Text.Encoding.UTF8.GetBytes(frame);
        }
    }
}

/*
 * Adapts HL7 to the framework's protocol interface: frames start with byte 0x0B and end with bytes
 * 0x1C 0x0D, and each received frame or posted message object goes through HandleMessage. Raw
 * bytes are parsed into an HL7Message; otherwise an HL7Message already carried in the
 * ProtocolMessage is used. Either way the current operation of the shared HL7State decides the
 * reply and returns the state to keep, which replaces the stored one, so messages must be handled
 * one at a time in arrival order.
 */
using System.Threading.Channels;
using Solrilor.Soldatia.Core;
using Solrilor.Soldatia.Core.Exceptions;
using Solrilor.Soldatia.Core.ProtocolManagement;
using Solrilor.Soldatia.Core.ProtocolManagement.Frame;
using Solrilor.Soldatia.Core.ProtocolManagement.Output;
using Solrilor.Soldatia.Protocol.HL7.Commands;
using Solrilor.Soldatia.Protocol.HL7.Messages;
using Solrilor.Soldatia.Protocol.HL7.Messages.AbstractMessageEvents;
using Solrilor.Soldatia.Protocol.HL7.StateManagement;
using Solrilor.Soldatia.Protocol.HL7.Tables;
using NodaTime;

namespace Solrilor.Soldatia.Protocol.HL7
{
    public class HL7 : IProtocol
    {
        private readonly HL7Commands _commands;

        private HL7State _state;

        public HL7(string sendingApplication, string sendingFacility, HL7Commands commands, ILogger logger, IClock clock, DateTimeZone timeZone)
        {
            // Only the logger is checked here; HL7State logs on nearly every change and would fail
            // without one.
            if (logger == null)
                ThrowHelper.ThrowArgumentNullException(nameof(logger));

            SendingApplication = sendingApplication;
            SendingFacility = sendingFacility;
            _commands = commands;

            _state = new HL7State(SendingApplication, SendingFacility, clock, timeZone, logger);
        }

        public byte[] FrameStartMarker { get; } = { 0x0B }; // VT

        public byte[] FrameEndMarker { get; } = { 0x1C, 0x0D }; // FS CR

        public CustomFrameValidation? CustomFrameValidation => null;

        public byte[] CommandBytes => Array.Empty<byte>();

        /// <summary>
        /// With application "LIS" and facility "LAB" this yields "HL7: LIS|LAB".
        /// </summary>
        public string Name => "HL7: " + SendingApplication + "|" + SendingFacility;

        public string SendingApplication { get; }

        public string SendingFacility { get; }

        public ProtocolMessage Hello => new(new HelloMessage());

        public async Task<ProtocolOutput> HandleMessage(ProtocolMessage message, ChannelWriter<ProtocolMessage> messagesWriter)
        {
            // Raw bytes take precedence over the Message object; an empty buffer falls through to
            // the object check, and when neither applies the output is empty.
            if (message.RawInput.Length > 0)
            {
                var hl7Message = HL7Message.Create(message.RawInput.Span);

                return await ProcessMessage(hl7Message, messagesWriter);
            }

            if (message.Message is HL7Message m)
                return await ProcessMessage(m, messagesWriter);

            return ProtocolOutput.Empty;
        }

        private async Task<ProtocolOutput> ProcessMessage(HL7Message message, ChannelWriter<ProtocolMessage> messagesWriter)
        {
            var result = await _state.CurrentOperation.ReceiveMessage(message, _state, _commands, messagesWriter);

            // HL7State methods return the same instance they change, but the returned reference is
            // kept so that an operation may hand back a different state object.
            _state = result.NewGlobalState;

            return result.ProtocolOutput;
        }
    }
}

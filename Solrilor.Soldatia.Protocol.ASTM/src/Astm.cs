/*
 * Adapts the ASTM exchange to the IProtocol contract as a state machine. The framing layer learns
 * which single bytes are control commands and that a frame runs from STX to CR LF. Each message
 * goes to the current Operation, which returns an output, the next GlobalState and the next
 * operation, and these replace the fields, so how a message is handled depends on every earlier
 * one. Between calls the state carries the encoding and a concurrent queue of parsed records.
 */
using Solrilor.Soldatia.Protocol.ASTM.Commands;
using Solrilor.Soldatia.Core.ProtocolManagement;
using System.Threading.Channels;
using Solrilor.Soldatia.Protocol.ASTM.Operations;
using Solrilor.Soldatia.Protocol.ASTM.Operations.Structure;
using Solrilor.Soldatia.Core.ProtocolManagement.Output;
using System.Text;
using Solrilor.Soldatia.Protocol.ASTM.Records;
using Solrilor.Soldatia.Core.ProtocolManagement.Frame;

using System.Collections.Concurrent;

namespace Solrilor.Soldatia.Protocol.ASTM

{

    public class Astm : IProtocol
    {

        private readonly AstmCommands _commands;
        private readonly Encoding _encoding;

        public string Name { get; } = "ASTM";

        public byte[] CommandBytes { get; } = new[]
        {
            AstmByteCommands.ACK,
            AstmByteCommands.NAK,
            AstmByteCommands.EOT,
            AstmByteCommands.ENQ,
        };


        public byte[] FrameStartMarker { get; } = new[]
        {
            AstmByteCommands.STX,
        };

        public byte[] FrameEndMarker { get; } = new[]
        {
            AstmByteCommands.CR,
            AstmByteCommands.LF
        };



        public CustomFrameValidation CustomFrameValidation { get; }

        public ProtocolMessage? Hello { get; }


        /// <summary>
        /// Each instance starts idle, so its first message must be ENQ to get ACK rather than NAK.
        /// </summary>
        private Operation _currentOperation =  Operation.Idle;

        private GlobalState _currentState;
        public Astm(AstmCommands commands, Encoding? encoding = null)
        {
            _commands = commands;
            // A null encoding falls back to UTF-8, the same default AstmRecord.ToBytes uses.
            _encoding = encoding ?? Encoding.UTF8;

            _currentState = new GlobalState(_encoding, new ConcurrentQueue<AstmRecord>());
        }
        public async Task<ProtocolOutput> HandleMessage(ProtocolMessage message, ChannelWriter<ProtocolMessage> messagesWriter)
        {
            // Without a time-zone loader, record timestamps are read in UTC, the default of
            // AstmRecord.TimeZoneSource. The source is set for this call only, so it applies to
            // the records of this instance; the loader is called again on each parse.
            if(_commands.LoadTimezone != null)
            {
                AstmRecord.TimeZoneSource = () => _commands.LoadTimezone();
            }

           var result = await _currentOperation.Process(message, _currentState, _commands);

           // The state and the operation are replaced together, so the next call never pairs a new
           // operation with a stale state.
           _currentState = result.NextState;
            _currentOperation = result.NextOperation;

            return result.Output;
        }

    }

}

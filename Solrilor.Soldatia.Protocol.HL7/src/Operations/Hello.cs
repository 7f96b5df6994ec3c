/*
 * Waits for an acknowledgement and then hands control to Idle. Messages of any other type leave
 * the state exactly as it was.
 */
using Solrilor.Soldatia.Core.ProtocolManagement;
using Solrilor.Soldatia.Core.ProtocolManagement.Output;
using Solrilor.Soldatia.Protocol.HL7.Commands;
using Solrilor.Soldatia.Protocol.HL7.DataTypes;
using Solrilor.Soldatia.Protocol.HL7.Messages;
using Solrilor.Soldatia.Protocol.HL7.Segments;
using Solrilor.Soldatia.Protocol.HL7.StateManagement;
using System;
using System.Threading.Channels;
using System.Threading.Tasks;

namespace Solrilor.Soldatia.Protocol.HL7.Operations
{
    internal class Hello : HL7Operation
    {
        /// <summary>
        /// On an ACK, the header is passed to SetVersionIfNone before the switch to Idle. For
        /// example, an ACK arriving while this operation is current yields Empty output and an Idle
        /// state built from that header. Any other message returns the same state object, so the
        /// operation keeps waiting.
        /// </summary>
        public override Task<ResponseResult> ReceiveMessage(HL7Message message, HL7State state, HL7Commands commands, ChannelWriter<ProtocolMessage> messagesChannel)
            => message is HL7AckMessage ackMsg ? new ResponseResult(ProtocolOutput.Empty, state.SetVersionIfNone(ackMsg.Header)
                              .ChangeOperation(Idle)).AsTask()
            : new ResponseResult(ProtocolOutput.Empty, state).AsTask(); // Just wait (in case client need to reset line).

    }

}

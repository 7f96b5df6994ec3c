/*
 * Ends an abnormal termination by returning the protocol to Idle. Whatever message arrives is
 * ignored, no output is produced, and the commands and channel are never touched.
 */
using Solrilor.Soldatia.Core.ProtocolManagement;
using Solrilor.Soldatia.Core.ProtocolManagement.Output;
using Solrilor.Soldatia.Protocol.HL7.Commands;
using Solrilor.Soldatia.Protocol.HL7.Messages;
using Solrilor.Soldatia.Protocol.HL7.Segments;
using Solrilor.Soldatia.Protocol.HL7.StateManagement;
using System.Threading.Channels;
using System.Threading.Tasks;

namespace Solrilor.Soldatia.Protocol.HL7.Operations
{
    internal class AbnormalTermination : HL7Operation
    {
        /// <summary>
        /// Only the operation changes in the next state. The message and the rest of the state play
        /// no part in the result.
        /// </summary>
        public override Task<ResponseResult> ReceiveMessage(HL7Message message, HL7State state, HL7Commands commands, ChannelWriter<ProtocolMessage> messagesChannel) => new ResponseResult(
            protocolOutput: ProtocolOutput.Empty,
            nextState: state.ChangeOperation(Idle)).AsTask();

    }
}

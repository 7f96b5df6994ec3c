/*
 * Handles messages while no transfer is open. An ENQ is answered with ACK and moves to
 * ReceivingRecords with the state kept as it is. Anything else gets NAK, clears the state and
 * stays idle.
 */
using Solrilor.Soldatia.Core.ProtocolManagement;
using Solrilor.Soldatia.Core.ProtocolManagement.Output;
using Solrilor.Soldatia.Protocol.ASTM.Commands;
using Solrilor.Soldatia.Protocol.ASTM.Operations.Structure;
using Solrilor.Soldatia.Protocol.ASTM.Utils;

namespace Solrilor.Soldatia.Protocol.ASTM.Operations
{
    internal class Idle : Operation
    {
        public override Task<OperationResult> Process(ProtocolMessage message, GlobalState globalState, AstmCommands commands)
        {
     
            if (message.IsCommand(AstmByteCommands.ENQ) )
            {
                return Task.FromResult(new OperationResult(new ProtocolOutput(ProtocolCommand.ACK), globalState, ReceivingRecords));

            }

            // Clear returns the state handed to the next call, so a stray byte also resets it.
            return Task.FromResult(new OperationResult(new ProtocolOutput(ProtocolCommand.NAK), globalState.Clear(), Idle));
        }
    }
}

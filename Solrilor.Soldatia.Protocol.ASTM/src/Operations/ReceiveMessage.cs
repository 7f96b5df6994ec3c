/*
 * Ends a transfer. On EOT the collected records are wrapped in an AstmMessage and parsed to
 * observations, and if parsing succeeds they go to SaveObservations. The state is then cleared and
 * control returns to Idle with no reply. Any other message gets NAK, clears the state and also
 * returns to Idle.
 */
using Solrilor.Soldatia.Core.ProtocolManagement;
using Solrilor.Soldatia.Core.ProtocolManagement.Output;
using Solrilor.Soldatia.Protocol.ASTM.Commands;
using Solrilor.Soldatia.Protocol.ASTM.Messages;
using Solrilor.Soldatia.Protocol.ASTM.Operations.Structure;
using Solrilor.Soldatia.Protocol.ASTM.Utils;

namespace Solrilor.Soldatia.Protocol.ASTM.Operations
{
    internal class ReceiveMessage : Operation
    {
        public override async Task<OperationResult> Process(ProtocolMessage? message, GlobalState globalState, AstmCommands commands)
        {

            if (message.IsCommand(AstmByteCommands.EOT))
            {
                // ToList copies the records queued at this moment into the message.
                var currentMessage = new AstmMessage(globalState.CurrentRecords.ToList());

                // A failed parse saves nothing, but the state is still cleared below.
                if(currentMessage?.TryParseToObservations(out var observations) == true) 
                {
                    await commands.SaveObservations.Run(observations);
                }




            }
            if (message.IsCommand(AstmByteCommands.EOT))
            {
                return new OperationResult(ProtocolOutput.Empty, globalState.Clear(), Operation.Idle);
            }

          

            return new OperationResult(new ProtocolOutput(ProtocolCommand.NAK), globalState.Clear(), Operation.Idle);


        }
    }
}

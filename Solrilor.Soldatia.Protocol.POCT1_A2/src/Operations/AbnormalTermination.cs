using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData.Commands;
using Solrilor.Soldatia.Protocol.POCT1_A2.Messages;
using Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Virtual;
using Solrilor.Soldatia.Protocol.POCT1_A2.StateManagement;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.Operations;

// Description:
// This is the state of the engine when a request has detected abnormal state, and has requested to be closed
// the system can start this process.

// Actions:
//  - Request software terminates and sends an EOT request.
//  - Send an EOT response
//  - Transition to the 'Idle' state.


internal class AbnormalTermination : Poct1A2Operation
{
    /// <summary>
    /// Two-step close. A NextAction sends the abnormal-end reply, marks the session terminating and
    /// stays in AbnormalTermination. Any other message marks it terminated and returns to Idle.
    /// </summary>
    public override Task<ResponseResult> ReceiveMessage(Poct1A2Message message, GlobalState globalState,
        PoctCommands commands)
    {
        // Only NextAction is matched by type, so every other message, including unexpected ones,
        // takes the terminate path and gets an empty reply.
        return message switch
        {
            NextAction => (new ResponseResult(Poct1A2Operation.AbnormalTermination,
                    Responses.GetAbnormalEnd(globalState, commands.LoadCurrentDateTime()),
                    state: globalState.Terminating(commands)))
                .AsTask(),
            _ => new ResponseResult(Poct1A2Operation.Idle, Poct1A2Message.Empty, globalState.Terminated()).AsTask()
        };
    }
}

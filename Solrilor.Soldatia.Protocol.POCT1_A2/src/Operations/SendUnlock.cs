/*
 * Runs the unlock step as one turn of a state machine: each incoming message, with the global
 * state and the commands, becomes a ResponseResult naming the next operation, the reply and the
 * new state. A NextAction with a loaded unlock sends DTV R01 and stays in SendUnlock, so the
 * device's answer returns here. AckR01 or EscR01 then go back to Idle with no reply. Any other
 * non-null message gets an ESC, and a null message leads to abnormal termination.
 */
using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData;
using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData.Commands;
using Solrilor.Soldatia.Protocol.POCT1_A2.Messages;
using Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Common;
using Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Virtual;
using Solrilor.Soldatia.Protocol.POCT1_A2.StateManagement;
using System.Threading.Tasks;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.Operations
{
    internal class SendUnlock : Poct1A2Operation
    {
        public override async Task<ResponseResult> ReceiveMessage(Poct1A2Message message, GlobalState globalState, PoctCommands commands)
        {
            // Stays null for every message other than NextAction, and when LoadUnlock is absent,
            // so the switch below then picks an ending arm.
            PoctUnlock poctUnlock = null;
            // The unlock is fetched only on NextAction, and only when the command exists;
            // otherwise nothing is sent.
            if (message is NextAction && commands.LoadUnlock != null)
            {
                // Only whether this result is null is checked later; a null result ends the step
                // silently, just as a missing command does.
                poctUnlock = await commands.LoadUnlock.Run();
            }

            // The loaded unlock's contents are not used; the DTV R01 carries only the command code
            // "UNLOCK".
            return message switch
            {
                NextAction when poctUnlock is not null => new ResponseResult(
                    nextState: SendUnlock,
                    response: Responses.GetDtvR01(
                        state: globalState,
                        currentDateTime: commands.LoadCurrentDateTime(),
                        commandCode: "UNLOCK"),
                    state: globalState.SendAndContinue()),
                NextAction => new ResponseResult(
                    nextState: Idle,
                    response: Poct1A2Message.Empty,
                    state: globalState.End()),
                AckR01 or EscR01 => new ResponseResult(
                    nextState: Idle,
                    response: Poct1A2Message.Empty,
                    state: globalState.End()),
                object when message is not null => new ResponseResult(
                    nextState: Idle,
                    response: Responses.GetEsc(
                        triggeringMessage: message,
                        state: globalState,
                        currentDateTime: commands.LoadCurrentDateTime(),
                        escapeReason: ExternalData.PoctEscapeDetail.OtherReason),
                    state: globalState.End()),
                _ => new ResponseResult(Poct1A2Operation.AbnormalTermination, Poct1A2Message.Empty, globalState.AbnormalTermination())
            };
        }
    }
}

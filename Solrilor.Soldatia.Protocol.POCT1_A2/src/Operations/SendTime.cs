/*
 * Sends the current date and time to the device as a single DTV R02 message and then closes the
 * exchange. The first NextAction sends the time and keeps this operation active. The device's
 * AckR01 or EscR01 then returns to Idle without a reply, while an EndR01 is acknowledged and
 * terminates the session.
 */
using Solrilor.Soldatia.Core;
using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData;
using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData.Commands;
using Solrilor.Soldatia.Protocol.POCT1_A2.Messages;
using Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Common;
using Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Virtual;
using Solrilor.Soldatia.Protocol.POCT1_A2.StateManagement;
using System.Threading.Tasks;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.Operations
{
    internal class SendTime : Poct1A2Operation
    {
        /// <summary>
        /// Nothing is awaited here, so the method is not async and wraps each result with AsTask
        /// instead.
        /// </summary>
        public override Task<ResponseResult> ReceiveMessage(Poct1A2Message message, GlobalState globalState, PoctCommands commands)
        {
            // Any other non-null message is answered with an ESC giving OtherReason and ends the
            // step; only a null message leads to abnormal termination.
            return message switch
            {
                NextAction => new ResponseResult(
                    nextState: SendTime,
                    response: Responses.GetDtvR02(state: globalState, currentDateTime: commands.LoadCurrentDateTime()),
                    state: globalState.SendAndContinue()).AsTask(),
                AckR01 or EscR01 => new ResponseResult(
                    nextState: Idle,
                    response: Poct1A2Message.Empty,
                    state: globalState.End()).AsTask(),
                EndR01 => new ResponseResult(
                    nextState: Idle,
                    response: Responses.GetAck(
                        triggeringMessage: message,
                        globalState,
                        commands.LoadCurrentDateTime(),
                        message.ValidationResult),
                    state: globalState.Terminated()).AsTask(),
                object when message is not null => new ResponseResult(
                    nextState: Idle,
                    response: Responses.GetEsc(
                        triggeringMessage: message,
                        state: globalState,
                        currentDateTime: commands.LoadCurrentDateTime(),
                        escapeReason: ExternalData.PoctEscapeDetail.OtherReason),
                    state: globalState.End()).AsTask(),
                _ => new ResponseResult(nextState: AbnormalTermination, response: Poct1A2Message.Empty, state: globalState.AbnormalTermination()).AsTask()
            };
        }
    }
}

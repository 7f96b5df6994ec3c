/*
 * Decides the reply and next state for one message received in the SendLock step. On NextAction
 * with a lock loaded, it replies with a DTV R01 built with "LOCK" and stays in SendLock.
 * Acknowledgements, escapes and NextAction otherwise end the session in Idle, other messages get
 * an escape reply, and null terminates abnormally.
 */
#region

using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData;
using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData.Commands;
using Solrilor.Soldatia.Protocol.POCT1_A2.Messages;
using Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Common;
using Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Virtual;
using Solrilor.Soldatia.Protocol.POCT1_A2.StateManagement;

#endregion

namespace Solrilor.Soldatia.Protocol.POCT1_A2.Operations;

internal class SendLock : Poct1A2Operation
{
    /// <inheritdoc />
    public override async Task<ResponseResult> ReceiveMessage(
        Poct1A2Message? message,
        GlobalState globalState,
        PoctCommands commands)
    {
        PoctLock? lockMessage = null;

        // The lock is loaded only for NextAction and only when a loader is configured; for every
        // other message lockMessage stays null.
        if (message is NextAction
            &&
            commands.LoadLock != null)
        {
            lockMessage = await commands.LoadLock.Run();
        }

        ResponseResult resultMessage;

        switch (message)
        {
            // A NextAction with no lock available skips this case and ends the session quietly
            // below.
            case NextAction when lockMessage != null:
                resultMessage = new ResponseResult(
                    SendLock,
                    Responses.GetDtvR01(globalState, commands.LoadCurrentDateTime(), "LOCK"),
                    globalState.SendAndContinue());

                break;
            // The guarded NextAction case above must come first, so this NextAction label catches
            // only the no-lock case.
            case AckR01:
            case EscR01:
            case NextAction:
                resultMessage = new ResponseResult(
                    Idle,
                    Poct1A2Message.Empty,
                    globalState.End());

                break;
            // An unexpected non-null message still ends the session normally, but with an escape
            // reply citing OtherReason.
            case not null:
                resultMessage = new ResponseResult(
                    Idle,

                    Responses.GetEsc(
                        message,
                        globalState,
                        commands.LoadCurrentDateTime(),
                        PoctEscapeDetail.OtherReason),
                    globalState.End());

                break;
            // Only a null message reaches here.
            default:
                resultMessage = new ResponseResult(
                    AbnormalTermination,
                    Poct1A2Message.Empty,
                    globalState.AbnormalTermination());

                break;
        }

        return resultMessage;
    }
}

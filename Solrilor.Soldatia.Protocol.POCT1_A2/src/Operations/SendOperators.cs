/*
 * Sends the operator list to the device as one state of the POCT1-A2 state machine. On a
 * NextAction with no stored list it loads operators through the optional LoadOperators command. It
 * then sends one batch per turn: OPL01 messages for a complete list, or OPL02 update messages for
 * an incremental one. The remainder is kept in the global state so that each AckR01 sends the next
 * batch. An emptied list closes the topic with an EOT, and EndR01, escapes, other messages and
 * null each end the operation in their own way.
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
    internal class SendOperators : Poct1A2Operation
    {
        public override async Task<ResponseResult> ReceiveMessage(Poct1A2Message message, GlobalState globalState, PoctCommands commands)
        {
            var operatorList = globalState.OperatorList;
            // Without a LoadOperators command the list already held in the state is used as it is,
            // which may leave it empty.
            if (message is NextAction && operatorList.IsEmpty && commands.LoadOperators is not null)
            {
                operatorList = await commands.LoadOperators.Run();
            }

            // A NextAction with an empty list, or with a type that is neither Complete nor
            // Incremental, falls past the first two arms to the NextAction-or-EscR01 arm and ends
            // without a reply. An AckR01 with such a type closes the topic with an EOT. EndR01 is
            // acknowledged with the message's own validation result and terminates the session,
            // unlike the other endings, which only mark operators as no longer needed.
            return message switch
            {
                NextAction when operatorList.ListType == PoctListType.Complete && !operatorList.IsEmpty => SendBatchFromList(),
                NextAction when operatorList.ListType == PoctListType.Incremental && !operatorList.IsEmpty => SendBatchIncrementally(),
                AckR01 when operatorList.ListType == PoctListType.Complete =>
                    operatorList.IsEmpty switch
                    {
                        false => SendBatchFromList(),
                        _ => SendEotAndEnd()
                    },
                AckR01 when operatorList.ListType == PoctListType.Incremental =>
                    operatorList.IsEmpty switch
                    {
                        false => SendBatchIncrementally(),
                        _ => SendEotAndEnd()
                    },
                AckR01 => SendEotAndEnd(),
                NextAction or EscR01 => new(
                    nextState: Idle,
                    response: Poct1A2Message.Empty,
                    state: globalState.EndAndOperatorsNotNeeded()),
                EndR01 => new(
                    nextState: Idle,
                    response: Responses.GetAck(
                        triggeringMessage: message,
                        globalState,
                        commands.LoadCurrentDateTime(),
                        message.ValidationResult),
                    state: globalState.Terminated()),
                object when message is not null => new ResponseResult(
                    nextState: Idle,
                    response: Responses.GetEsc(
                        triggeringMessage: message,
                        state: globalState,
                        currentDateTime: commands.LoadCurrentDateTime(),
                        escapeReason: ExternalData.PoctEscapeDetail.OtherReason),
                    state: globalState.EndAndOperatorsNotNeeded()),
                _ => new ResponseResult(nextState: AbnormalTermination, response: Poct1A2Message.Empty, state: globalState.AbnormalTermination())
            };

            // The local functions read operatorList after any reload above. They store it back in
            // the state only after a batch has been taken, since the arguments are evaluated left
            // to right.
            ResponseResult SendBatchFromList()
            {
                return new ResponseResult(
                    nextState: SendOperators,
                    response: Responses.GetOpl01(
                        state: globalState,
                        currentDateTime: commands.LoadCurrentDateTime(),
                        operators: operatorList.TakeNextBatch()),
                    state: globalState.SendAndContinueWithOperatorListSet(operatorList));
            }

            ResponseResult SendBatchIncrementally()
            {
                // The object initializer assigns Operators before UpdateAction, so the out value
                // set by TakeNextBatch is filled in before it is read.
                return new ResponseResult(
                    nextState: SendOperators,
                    response: Responses.GetOpl02(
                        state: globalState,
                        currentDateTime: commands.LoadCurrentDateTime(),
                        operatorListMessage: new ExternalData.PoctUpdateOperators()
                        {
                            Operators = operatorList.TakeNextBatch(out var updateActionType),
                            UpdateAction = updateActionType
                        }),
                    state: globalState.SendAndContinueWithOperatorListSet(operatorList));
            }

            // Used both when an AckR01 finds the list drained and for an AckR01 whose list type
            // matches neither known kind.
            ResponseResult SendEotAndEnd()
            {
                return new ResponseResult(
                    nextState: Idle,
                    response: Responses.GetEot(
                        state: globalState,
                        topic: "OPL",
                        currentDateTime: commands.LoadCurrentDateTime()),
                    state: globalState.EndAndOperatorsNotNeeded());
            }
        }
    }
}

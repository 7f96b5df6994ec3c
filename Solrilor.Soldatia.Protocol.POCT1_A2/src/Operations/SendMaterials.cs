/*
 * Runs the materials-list step of a POCT1-A2 exchange as one state of a state machine, turning
 * each incoming message into a response, the next operation and an updated global state. On a
 * NextAction it may fetch QC and test materials through the supplied commands. It then sends them
 * in batches, one more on every AckR01, until the list is drained. After that it sends an
 * end-of-topic message and returns to Idle. Escapes, unexpected messages and a null message each
 * leave the operation in their own way.
 */
using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData;
using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData.Commands;
using Solrilor.Soldatia.Protocol.POCT1_A2.Messages;
using Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Common;
using Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Virtual;
using Solrilor.Soldatia.Protocol.POCT1_A2.StateManagement;
using System;
using System.Threading.Tasks;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.Operations
{
    internal class SendMaterials : Poct1A2Operation
    {
        public override async Task<ResponseResult> ReceiveMessage(Poct1A2Message message, GlobalState globalState, PoctCommands commands)
        {
            // Kept in the state across calls so later AckR01 turns keep draining the same list; it
            // is reloaded only when it has been emptied and a new NextAction arrives.
            var materialList = globalState.MaterialList;
            // Loading happens only on a NextAction with an empty stored list, and each source is
            // fetched only when the state flags it as needed, so either variable can stay null.
            PoctMaterialList qcMaterials = null;
            if (message is NextAction && materialList.IsEmpty && globalState.NeedQCMaterialsList)
            {
                qcMaterials = await commands.LoadQCMaterials.Run();
            }

            PoctMaterialList testMaterials = null;
            if (message is NextAction && materialList.IsEmpty && globalState.NeedTestMaterialsList)
            {
                testMaterials = await commands.LoadTestMaterials.Run();
            }

            // When QC materials were loaded they form the base and the test list, which may be
            // null, is merged into them; with neither loaded the list taken from the state is used
            // unchanged.
            if (qcMaterials != null)
            {
                materialList = qcMaterials.Merge(testMaterials);
            }
            else if (testMaterials != null)
            {
                materialList = testMaterials;
            }

            // Arms are tried top to bottom, so a list that needs clearing is answered with an
            // empty MATL01 before a later turn sends its contents. A NextAction with nothing to
            // send still answers with an empty MATL02 and stays in this operation. Each state
            // update receives the list after TakeNext has run, because C# evaluates the arguments
            // left to right. An EscR01 ends without a reply, while only a null message leads to
            // abnormal termination.
            return message switch
            {
                NextAction when materialList.ClearListNeeded => new ResponseResult(
                    nextState: SendMaterials,
                    response: Responses.GetMatl01(
                        state: globalState,
                        currentDateTime: commands.LoadCurrentDateTime(),
                        materials: Array.Empty<PoctMaterial>()),
                    state: globalState.SendAndContinueWithMaterialListSet(materialList)),
                NextAction when !materialList.IsEmpty => new ResponseResult(
                    nextState: SendMaterials,
                    response: Responses.GetMatl02(
                        state: globalState,
                        currentDateTime: commands.LoadCurrentDateTime(),
                        materials: materialList.TakeNext()),
                    state: globalState.SendAndContinueWithMaterialListSet(materialList)),
                NextAction when materialList.IsEmpty => new ResponseResult(
                    nextState: SendMaterials,
                    response: Responses.GetMatl02(
                        state: globalState,
                        currentDateTime: commands.LoadCurrentDateTime(),
                        materials: Array.Empty<PoctMaterial>()),
                    state: globalState.SendAndContinueWithMaterialListSet(materialList)),
                AckR01 when !materialList.IsEmpty => new ResponseResult(
                    nextState: SendMaterials,
                    response: Responses.GetMatl02(
                        state: globalState,
                        currentDateTime: commands.LoadCurrentDateTime(),
                        materials: materialList.TakeNext()),
                    state: globalState.SendAndContinueWithMaterialListSet(materialList)),
                AckR01 when materialList.IsEmpty => new ResponseResult(
                    nextState: Idle,
                    response: Responses.GetEot(
                        state: globalState,
                        topic: "MATL",
                        currentDateTime: commands.LoadCurrentDateTime()),
                    state: globalState.EndAndMaterialsNotNeeded()),
                EscR01 =>
                    new ResponseResult(
                        nextState: Idle,
                        response: Poct1A2Message.Empty,
                        state: globalState.EndAndMaterialsNotNeeded()),
                object when message is not null =>
                    new ResponseResult(
                        nextState: Idle,
                        response: Responses.GetEsc(
                            triggeringMessage: message,
                            state: globalState,
                            currentDateTime: commands.LoadCurrentDateTime(),
                            escapeReason: PoctEscapeDetail.OtherReason),
                        state: globalState.EndAndMaterialsNotNeeded()),
                _ => new ResponseResult(Poct1A2Operation.AbnormalTermination, Poct1A2Message.Empty, globalState.AbnormalTermination())
            };
        }
    }
}

/*
 * Sends the patient list to the device, one batch per turn, as a state of the POCT1-A2 state
 * machine. A NextAction arriving while the stored list is empty triggers a load through the
 * optional LoadPatients command. A complete list goes out as PTL01 messages and an incremental one
 * as PTL02 update messages. The unsent remainder is saved in the global state so each AckR01
 * continues from it. When nothing is left an EOT closes the topic and control returns to Idle.
 */
using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData.Commands;
using Solrilor.Soldatia.Protocol.POCT1_A2.Messages;
using Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Common;
using Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Virtual;
using Solrilor.Soldatia.Protocol.POCT1_A2.StateManagement;
using System.Threading.Tasks;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.Operations
{
    internal class SendPatients : Poct1A2Operation
    {
        public override async Task<ResponseResult> ReceiveMessage(Poct1A2Message message, GlobalState globalState, PoctCommands commands)
        {
            var patientList = globalState.PatientList;
            // If LoadPatients is absent, whatever list the state already holds is used, possibly
            // an empty one.
            if (message is NextAction && patientList.IsEmpty && commands.LoadPatients is not null)
            {
                patientList = await commands.LoadPatients.Run();
            }

            // Arm order decides the outcome. A NextAction that matches neither of the first two
            // arms, such as one with an empty list, reaches the NextAction-or-EscR01 arm and ends
            // silently. An AckR01 of unknown list type ends with an EOT. EndR01 gets an ACK
            // carrying the message's validation result and terminates the session. Any other
            // non-null message gets an ESC with OtherReason, and a null message causes abnormal
            // termination.
            return message switch
            {
                NextAction when patientList.ListType == ExternalData.PoctListType.Complete && !patientList.IsEmpty => SendBatchFromList(),
                NextAction when patientList.ListType == ExternalData.PoctListType.Incremental && !patientList.IsEmpty => SendBatchIncrementally(),
                AckR01 when patientList.ListType == ExternalData.PoctListType.Complete =>
                    patientList.IsEmpty switch
                    {
                        false => SendBatchFromList(),
                        _ => SendEotAndEnd()
                    },
                AckR01 when patientList.ListType == ExternalData.PoctListType.Incremental =>
                    patientList.IsEmpty switch
                    {
                        false => SendBatchIncrementally(),
                        _ => SendEotAndEnd()
                    },
                AckR01 => SendEotAndEnd(),
                NextAction or EscR01 => new(
                    nextState: Idle,
                    response: Poct1A2Message.Empty,
                    state: globalState.EndAndPatientsNotNeeded()),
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
                    state: globalState.EndAndPatientsNotNeeded()),
                _ => new ResponseResult(nextState: AbnormalTermination, response: Poct1A2Message.Empty, state: globalState.AbnormalTermination())
            };

            // Takes the next batch before the state update is built, so the saved list no longer
            // holds the patients just sent.
            ResponseResult SendBatchFromList()
            {
                return new ResponseResult(
                    nextState: SendPatients,
                    response: Responses.GetPtl01(
                        state: globalState,
                        currentDateTime: commands.LoadCurrentDateTime(),
                        patients: patientList.TakeNextBatch()),
                    state: globalState.SendAndContinueWithPatientListSet(patientList));
            }

            // Operators of the initializer run in order, so Patients is assigned, and the out
            // variable filled, before UpdateAction reads it.
            ResponseResult SendBatchIncrementally()
            {
                return new ResponseResult(
                    nextState: SendPatients,
                    response: Responses.GetPtl02(
                        state: globalState,
                        currentDateTime: commands.LoadCurrentDateTime(),
                        patientListMessage: new ExternalData.PoctUpdatePatients()
                        {
                            Patients = patientList.TakeNextBatch(out var updateActionType),
                            UpdateAction = updateActionType
                        }),
                    state: globalState.SendAndContinueWithPatientListSet(patientList));
            }

            // Ends the patient topic with an EOT labelled PTL and clears the need for patients in
            // the returned state.
            ResponseResult SendEotAndEnd()
            {
                return new ResponseResult(
                    nextState: Idle,
                    response: Responses.GetEot(
                        state: globalState,
                        topic: "PTL",
                        currentDateTime: commands.LoadCurrentDateTime()),
                    state: globalState.EndAndPatientsNotNeeded());
            }
        }
    }
}

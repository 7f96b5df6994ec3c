/*
 * Wraps per-device HL7 load and save operations as command objects, each built around an optional
 * handler delegate supplied by the caller. The constructor takes one device id plus one handler
 * per message kind and builds every command at once, so all fifteen properties are set here and
 * are never reassigned. Two commands load a message for the device; the rest save a received
 * message, and the timeout command passes no message data to its handler.
 */
using System.Threading.Tasks;
using Solrilor.Soldatia.Core.ProtocolManagement.Command;

namespace Solrilor.Soldatia.Protocol.HL7.Commands;

using Models.Dsr;
using Models.Orm;
using Models.Adt;
using Models.Adr;
using Models.Rtb;
using Models.Oru;
using Models.Oul;
using Models.Oml;
using Models.Dft;
using Models.Omg;

public class HL7Commands
{
    /// <summary>
    /// Load commands hand back whatever message their handler's task produces, so callers must
    /// expect null whenever no handler was wired.
    /// </summary>
    public LoadCommand<DisplayResponseMessage> LoadDisplayResponse { get; }
    public LoadCommand<UnsolicitedObservation> LoadObservationResults { get; }
    /// <summary>
    /// Property order differs from constructor parameter order (this one's handler is the
    /// second-to-last parameter), so match handlers by parameter name rather than by position in
    /// this list.
    /// </summary>
    public SaveCommand<GeneralOrder> SaveGeneralOrder { get; }
    public SaveCommand<UnsolicitedObservation> SaveObservationResults { get; }
    public SaveCommand<TransferPatient> SaveTransferedPatient { get; }
    public SaveCommand<DischargePatient> SaveDischargedPatient { get; }
    public SaveCommand<RegisterPatient> SaveRegisteredPatient { get; }
    public SaveCommand<UpdatePatient> SaveUpdatedPatient { get; }
    public SaveCommand<PatientResponse> SaveRequestedPatients { get; }
    public SaveCommand<TabularPatientList> SaveTabularPatientList { get; }
    public SaveCommand<ObservationMessage> SaveOul { get; }
    public SaveCommand<LaboratoryOrderMessage> SaveOml { get; }
    public SaveCommand<DetailFinancialTransaction> SaveDft { get; }
    public SaveCommand<GeneralClinicalOrder> SaveOmg { get; }
    /// <summary>
    /// The object payload exists only to fit the SaveCommand shape; the lambda below discards it,
    /// and the handler sees only the device id.
    /// </summary>
    public SaveCommand<object> SaveTimeout { get; }

    /// <summary>
    /// Every handler defaults to null, so callers can pass named arguments for just the messages
    /// they handle; a positional lambda lands on whichever parameter sits at that position, so
    /// named arguments avoid wiring a handler to the wrong message kind.
    /// </summary>
    public HL7Commands(
        int deviceId,
        HL7CommandDefinitions.LoadDisplayResponse loadDisplayResponse = null,
        HL7CommandDefinitions.LoadObservationResults loadObservationResults = null,
        HL7CommandDefinitions.SaveTransferedPatient saveTransferedPatient = null,
        HL7CommandDefinitions.SaveDischargedPatient saveDischargedPatient = null,
        HL7CommandDefinitions.SaveRegisteredPatient saveRegisteredPatient = null,
        HL7CommandDefinitions.SaveUpdatedPatient saveUpdatedPatient = null,
        HL7CommandDefinitions.SaveObservationResults saveObservationResults = null,
        HL7CommandDefinitions.SaveRequestedPatients saveRequestedPatients = null,
        HL7CommandDefinitions.SaveTabularPatientList saveTabularPatientList = null,
        HL7CommandDefinitions.SaveOul saveOul = null,
        HL7CommandDefinitions.SaveOml saveOml = null,
        HL7CommandDefinitions.SaveDft saveDft = null,
        HL7CommandDefinitions.SaveTimeout saveTimeout = null,
        HL7CommandDefinitions.SaveGeneralOrder saveGeneralOrder = null,
        HL7CommandDefinitions.SaveOmg saveGeneralClinicalOrder = null)
    {
        // Each handler is optional: when one is left null, the wrapper lambda skips the call
        // through the null-conditional and returns a completed task, so invoking the command does
        // nothing rather than throwing.
        // A missing load handler therefore yields null (default) instead of a message.
        LoadDisplayResponse = new LoadCommand<DisplayResponseMessage>(deviceId, (devId) => loadDisplayResponse?.Invoke(devId) ?? Task.FromResult<DisplayResponseMessage>(default));
        // The ?? also covers a handler that exists but returns a null task; the caller then gets a
        // completed task with a null message instead of awaiting null.
        LoadObservationResults = new LoadCommand<UnsolicitedObservation>(deviceId, (devId) => loadObservationResults?.Invoke(devId) ?? Task.FromResult<UnsolicitedObservation>(default));

        // Each save wrapper forwards the device id and message untouched; a null handler, or a
        // handler that returns a null task, both end in Task.CompletedTask.
        SaveGeneralOrder = new SaveCommand<GeneralOrder>(deviceId, (devId, results) => saveGeneralOrder?.Invoke(devId, results) ?? Task.CompletedTask);
        SaveObservationResults = new SaveCommand<UnsolicitedObservation>(deviceId, (devId, results) => saveObservationResults?.Invoke(devId, results) ?? Task.CompletedTask);
        SaveRequestedPatients = new SaveCommand<PatientResponse>(deviceId, (devId, patients) => saveRequestedPatients?.Invoke(devId, patients) ?? Task.CompletedTask);
        SaveDischargedPatient = new SaveCommand<DischargePatient>(deviceId, (devId, patient) => saveDischargedPatient?.Invoke(devId, patient) ?? Task.CompletedTask);
        SaveTransferedPatient = new SaveCommand<TransferPatient>(deviceId, (devId, patient) => saveTransferedPatient?.Invoke(devId, patient) ?? Task.CompletedTask);
        SaveRegisteredPatient = new SaveCommand<RegisterPatient>(deviceId, (devId, patient) => saveRegisteredPatient?.Invoke(devId, patient) ?? Task.CompletedTask);
        SaveUpdatedPatient = new SaveCommand<UpdatePatient>(deviceId, (devId, patient) => saveUpdatedPatient?.Invoke(devId, patient) ?? Task.CompletedTask);
        SaveTabularPatientList = new SaveCommand<TabularPatientList>(deviceId, (devId, patients) => saveTabularPatientList?.Invoke(devId, patients) ?? Task.CompletedTask);

        SaveOul = new SaveCommand<ObservationMessage>(deviceId, (devId, oul) => saveOul?.Invoke(devId, oul) ?? Task.CompletedTask);
        SaveOml = new SaveCommand<LaboratoryOrderMessage>(deviceId, (devId, oml) => saveOml?.Invoke(devId, oml) ?? Task.CompletedTask);
        SaveDft = new SaveCommand<DetailFinancialTransaction>(deviceId, (devId, dft) => saveDft?.Invoke(devId, dft) ?? Task.CompletedTask);
        // The parameter named saveGeneralClinicalOrder has delegate type SaveOmg and is the one
        // that feeds this command.
        SaveOmg = new SaveCommand<GeneralClinicalOrder>(deviceId, (devId, order) => saveGeneralClinicalOrder?.Invoke(devId, order) ?? Task.CompletedTask);

        // The SaveTimeout handler takes only the device id, so the second argument is ignored
        // through the discard.
        SaveTimeout = new SaveCommand<object>(deviceId, (devId, _) => saveTimeout?.Invoke(devId) ?? Task.CompletedTask);
    }
}

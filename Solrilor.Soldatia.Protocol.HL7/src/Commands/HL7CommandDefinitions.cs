/*
 * Declares the asynchronous callback signatures the HL7 command layer uses. Each one takes an
 * integer device id. The two Load delegates return a message model for that device. The Save
 * delegates receive a model for that device and finish when their Task finishes. Each delegate
 * type is nested in this static class, so it is referred to as HL7CommandDefinitions.SaveDft and
 * so on.
 */
using System.Threading.Tasks;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Adr;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Adt;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Dft;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Dsr;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Omg;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Orm;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Oml;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Oru;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Oul;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Rtb;

namespace Solrilor.Soldatia.Protocol.HL7.Commands;

public static class HL7CommandDefinitions
{
    /// <summary>
    /// These are the only delegates that produce a model: one loads a display response and one
    /// loads observation results, each for the given device.
    /// </summary>
    public delegate Task<DisplayResponseMessage> LoadDisplayResponse(int deviceId);
    public delegate Task<UnsolicitedObservation> LoadObservationResults(int deviceId);
    public delegate Task SaveDft(int deviceId, DetailFinancialTransaction dft);
    public delegate Task SaveDischargedPatient(int deviceId, DischargePatient patient);
    public delegate Task SaveGeneralOrder(int deviceId, GeneralOrder order);
    public delegate Task SaveObservationResults(int deviceId, UnsolicitedObservation results);
    public delegate Task SaveOmg(int deviceId, GeneralClinicalOrder order);
    public delegate Task SaveOml(int deviceId, LaboratoryOrderMessage oml);
    public delegate Task SaveOul(int deviceId, ObservationMessage oul);
    public delegate Task SaveRegisteredPatient(int deviceId, RegisterPatient patient);
    public delegate Task SaveRequestedPatients(int deviceId, PatientResponse patients);
    public delegate Task SaveTabularPatientList(int deviceId, TabularPatientList patients);
    /// <summary>
    /// This is the only Save delegate without a model argument; the device id is its sole input.
    /// </summary>
    public delegate Task SaveTimeout(int deviceId);
    public delegate Task SaveTransferedPatient(int deviceId, TransferPatient patient);
    public delegate Task SaveUpdatedPatient(int deviceId, UpdatePatient patient);
}

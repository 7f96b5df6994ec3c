/*
 * Holds one patient test result: completion time, lot, patient, laboratory and operator ids, the
 * hemoglobin value and unit, an abnormal flag and a priority. Values are kept as strings, not
 * parsed numbers, and any of them may be null.
 */
using NodaTime;

namespace Solrilor.Soldatia.Protocol.LIS2_A2.Commands.Models;

public class Observation {
    public ZonedDateTime CompleteTestDate { get; }
    public string? LotNumber { get; }
    public string? PatientId { get; }
    public string? LaboratoryId { get; }
    public string? OperatorId { get; }
    public string? HemoglobinValue { get; }
    public string? HemoglobinUnit { get; }
    /// <summary>
    /// The constructor does not set this or Comment. Both stay null until code in this assembly
    /// assigns them.
    /// </summary>
    public string? HematocritValue { get; internal set; }
    public string? ResultAbnormalFlag { get; }
    public string? Priority { get; }
    public string? Comment { get; internal set; }

    public Observation(ZonedDateTime completeTestDate, string? lotNumber, string? patientId, string? laboratoryId, string? operatorId, string? hemoglobinValue,
              string? hemoglobinUnit, string? resultAbnormalFlag, string? priority) {
        CompleteTestDate = completeTestDate;
        LotNumber = lotNumber;
        PatientId = patientId;
        LaboratoryId = laboratoryId;
        OperatorId = operatorId;
        HemoglobinValue = hemoglobinValue;
        HemoglobinUnit = hemoglobinUnit;
        ResultAbnormalFlag = resultAbnormalFlag;
        Priority = priority;
    }
}

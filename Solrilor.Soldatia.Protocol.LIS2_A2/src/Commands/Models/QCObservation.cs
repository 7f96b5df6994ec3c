/*
 * Holds one quality-control result. Unlike Observation it has a QC level and no patient id or
 * priority. All its constructor strings are non-nullable.
 */
using NodaTime;

namespace Solrilor.Soldatia.Protocol.LIS2_A2.Commands.Models;

public class QCObservation {
    public ZonedDateTime CompleteTestDate { get; }
    public string LotNumber { get; }
    public string OperatorId { get; }
    public string HemoglobinValue { get; }
    public string HemoglobinUnit { get; }
    public string QCLevelValue { get; }
    public string ResultAbnormalFlag { get; }
    /// <summary>
    /// Comment is the only member not set by the constructor; only code in this assembly can assign
    /// it afterwards.
    /// </summary>
    public string? Comment { get; internal set; }
    public string LaboratoryId { get; }

    public QCObservation(ZonedDateTime completeTestDate, string lotNumber, string operatorId, string hemoglobinValue,
                string hemoglobinUnit, string qCLevelValue, string resultAbnormalFlag, string laboratoryId) {
        CompleteTestDate = completeTestDate;
        LotNumber = lotNumber;
        OperatorId = operatorId;
        HemoglobinValue = hemoglobinValue;
        HemoglobinUnit = hemoglobinUnit;
        QCLevelValue = qCLevelValue;
        ResultAbnormalFlag = resultAbnormalFlag;
        LaboratoryId = laboratoryId;
    }
}

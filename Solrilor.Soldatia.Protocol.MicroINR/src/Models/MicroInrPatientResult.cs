/*
 * Immutable patient test result holding INR and INRc values, the zoned test time, a patient id and
 * a data-matrix string, all set once in the constructor.
 */
using NodaTime;

namespace Solrilor.Soldatia.Protocol.MicroINR.Commands.Models;

public class MicroInrPatientResult
{
    public MicroInrPatientResult(float inrValue, float inrcValue, ZonedDateTime testDate, string patientID, string dataMatrix)
    {
        INRValue = inrValue;
        INRcValue = inrcValue;
        TestDate = testDate;
        PatientID = patientID;
        DataMatrix = dataMatrix;
    }

    public float INRValue { get; }
    public float INRcValue { get; }
    public ZonedDateTime TestDate { get; }
    public string PatientID { get; }
    public string DataMatrix { get; }
    public override string ToString()
    {
        // DataMatrix is left out of the text, so results that differ only there print the same.
        return $"Pid: {PatientID}. INR value: {INRValue}. INRc value: {INRcValue}. Date time: {TestDate}";
    }
}

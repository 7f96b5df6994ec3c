/*
 * Immutable quality-control result with one INR value, a zoned test time, a lot and a data-matrix
 * string, all set in the constructor.
 */
using NodaTime;

namespace Solrilor.Soldatia.Protocol.MicroINR.Commands.Models;

public class MicroInrQCResult
{
    public MicroInrQCResult(float inrValue, ZonedDateTime testDate, string lot, string dataMatrix)
    {
        INRValue = inrValue;
        TestDate = testDate;
        Lot = lot;
        DataMatrix = dataMatrix;
    }

    public float INRValue { get; }
    public ZonedDateTime TestDate { get; }
    public string Lot { get; }
    public string DataMatrix { get; }

    /// <summary>
    /// The text shows the lot, INR value and time but leaves out DataMatrix.
    /// </summary>
    public override string ToString()
    {
        return $"Lot: {Lot}. INR value: {INRValue}. Date time: {TestDate}";
    }
}

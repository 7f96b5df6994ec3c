/*
 * Holds an immutable QC range tied to a unit, with a required minimum and maximum and an optional
 * second minimum and maximum that default to null.
 */
using ELRETRA.DeviceCore.Units;

namespace ELRETRA.DeviceCore.Materials.QcMaterials;

public class QcMaterialRange
{
    public Unit Unit { get; }
    public decimal Min { get; }
    public decimal Max { get; }
    public decimal? SecondMin { get; }
    public decimal? SecondMax { get; }
    
    public QcMaterialRange(Unit unit, decimal min, decimal max, decimal? secondMin = null, decimal? secondMax = null)
    {
        Unit = unit;
        Min = min;
        Max = max;
        SecondMin = secondMin;
        SecondMax = secondMax;
    }
}

/*
 * Holds an immutable set of predefined QC limits: a required minimum, target and maximum, plus an
 * optional second minimum, target and maximum that stay null when the constructor omits them.
 */
#nullable disable

namespace ELRETRA.DeviceCore.Materials.QcMaterials;

public class QcMaterialPredefinedLimit
{
    public decimal Min { get; }
    public decimal Target { get; }
    public decimal Max { get; }
    public decimal? SecondMin { get; }
    public decimal? SecondTarget { get; }
    public decimal? SecondMax { get; }
    
    public QcMaterialPredefinedLimit(decimal min, decimal target, decimal max,
        decimal? secondMin = null, decimal? secondTarget = null, decimal? secondMax = null)
    {
        Min = min;
        Target = target;
        Max = max;
        SecondMin = secondMin;
        SecondTarget = secondTarget;
        SecondMax = secondMax;
    }
}

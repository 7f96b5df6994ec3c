/*
 * Secondary result for a quantitative type, carrying the units it can be reported in together with
 * the supported result type.
 */
using ELRETRA.DeviceCore.Units;

namespace ELRETRA.DeviceCore.Results.Quantitative;

public class QuantitativeSecondaryResult : SecondaryResult
{
    public Unit[] Units { get; }

    public QuantitativeSecondaryResult(Unit[] units, ResultType supportFor)
        : base(supportFor)
    {
        Units = units;
    }
}

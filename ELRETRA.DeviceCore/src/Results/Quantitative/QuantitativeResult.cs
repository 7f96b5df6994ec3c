/*
 * Quantitative result format giving, for each unit, the pattern, precision and value range used
 * for that unit's results, with the dictionary kept as passed.
 */
using ELRETRA.DeviceCore.Units;
using System.Collections.Generic;

namespace ELRETRA.DeviceCore.Results.Quantitative;

public sealed class QuantitativeResult : ResultFormat
{
    public Dictionary<Unit, QuantitativeResultFormat> QuantitativeResultFormats { get; }
    
    public QuantitativeResult(Dictionary<Unit, QuantitativeResultFormat> quantitativeResultFormats)
    {
        QuantitativeResultFormats = quantitativeResultFormats;
    }
}

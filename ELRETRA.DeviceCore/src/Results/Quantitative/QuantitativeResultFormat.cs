/*
 * Describes how a quantitative value is matched and bounded: a regex, a number of decimal places
 * stored as Precision, and a minimum and a maximum value.
 */
using System.Text.RegularExpressions;

namespace ELRETRA.DeviceCore.Results.Quantitative;

public class QuantitativeResultFormat
{
    public Regex Regex { get; }
    public int Precision { get; }
    public decimal MinValue { get; }
    public decimal MaxValue { get; }
    
    public QuantitativeResultFormat(Regex regex, int decimalPlaces, decimal minimum, decimal maximum)
    {
        Regex = regex;
        Precision = decimalPlaces;
        MinValue = minimum;
        MaxValue = maximum;
    }
}

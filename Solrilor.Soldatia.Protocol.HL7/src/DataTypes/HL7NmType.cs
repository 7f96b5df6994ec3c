using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators;
using System.Globalization;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes;

/// <summary>
/// <p>HL7 Data Type: Numeric (NM) </p>
/// <p>The data type Numeric (NM) consists of a single-component.</p>
/// <p>The data type Numeric is implemented as an ST field with constraint on the length of the string. The
/// &lt;minimum length&gt; can only be assigned the values zero (0) and one (1). In either case if the field is populated, it
/// worth have at least one character besides the decimal and sign.</p>
/// </summary>
public class HL7NmType : HL7Type, IHL7TypeValue<HL7Numeric>
{
    public override string Name => "NM";

    public override int MaxSequence => 1;

    public override bool HasValue => Value is not null;

    public HL7Numeric? Value { get; set; }

    public static implicit operator HL7Numeric?(HL7NmType t) => t.Value;
    /// <summary>
    /// These conversions go through HL7Numeric, so range and rounding follow its explicit casts,
    /// e.g. 2.7 to int?.
    /// </summary>
    public static implicit operator double?(HL7NmType t) => (double?)t.Value;
    public static implicit operator decimal?(HL7NmType t) => (decimal?)t.Value;
    public static implicit operator int?(HL7NmType t) => (int?)t.Value;

    /// <summary>
    /// Creates a new instance with the specified parameters.
    /// </summary>
    /// <param name="sequence">The sequence of this data type in its owning segment.</param>
    /// <param name="opt"><c>true</c> if if the item is optional, otherwise <c>false</c>.</param>
    /// <param name="isNested">Whether this item is nested inside another data type.</param>
    /// <param name="repeatable">Whether this item is repeatable.</param>
    /// <param name="len">The minimum and maximum length allowed for this item.</param>
    /// <param name="cLen">Conditional length data.</param>
    /// <param name="validator">The validator for this item.</param>
    public HL7NmType(int sequence, HL7TypeOpt opt = HL7TypeOpt.Optional, bool isNested = false, bool repeatable = false, Range? len = null, HL7TypeCLen? cLen = null, HL7NmValidator? validator = null) :
        base(sequence, opt, isNested, repeatable, len, cLen, validator ?? new HL7NmValidator())
    {
    }

    /// <summary>
    /// Sets the particular value for <see cref="Value"/>.
    /// </summary>
    /// <param name="value">The new value.</param>
    public void SetValue(HL7Numeric? value) => Value = value;

    /// <summary>
    /// Updates <see cref="Value"/> with the descendent(s) information.
    /// </summary>
    protected override void UpdateValue()
    {
        // Relies on a conversion from this type to HL7Numeric; the implicit operator above only
        // returns Value.
        Value = this;
    }

    public override void Parse(string message)
    {
        // Blank input leaves the previous Value as it was rather than clearing it. Invariant
        // culture means "1.5" is read as 1.5 whatever the locale, and text that is not a number
        // throws FormatException.
        if (!string.IsNullOrWhiteSpace(message))
            Value = Convert.ToDecimal(message, CultureInfo.InvariantCulture);
    }

    public override string ToString()
    {
        // Value is written with its own ToString, which is not tied to invariant culture the way
        // Parse is.
        return Value?.ToString() ?? string.Empty;
    }
}

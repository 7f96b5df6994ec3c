using System.Globalization;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes;

/// <summary>
/// <p>HL7 Data Type: <c>Numeric Array (NA)</c></p>
/// <p>The data type NA (numeric array) is used to represent an array of values while in other data types use of the
/// repeat delimiter (~) is limited to repetitions of the same data type and the same is usually tied to a specific
/// field in an HL7 segment.</p>
/// </summary>
public class HL7NaType : HL7Type, IHL7TypeValue<HL7NumericArray>
{
    public override string Name => "NA";

    /// <summary>
    /// NA is held as one field even though its text is split on both component and repeat
    /// separators.
    /// </summary>
    public override int MaxSequence => 1;

    public override bool HasValue => Value is not null;

    public HL7NumericArray? Value { get; set; }

    public static implicit operator HL7NumericArray?(HL7NaType t) => t.Value;

    /// <summary>
    /// Creates a new instance with the specified parameters.
    /// </summary>
    /// <param name="seq">The sequence of this data type in its owning segment.</param>
    /// <param name="opt"><c>true</c> if if the item is optional, otherwise <c>false</c>.</param>
    /// <param name="isNested">Whether this item is nested inside another data type.</param>
    /// <param name="repeatable">Whether this item is repeatable.</param>
    /// <param name="len">The minimum and maximum length allowed for this item.</param>
    /// <param name="cLen">Conditional length data.</param>
    /// <param name="validator">The validator for this item.</param>
    public HL7NaType(int seq, HL7TypeOpt opt, bool isNested = false, bool repeatable = false, Range? len = null, HL7TypeCLen? cLen = null, IValidator? validator = null) : base(seq, opt, isNested, repeatable, len, cLen, validator ?? new HL7DefaultValidator())
    {
    }
    public override void Parse(string message)
    {
        // RawMessage keeps the text as received, with null becoming an empty string.
        RawMessage = message ?? "";
        if (!string.IsNullOrWhiteSpace(message))
        {
            // Entries that fail to parse are dropped without an error, so "1^x^3" gives [1, 3] and
            // positions can shift.
            Value = message.Split('^', '~').Select(s =>
            {
                // decimal.TryParse uses the invariant culture here, so a point is always read as the
                // decimal separator regardless of the machine's settings.
                if (!decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var d))
                    return (decimal?)null;

                return d;
            }).Where(s => s.HasValue).Cast<decimal>().ToArray();
        }
        else
        {
            // Blank or whitespace input clears Value instead of leaving an empty array.
            Value = null;
        }
    }

    public override string ToString()
    {
        var v = "";
        if (Value is not null)
            v = string.Join('^', Value);
        return v;
    }

    /// <summary>
    /// Sets the particular value for <see cref="Value"/>.
    /// </summary>
    /// <param name="value">The new value.</param>
    public void SetValue(HL7NumericArray? value) => Value = value;

    /// <summary>
    /// Updates <see cref="Value"/> with the descendent(s) information.
    /// </summary>
    protected override void UpdateValue()
    {
        // Relies on a conversion from this type to the array model, which the implicit operator
        // above only does by returning Value.
        Value = this;
    }
}

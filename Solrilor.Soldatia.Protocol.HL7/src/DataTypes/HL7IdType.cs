using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes;

/// <summary>
/// <p>HL7 Data Type: <c>Coded Value for HL7 Defined Tables (ID) </c></p>
/// <p>The data type coded value for HL7-defined tables (ID) consists of codes that have been defined and approved by
/// HL7 for a specified set of values.</p>
/// <p>HL7 specifies the use of IDs that have a set of defined values in accordance with the HL7 Standard. </p>
/// <p>HL7 requires reference to the codes if and only if a code defined in HL7 matches the meaning intended.</p>
/// </summary>
public class HL7IdType : HL7Type, IHL7TypeValue<string>
{
    public override string Name => "ID";

    public override int MaxSequence => 1;

    public string? Value { get; set; }

    /// <summary>
    /// Any non-null string counts as a value, including an empty one.
    /// </summary>
    public override bool HasValue => Value is not null;

    public static implicit operator string?(HL7IdType t) => t.Value;

    /// <summary>
    /// Represents the value set for the component.
    /// </summary>
    public HL7StType Code { get; }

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
    public HL7IdType(int sequence, HL7TypeOpt opt = HL7TypeOpt.Optional, bool isNested = false, bool repeatable = false, Range? len = null, HL7TypeCLen? cLen = null, IValidator? validator = null)
        : base(sequence, opt, isNested, repeatable, len, cLen, validator)
    {
        // Code is an optional nested ST of conditional length 15 that mirrors Value.
        Code = new HL7StType(0, HL7TypeOpt.Optional, true, false, null, new HL7TypeCLen(15));
    }

    /// <summary>
    /// Unlike the composite types, a null argument is stored, which clears both Value and Code.
    /// </summary>
    public void SetValue(string? value)
    {
        Value = value;
        Code.SetValue(value);
    }

    protected override void UpdateValue()
    {
        // Value is read back from Code, so Code is the source when the field is rebuilt.
        Value = Code.Value;
    }

    public override string ToString() => Value ?? string.Empty;
}

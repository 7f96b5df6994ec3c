using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes;

/// <summary>
/// <p>HL7 Data Type: <c>Coded Value for User-) Defined Tables (IS) </c></p>
/// <p>The data type coded value for user-defined tables (IS) consists of codes that have been defined and approved by
/// the implementing HL7 affiliate for each specified set of values.</p>
/// <p>HL7 requires that these codes be expressly documented by each site as part of the system interface
/// requirements. </p>
/// <p>Special care must be taken to ensure that the values do not conflict with a local element name component, which
/// could be specified starting with the second triplet and thus creating a potential ambiguity.</p>
/// <p>This can only occur when a following name component exists and the first component IS value also corresponds
/// with a valid HL7-defined table value.</p>
/// </summary>
public class HL7IsType : HL7Type, IHL7TypeValue<string>
{
    public override string Name => "IS";

    public override int MaxSequence => 1;

    public override bool HasValue => Value is not null;

    public string? Value { get; set; }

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
    public HL7IsType(int sequence, HL7TypeOpt opt, bool isNested = false, bool repeatable = false, Range? len = null, HL7TypeCLen? cLen = null, IValidator? validator = null)
       : base(sequence, opt, isNested, repeatable, len, cLen, validator)
    {
        // Same mirror as ID but with conditional length 20, which is the only difference between
        // the two.
        Code = new HL7StType(0, HL7TypeOpt.Optional, true, false, null, new HL7TypeCLen(20));
    }

    /// <summary>
    /// A null argument clears both Value and Code; it is not ignored.
    /// </summary>
    public void SetValue(string? value)
    {
        Value = value;
        Code.SetValue(value);
    }

    protected override void UpdateValue()
    {
        // Value always follows Code after an update.
        Value = Code.Value;
    }
}

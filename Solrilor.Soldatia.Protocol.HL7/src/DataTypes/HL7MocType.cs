using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes;

/// <summary>
/// <p>HL7 Data Type: <c>Monetary Amount and Charge Code (MOC) </c></p>
/// <p>Components: <see cref="HL7MoType"/> <see cref="HL7CweType"/> </p>
/// </summary>
public class HL7MocType : HL7Type, IHL7TypeValue<MoneyAndChargeCode>
{
    public override string Name => "MOC";

    /// <summary>
    /// MOC has two components, the money amount and then the charge code.
    /// </summary>
    public override int MaxSequence => 2;

    public override bool HasValue => Value is not null;

    public MoneyAndChargeCode? Value { get; set; }

    public static implicit operator MoneyAndChargeCode?(HL7MocType t) => t.Value;

    /// <summary>
    /// Defines the amount
    /// </summary>
    public HL7MoType MonetaryAmount { get; } = new HL7MoType(1, HL7TypeOpt.Optional, true, false);

    /// <summary>
    /// Defines which type of charge has been applied.
    /// </summary>
    public HL7CweType ChargeCode { get; } = new HL7CweType(2, HL7TypeOpt.Optional, true, false);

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
    public HL7MocType(int sequence, HL7TypeOpt opt, bool isNested = false, bool repeatable = false, Range? len = null, HL7TypeCLen? cLen = null, HL7DefaultValidator? validator = null) : base(sequence, opt, isNested, repeatable, len, cLen, validator ?? new HL7DefaultValidator())
    {
    }

    /// <summary>
    /// Sets the particular value for <see cref="Value"/>.
    /// </summary>
    /// <param name="value">The new value.</param>
    public void SetValue(MoneyAndChargeCode? value)
    {
        // A null argument keeps the current value and both children as they were.
        if (value is null)
            return;

        Value = value;
        // Amount goes before charge code to match the component order given by the sequence
        // numbers.
        MonetaryAmount.SetValue(value.MonetaryAmount);
        ChargeCode.SetValue(value.ChargeCode);
    }

    /// <summary>
    /// Updates <see cref="Value"/> with the descendent(s) information.
    /// </summary>
    protected override void UpdateValue()
    {
        // Both parts are rebuilt from the children through their implicit conversions to model
        // types.
        Value = new MoneyAndChargeCode
        {
            MonetaryAmount = MonetaryAmount,
            ChargeCode = ChargeCode
        };
    }
}

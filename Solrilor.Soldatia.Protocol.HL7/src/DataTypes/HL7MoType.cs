using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes;

/// <summary>
/// <p>HL7 Data Type: <c>Money (MO) </c></p>
/// <p>The data type money (MO) consists of two components: </p>
/// <list type="bullet">
/// <item><description><see cref="Quantity"/> (NM) default expectation is dollars and cents. </description></item>
/// <item><description><see cref="Denomination"/> (ID) (HL7 Table 0207-Currency code) </description></item>
/// </list>
/// </summary>
public class HL7MoType : HL7Type, IHL7TypeValue<Money>
{
    public override string Name => "MO";

    /// <summary>
    /// MO has two components: quantity, then currency.
    /// </summary>
    public override int MaxSequence => 2;

    public override bool HasValue => Value is not null;

    public Money? Value { get; set; }

    public static implicit operator Money?(HL7MoType t) => t.Value;

    /// <summary>
    /// The amount of money being sent. The system sending this value maintains decimal places. <see cref="Quantity"/>
    /// maintains sign. <see cref="Quantity"/> has a data type of NM.
    /// </summary>
    public HL7NmType Quantity { get; } = new HL7NmType(1, HL7TypeOpt.Optional, true, false);

    /// <summary>
    /// The nature of the money. For US users, it generally is expected to specify the amount in dollars but specify
    /// the cents separately. However, the first tuple of this component is still required. <see cref="Denomination"/> has a
    /// data type of ID. Suggested values for <see cref="Denomination"/> are defined in HL7 table 0207 - Currency code:
    /// USD
    /// </summary>
    public HL7IdType Denomination { get; } = new HL7IdType(2, HL7TypeOpt.Optional, true, false, 3..4);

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
    public HL7MoType(int sequence, HL7TypeOpt opt, bool isNested = false, bool repeatable = false, Range? len = null, HL7TypeCLen? cLen = null, HL7DefaultValidator? validator = null) : base(sequence, opt, isNested, repeatable, len, cLen, validator ?? new HL7DefaultValidator())
    {
    }

    /// <summary>
    /// Sets the particular value for <see cref="Value"/>.
    /// </summary>
    /// <param name="value">The new value.</param>
    public void SetValue(Money? value)
    {
        // A null argument is ignored, so an existing amount is not cleared.
        if (value is null)
            return;

        Value = value;
        // The quantity reaches the NM child as a numeric, e.g. 12.50 stays 12.50.
        Quantity.SetValue((HL7Numeric)value.Quantity);
        Denomination.SetValue(value.Denomination);
    }

    /// <summary>
    /// Updates <see cref="Value"/> with the descendent(s) information.
    /// </summary>
    protected override void UpdateValue()
    {
        // The quantity comes back through the NM child, so it carries whatever that child last
        // parsed or was given.
        Value = new Money
        {
            Quantity = Quantity,
            Denomination = Denomination
        };
    }
}

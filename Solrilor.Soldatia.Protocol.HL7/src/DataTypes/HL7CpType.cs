/*
 * Binds a composite price model to six nested HL7 components so it can be read or written one
 * field at a time. SetValue pushes a whole CompositePrice down into the components, and
 * UpdateValue rebuilds Value from whatever the components currently hold. Value is the single
 * model instance shown to callers, and HasValue and the implicit conversion both read it. When no
 * validator is supplied, an HL7CpValidator is created.
 */
namespace Solrilor.Soldatia.Protocol.HL7.DataTypes;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators;

/// <summary>
///     Represents the HL7 V2 CP data type.
/// </summary>
public class HL7CpType : HL7Type, IHL7TypeValue<CompositePrice>
{
    public override string Name => "CP";

    /// <summary>
    /// Matches the six nested components below, which are numbered 1 through 6.
    /// </summary>
    public override int MaxSequence => 6;

    public override bool HasValue => Value != default;

    public CompositePrice? Value { get; set; }

    public static implicit operator CompositePrice?(HL7CpType t) => t.Value;

    public HL7MoType Price { get; } = new(1, HL7TypeOpt.Required, true); // , 16
    public HL7IdType PriceType { get; } = new(2, HL7TypeOpt.Optional, true, len:1..3); // , 2
    public HL7NmType FromValue { get; } = new(3, HL7TypeOpt.Optional, true); // , 10
    public HL7NmType ToValue { get; } = new(4, HL7TypeOpt.Optional, true); // , 10
    public HL7CweType RangeUnits { get; } = new(5, HL7TypeOpt.Conditional, true);
    public HL7IdType RangeType { get; } = new(6, HL7TypeOpt.Optional, true, len:1..2); // , 1

    public HL7CpType(int seq, HL7TypeOpt opt, bool isNested=false, 
        bool repeatable=false, Range? len = default,
        HL7TypeCLen? cLen = default, HL7CpValidator? validator = null) 
        : base(seq, opt, isNested, repeatable, len, cLen, validator??new()) {}

    /// <summary>
    /// A null argument returns at once, so the existing Value and the component contents are kept
    /// rather than cleared.
    /// </summary>
    public void SetValue(CompositePrice? value) {
        if (value == default) return;

        this.Value = value;
        Price.SetValue(value.Price);
        PriceType.SetValue(value.PriceType);
        FromValue.SetValue(value.FromValue);
        ToValue.SetValue(value.ToValue);
        RangeUnits.SetValue(value.RangeUnits);
        RangeType.SetValue(value.RangeType);
    }

    /// <summary>
    /// When the price component holds nothing, a fresh Money is passed to the constructor, so the
    /// model is never built from a null price. PriceType, RangeUnits and RangeType are assigned as
    /// component objects, while FromValue and ToValue pass their .Value.
    /// </summary>
    protected override void UpdateValue() => Value = new (Price.Value??new Money()) {
        PriceType = PriceType,
        FromValue = FromValue.Value,
        ToValue = ToValue.Value,
        RangeUnits = RangeUnits,
        RangeType = RangeType
    };
}

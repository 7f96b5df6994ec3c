/*
 * Holds an HL7 CQ quantity-with-units value both as a model object and as two nested components,
 * Quantity at sequence 1 and Units at 2. SetValue copies a model down into the components, and
 * UpdateValue rebuilds the model from them. When no validator is given, the generic
 * HL7DefaultValidator is used.
 */
namespace Solrilor.Soldatia.Protocol.HL7.DataTypes;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators;

/// <summary>
///     Represents the HL7 V2 CQ data type.
/// </summary>
public class HL7CqType : HL7Type, IHL7TypeValue<CompositeQuantityWithUnits>
{
    public override string Name => "CQ";

    public override int MaxSequence => 2;

    public override bool HasValue => Value != default;

    public CompositeQuantityWithUnits? Value { get; set; }

    public static implicit operator CompositeQuantityWithUnits?(HL7CqType t) => t.Value;

    public HL7NmType Quantity { get; } = new(1, HL7TypeOpt.Optional, true);
    // NM /*, 20*/

    public HL7CweType Units { get; } = new(2, HL7TypeOpt.Optional, true);

    public HL7CqType(int sequence, HL7TypeOpt opt, bool isNested=false, 
        bool repeatable=false, Range? len = default, HL7TypeCLen? cLen = default,
        IValidator? validator = null) 
        : base(sequence, opt, isNested, repeatable, len, cLen, validator??new HL7DefaultValidator()) {}

    /// <summary>
    /// Null input is ignored, so the current Value and both components stay as they were.
    /// </summary>
    public void SetValue(CompositeQuantityWithUnits? value) {
        if (value == default) return;

        this.Value = value;
        Quantity.SetValue(value.Quantity);
        Units.SetValue(value.Units);
    }

    /// <summary>
    /// Both components are optional, so an empty Quantity yields a model whose Quantity is whatever
    /// the empty component's Value holds, rather than an error.
    /// </summary>
    protected override void UpdateValue() => Value = new () {
        Quantity = Quantity.Value,
        Units = Units
    };
}

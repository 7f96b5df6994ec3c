/*
 * Pairs an HL7 DLD discharge location and date with its model. DischargeToLocation is a required
 * CWE at sequence 1, and EffectiveDate is an optional date-time at 2. SetValue writes a model into
 * both components, and UpdateValue rebuilds Value from them. HL7DefaultValidator is used when no
 * validator is passed.
 */
namespace Solrilor.Soldatia.Protocol.HL7.DataTypes;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators;

public class HL7DldType : HL7Type, IHL7TypeValue<DischargeToLocationAndDate>
{
    public override string Name => "DLD";

    public override int MaxSequence => 2;

    public override bool HasValue => Value != default;

    public DischargeToLocationAndDate? Value { get; set; }

    public static implicit operator DischargeToLocationAndDate?(HL7DldType t) => t.Value;
    
    public HL7CweType DischargeToLocation { get; } = new(1, HL7TypeOpt.Required, true); // CWE

    public HL7DtmType EffectiveDate { get; } = new(2, HL7TypeOpt.Optional, true); //  DTM
    
    public HL7DldType(int seq, HL7TypeOpt opt = HL7TypeOpt.Optional, bool isNested=false, 
        bool repeatable=false, Range? len = default,
        HL7TypeCLen? cLen = default, IValidator? validator = null) 
        : base(seq, opt, isNested, repeatable, len, cLen, validator??new HL7DefaultValidator()) {}

    /// <summary>
    /// Null input returns at once, so a location and date set earlier are kept.
    /// </summary>
    public void SetValue(DischargeToLocationAndDate? value) {
        if (value == default) return;

        this.Value = value;
        DischargeToLocation.SetValue(value.DischargeToLocation);
        EffectiveDate.SetValue(value.EffectiveDate);
    }

    /// <summary>
    /// An empty location component is replaced by a new CodedWithExceptions, so the model is always
    /// constructed with a non-null location.
    /// </summary>
    protected override void UpdateValue() => Value = new (DischargeToLocation.Value ?? new CodedWithExceptions()) {
        EffectiveDate = EffectiveDate
    };
}

/*
 * Holds an HL7 FC financial class: a required coded class at sequence 1 and an optional effective
 * date-time at sequence 2. SetValue spreads a FinancialClass into the two children, and
 * UpdateValue builds a new one from them.
 */
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes;

public class HL7FcType : HL7Type, IHL7TypeValue<FinancialClass>
{
    public override string Name => "FC";
    public override int MaxSequence => 2;
    public override bool HasValue => Value is not null;
    public FinancialClass? Value { get; set; }

    public static implicit operator FinancialClass?(HL7FcType t) => t.Value;

    public HL7CweType FinancialClassCode { get; } = new(1, HL7TypeOpt.Required, isNested: true);
    public HL7DtmType EffectiveDate { get; } = new HL7DtmType(2, HL7TypeOpt.Optional, isNested: true);

    public HL7FcType(int seq, HL7TypeOpt opt = HL7TypeOpt.Optional, bool isNested = false, bool repeatable = false, Range? len = null, HL7TypeCLen? cLen = null, IValidator? validator = null) : base(seq, opt, isNested, repeatable, len, cLen, validator ?? new HL7DefaultValidator())
    {

    }

    public void SetValue(FinancialClass? value)
    {
        // A null argument is ignored without clearing Value or the children.
        if (value is null)
            return;
            
        Value = value;
        FinancialClassCode.SetValue(value.FinancialClassCode);
        EffectiveDate.SetValue(value.EffectiveDate);
    }
    
    protected override void UpdateValue()
    {
        // A missing code becomes an empty CodedWithExceptions, so the constructor always gets an
        // argument. EffectiveDate takes the child's DTM through HL7DtmType's implicit operator.
        Value = new FinancialClass(FinancialClassCode.Value ?? new CodedWithExceptions())
        {
            EffectiveDate = EffectiveDate,
        };
    }
}

using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes;

/// <summary>
/// Charge code and date field. Component 1 is the invocation event, which is required and one
/// character long (a length range excludes its end). Component 2 is the date and time.
/// </summary>
public class HL7CcdType : HL7Type, IHL7TypeValue<ChargeCodeAndDate>
{
    public override string Name => "CCD";

    public override int MaxSequence => 2;

    public override bool HasValue => Value is not null;

    public ChargeCodeAndDate? Value { get; set; }

    /// <summary>
    /// Reads the Value property of the argument, so a null instance throws.
    /// </summary>
    public static implicit operator ChargeCodeAndDate?(HL7CcdType t) => t.Value;

    public HL7IdType InvocationEvent { get; } = new(
        1,
        HL7TypeOpt.Required,
        true,
        false,
        1..2);

    public HL7DtmType DateTime { get; } = new(
        2,
        HL7TypeOpt.Optional,
        true);
    
    public HL7CcdType(
        int seq,
        HL7TypeOpt opt,
        bool isNested = false,
        bool repeatable = false,
        Range? len = null,
        HL7TypeCLen? cLen = null,
        IValidator? validator = null
    ) : base(seq, opt, isNested, repeatable, len, cLen, validator ?? new HL7DefaultValidator())
    {
    }
    
    /// <summary>
    /// A null value is ignored, leaving the current value and components unchanged.
    /// </summary>
    public void SetValue(ChargeCodeAndDate? value)
    {            
        if (value == null)
        {
            return;
        }
            
        Value = value;
            
        // The component fields are kept in step with Value so that both views match.
        InvocationEvent.SetValue(value.InvocationEvent);
        DateTime.SetValue(value.DateTime);
    }
    
    /// <summary>
    /// Rebuilds Value from the components. A missing invocation event becomes an empty string.
    /// </summary>
    protected override void UpdateValue() => Value = new ChargeCodeAndDate(InvocationEvent.Value ?? string.Empty)
    {
        DateTime = DateTime
    };
}

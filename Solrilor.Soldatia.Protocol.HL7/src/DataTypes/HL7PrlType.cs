/*
 * Maps the PRL composite, a link to a parent result, between a ParentResultLink model and three
 * nested components: a required CWE identifier, an optional ST sub-identifier and an optional TX
 * descriptor. SetValue copies a model into the components and UpdateValue rebuilds the model from
 * them. Value alone drives HasValue and the implicit conversion.
 */
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes;


public class HL7PrlType : HL7Type, IHL7TypeValue<ParentResultLink>
{
    public override string Name => "PRL";

    public override int MaxSequence => 3;

    public HL7CweType ParentObservationIdentifier { get; } 

    public HL7StType ParentObservationSubIdentifier { get; }

    public HL7TxType ParentObservationValueDescriptor { get; }

    public HL7PrlType(int sequence, HL7TypeOpt opt = HL7TypeOpt.Optional, bool isNested = false, bool repeatable = false, Range? len = null, HL7TypeCLen? cLen = null, IValidator? validator = null)
        : base(sequence, opt, isNested, repeatable, len, cLen, validator ?? new HL7DefaultValidator())
    {
        // The parent observation identifier is the only required component; the other two are
        // optional.
        ParentObservationIdentifier = new(1, HL7TypeOpt.Required, isNested: true);
        ParentObservationSubIdentifier = new(2, HL7TypeOpt.Optional, isNested: true);
        ParentObservationValueDescriptor = new(3, HL7TypeOpt.Optional, isNested: true);
    }
    
    public override bool HasValue => Value is not null;
    
    public ParentResultLink? Value { get; set; }

    public static implicit operator ParentResultLink?(HL7PrlType t)
        => t.Value;
    
    public void SetValue(ParentResultLink? value)
    {
        // A null model is ignored, leaving the previous Value and components unchanged.
        if (value == null) return;
        Value = value;
        ParentObservationIdentifier.SetValue(value.ParentObservationIdentifier);
        ParentObservationSubIdentifier.SetValue(value.ParentObservationSubIdentifier);
        ParentObservationValueDescriptor.SetValue(value.ParentObservationValueDescriptor);
    }

    /// <summary>
    /// The identifier is a constructor argument of ParentResultLink, so when the CWE component
    /// holds no value, a new empty instance is passed instead of null. The descriptor is read
    /// through its Value property, while the sub-identifier goes through the ST implicit
    /// conversion.
    /// </summary>
    protected override void UpdateValue()
        => Value = new ParentResultLink(ParentObservationIdentifier.Value ?? new())
        {
            ParentObservationSubIdentifier = ParentObservationSubIdentifier,
            ParentObservationValueDescriptor = ParentObservationValueDescriptor.Value
        };
}

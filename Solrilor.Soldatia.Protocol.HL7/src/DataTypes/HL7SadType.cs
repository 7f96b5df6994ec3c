/*
 * Maps the SAD composite, a street address, between a StreetAddress model and three optional ST
 * components: the full street or mailing address, the street name and the dwelling number. The
 * constructor creates the components at positions 1 to 3, and SetValue copies a model into them.
 * UpdateValue rebuilds a new model whose properties take each component's string through the ST
 * implicit conversion.
 */
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes;

public class HL7SadType : HL7Type, IHL7TypeValue<StreetAddress>
{

    public override string Name => "SAD";

    /// <summary>
    /// Equals the three components declared below.
    /// </summary>
    public override int MaxSequence => 3;
    public HL7StType StreetOrMailingAddress { get; }
    
    public HL7StType StreetName { get; }
    
    public HL7StType DwellingNumber { get; }

    public HL7SadType(int sequence, HL7TypeOpt opt = HL7TypeOpt.Optional, bool isNested = false, bool repeatable = false, Range? len = null, HL7TypeCLen? cLen = null, IValidator? validator = null)
        : base(sequence, opt, isNested, repeatable, len, cLen, validator ?? new HL7DefaultValidator())
    {
        // All three components are optional and nested.
        StreetOrMailingAddress = new(1, HL7TypeOpt.Optional, isNested: true);
        StreetName = new(2, HL7TypeOpt.Optional, isNested: true);
        DwellingNumber = new(3, HL7TypeOpt.Optional, isNested: true);
    }
    
    public override bool HasValue => Value is not null;
    
    public StreetAddress? Value { get; set; }

    public static implicit operator StreetAddress?(HL7SadType t)
        => t.Value;

    public void SetValue(StreetAddress? value)
    {
        // A null address is ignored, and earlier values stay.
        if (value == null) return;
        Value = value;
        StreetOrMailingAddress.SetValue(value.StreetOrMailingAddress);
        StreetName.SetValue(value.StreetName);
        DwellingNumber.SetValue(value.DwellingNumber);
    }

    /// <summary>
    /// Each call allocates a new StreetAddress, so a reference taken from Value before the update
    /// is not changed by it.
    /// </summary>
    protected override void UpdateValue()
        => Value = new StreetAddress
        {
            StreetOrMailingAddress = StreetOrMailingAddress,
            StreetName = StreetName,
            DwellingNumber = DwellingNumber
        };
}

/*
 * Represents the HL7 CX extended identifier both as an ExtendedCompositeIdWithCheckDigit model and
 * as twelve nested components, numbered 1 to 12 to match MaxSequence. Only IdNumber is required.
 * AssigningAuthority and AssigningFacility are HD types, the two dates are DT types, and the
 * jurisdiction and agency are CWE types, so one CX can hold further nested composites. SetValue
 * spreads a model over the components, and UpdateValue rebuilds the model from them; both share
 * Value. An HL7CxValidator is supplied when the caller gives none.
 */
namespace Solrilor.Soldatia.Protocol.HL7.DataTypes;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators;

/// <summary>
///     Represents the HL7 V2 CX data type.
/// </summary>
public class HL7CxType : HL7Type, IHL7TypeValue<ExtendedCompositeIdWithCheckDigit>
{
    public override string Name => "CX";

    public override int MaxSequence => 12;

    /// <summary>
    /// True whenever a model object is held, whether or not the IdNumber inside it is empty.
    /// </summary>
    public override bool HasValue => Value != default;

    public ExtendedCompositeIdWithCheckDigit? Value { get; set; }

    /// <summary>
    /// Returns the stored model, which is null until a model has been set or rebuilt.
    /// </summary>
    public static implicit operator ExtendedCompositeIdWithCheckDigit?(HL7CxType t) => t.Value;

    public HL7StType IdNumber { get; } // , 15

    public HL7StType IdentifierCheckDigit { get; } // , 1

    public HL7StType CheckDigitScheme { get; } // , 3

    public HL7HdType AssigningAuthority { get; } // , 227

    public HL7StType IdentifierTypeCode { get; } // , 5

    public HL7HdType AssigningFacility { get; } // , 227

    public HL7DtType EffectiveDate { get; } // , 8

    public HL7DtType ExpirationDate { get; } // , 8

    public HL7CweType AssigningJurisdiction { get; } // , 705

    public HL7CweType AssigningAgencyOrDepartment { get; } // , 705

    public HL7StType SecurityCheck { get; } // , 40

    public HL7StType SecurityCheckScheme { get; } // , 40

    public HL7CxType(int sequence, HL7TypeOpt opt = HL7TypeOpt.Optional, bool isNested = false, bool repeatable = false, Range? len = null, HL7TypeCLen? cLen = null, HL7CxValidator? validator = null)
        : base(sequence, opt, isNested, repeatable, len, cLen, validator ?? new HL7CxValidator())
    {
        IdNumber = new(1, HL7TypeOpt.Required, isNested: true);
        IdentifierCheckDigit = new(2, HL7TypeOpt.Optional, isNested: true);
        CheckDigitScheme = new(3, HL7TypeOpt.Optional, isNested: true);
        AssigningAuthority = new(4, HL7TypeOpt.Optional, isNested: true);
        IdentifierTypeCode = new(5, HL7TypeOpt.Optional, isNested: true);
        AssigningFacility = new(6, HL7TypeOpt.Optional, isNested: true);
        EffectiveDate = new(7, HL7TypeOpt.Optional, isNested: true);
        ExpirationDate = new(8, HL7TypeOpt.Optional, isNested: true);
        AssigningJurisdiction = new(9, HL7TypeOpt.Optional, isNested: true);
        AssigningAgencyOrDepartment = new(10, HL7TypeOpt.Optional, isNested: true);
        SecurityCheck = new(11, HL7TypeOpt.Optional, isNested: true);
        SecurityCheckScheme = new(12, HL7TypeOpt.Optional, isNested: true);
    }

    /// <summary>
    /// Returns early on null, so the previous Value and component contents survive. Otherwise Value
    /// is stored before the twelve components are filled in sequence order.
    /// </summary>
    public void SetValue(ExtendedCompositeIdWithCheckDigit? value) {
        if (value == default) return;

        this.Value = value;
        IdNumber.SetValue(value.IdNumber);

        IdentifierCheckDigit.SetValue(value.IdentifierCheckDigit);

        CheckDigitScheme.SetValue(value.CheckDigitScheme);

        AssigningAuthority.SetValue(value.AssigningAuthority);

        IdentifierTypeCode.SetValue(value.IdentifierTypeCode);

        AssigningFacility.SetValue(value.AssigningFacility);

        EffectiveDate.SetValue(value.EffectiveDate);

        ExpirationDate.SetValue(value.ExpirationDate);

        AssigningJurisdiction.SetValue(value.AssigningJurisdiction);

        AssigningAgencyOrDepartment.SetValue(value.AssigningAgencyOrDepartment);

        SecurityCheck.SetValue(value.SecurityCheck);

        SecurityCheckScheme.SetValue(value.SecurityCheckScheme);
    }

    /// <summary>
    /// IdNumber and IdentifierTypeCode go through the constructor, and an empty component becomes
    /// an empty string, so the model never receives null for them. For example, an IdNumber of
    /// 12345 with no type code builds the model from 12345 and an empty string. The other ten
    /// fields are assigned from the component objects in the initialiser.
    /// </summary>
    protected override void UpdateValue() => Value = new (IdNumber.Value??"", IdentifierTypeCode.Value??"") {
        IdentifierCheckDigit = IdentifierCheckDigit, //, 1
        CheckDigitScheme = CheckDigitScheme, //, 3
        AssigningAuthority = AssigningAuthority, //, 227
        AssigningFacility = AssigningFacility, //, 227
        EffectiveDate = EffectiveDate, //, 8
        ExpirationDate = ExpirationDate, //, 8
        AssigningJurisdiction = AssigningJurisdiction, //, 705
        AssigningAgencyOrDepartment = AssigningAgencyOrDepartment, //, 705
        SecurityCheck = SecurityCheck, //, 40
        SecurityCheckScheme = SecurityCheckScheme //, 40
    };
}

/*
 * Holds an HL7 FN family name as five nested string components at sequences 1 to 5. These are a
 * required surname, then the person's own surname prefix and surname, then the prefix and surname
 * taken from a partner or spouse. SetValue copies a FamilyName into Value and into each child.
 * UpdateValue builds a new FamilyName from the children.
 */
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes;

public partial class HL7FnType : HL7Type, IHL7TypeValue<FamilyName>
{
    public override string Name => "FN";
    public override int MaxSequence => 5;
    public override bool HasValue => Value is not null;
    public FamilyName? Value { get; set; }

    public static implicit operator FamilyName?(HL7FnType t) => t.Value;

    public HL7StType Surname { get; }
    public HL7StType OwnSurnamePrefix { get; }
    public HL7StType OwnSurname { get; }
    public HL7StType SurnamePrefixFromPartnerSpouse { get; }
    public HL7StType SurnameFromPartnerSpouse { get; }

    public HL7FnType(int sequence, HL7TypeOpt opt = HL7TypeOpt.Optional, bool isNested = false, bool repeatable = false, Range? len = null, HL7TypeCLen? cLen = null, HL7FnValidator? validator = null)
        : base(sequence, opt, isNested, repeatable, len, cLen, validator ?? new HL7FnValidator())
    {
        // Only the surname is required; the other four parts are optional.
        Surname = new(1, HL7TypeOpt.Required, isNested: true);
        OwnSurnamePrefix = new(2, HL7TypeOpt.Optional, isNested: true);
        OwnSurname = new(3, HL7TypeOpt.Optional, isNested: true);
        SurnamePrefixFromPartnerSpouse = new(4, HL7TypeOpt.Optional, isNested: true);
        SurnameFromPartnerSpouse = new(5, HL7TypeOpt.Optional, isNested: true);
    }

    public void SetValue(FamilyName? value)
    {
        // A null argument is ignored, so the existing Value and children stay as they are.
        if (value is null)
            return;
            
        Value = value;
        Surname.SetValue(value.Surname);
        OwnSurnamePrefix.SetValue(value.OwnSurnamePrefix);
        OwnSurname.SetValue(value.OwnSurname);
        SurnamePrefixFromPartnerSpouse.SetValue(value.SurnamePrefixFromPartnerSpouse);
        SurnameFromPartnerSpouse.SetValue(value.SurnameFromPartnerSpouse);
    }

    protected override void UpdateValue()
    {
        // The surname is the constructor's single argument and falls back to an empty string when
        // its child is unset, so null is never passed. The four optional parts are assigned from
        // the children directly.
        Value = new FamilyName(Surname.Value ?? string.Empty)
        {
            OwnSurnamePrefix = OwnSurnamePrefix,
            OwnSurname = OwnSurname,
            SurnamePrefixFromPartnerSpouse = SurnamePrefixFromPartnerSpouse,
            SurnameFromPartnerSpouse = SurnameFromPartnerSpouse
        };
    }
}

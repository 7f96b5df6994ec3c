/*
 * Maps the 22-component HL7 CWE coded value onto a CodedWithExceptions model. The constructor
 * creates every component as an optional nested field numbered 1 to 22, matching MaxSequence. Most
 * components are string types, with one ID type at 12 and date-time types at 16, 19 and 22.
 * SetValue fans a model out to each component in sequence order, and UpdateValue gathers the
 * components back into a fresh model assigned to Value. When no validator is passed, an
 * HL7CweValidator is created.
 */
namespace Solrilor.Soldatia.Protocol.HL7.DataTypes;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators;

/// <summary>
///     Represents the HL7 V2 CWE data type.
/// </summary>
public class HL7CweType : HL7Type, IHL7TypeValue<CodedWithExceptions>
{
    public override string Name => "CWE";

    /// <summary>
    /// Must stay equal to the highest component sequence assigned in the constructor.
    /// </summary>
    public override int MaxSequence => 22;

    /// <summary>
    /// True once Value holds any model, even one whose components are all empty.
    /// </summary>
    public override bool HasValue => Value != default;

    public CodedWithExceptions? Value { get; set; }

    /// <summary>
    /// Yields the stored model, or null when none has been set.
    /// </summary>
    public static implicit operator CodedWithExceptions?(HL7CweType t) => t.Value;

    public HL7StType Identifier { get; } // , 20

    public HL7StType Text { get; } // , 199

    public HL7StType NameOfCodingSystem { get; } // , 20

    public HL7StType AlternateIdentifier { get; } // , 20

    public HL7StType AlternateText { get; } // , 199

    public HL7StType NameOfAlternateCodingSystem { get; } // , 20

    public HL7StType CodingSystemVersionId { get; } // , 10

    public HL7StType AlternateCodingSystemVersionId { get; } // , 10

    public HL7StType OriginalText { get; } // , 199

    public HL7StType SecondAlternateIdentifier { get; } // , 20

    public HL7StType SecondAlternateText { get; } // , 199

    /// <summary>
    /// This is the only ID-typed component; the other coding-system names are string types.
    /// </summary>
    public HL7IdType NameOfSecondAlternateCodingSystem { get; } // , 20

    public HL7StType SecondAlternateCodingSystemVersionId { get; } // , 10

    public HL7StType CodingSystemOid { get; } // , 22

    public HL7StType ValueSetOid { get; } // , 22

    public HL7DtmType ValueSetVersionId { get; } // DTM /*, 26*/

    public HL7StType AlternateCodingSystemOid { get; } // , 22

    public HL7StType AlternateValueSetOid { get; } // , 22

    public HL7DtmType AlternateValueSetVersionId { get; } // DTM /*, 26*/

    public HL7StType SecondAlternateCodingSystemOid { get; } // , 22

    public HL7StType SecondAlternateValueSetOid { get; } // , 22

    public HL7DtmType SecondAlternateValueSetVersionId { get; } // DTM /*, 26*/

    /// <summary>
    /// Every parameter after sequence has a default, so a caller may give only the position, and
    /// opt falls back to Optional.
    /// </summary>
    public HL7CweType(int sequence, HL7TypeOpt opt = HL7TypeOpt.Optional, bool isNested = false, bool repeatable = false, Range? len = null, HL7TypeCLen? cLen = null, HL7CweValidator? validator = null)
        : base(sequence, opt, isNested, repeatable, len, cLen, validator ?? new HL7CweValidator())
    {
        // Components are built here instead of in property initialisers. Each is flagged nested
        // and Optional, so no single component is mandatory within a CWE.
        Identifier = new(1, HL7TypeOpt.Optional, isNested: true);
        Text = new(2, HL7TypeOpt.Optional, isNested: true);
        NameOfCodingSystem = new(3, HL7TypeOpt.Optional, isNested: true);
        AlternateIdentifier = new(4, HL7TypeOpt.Optional, isNested: true);
        AlternateText = new(5, HL7TypeOpt.Optional, isNested: true);
        NameOfAlternateCodingSystem = new(6, HL7TypeOpt.Optional, isNested: true);
        CodingSystemVersionId = new(7, HL7TypeOpt.Optional, isNested: true);
        AlternateCodingSystemVersionId = new(8, HL7TypeOpt.Optional, isNested: true);
        OriginalText = new(9, HL7TypeOpt.Optional, isNested: true);
        SecondAlternateIdentifier = new(10, HL7TypeOpt.Optional, isNested: true);
        SecondAlternateText = new(11, HL7TypeOpt.Optional, isNested: true);
        NameOfSecondAlternateCodingSystem = new(12, HL7TypeOpt.Optional, isNested: true);
        SecondAlternateCodingSystemVersionId = new(13, HL7TypeOpt.Optional, isNested: true);
        CodingSystemOid = new(14, HL7TypeOpt.Optional, isNested: true);
        ValueSetOid = new(15, HL7TypeOpt.Optional, isNested: true);
        // Sequence 16 is a date-time component, as are 19 and 22, so their values are typed
        // differently from the string components around them.
        ValueSetVersionId = new(16, HL7TypeOpt.Optional, isNested: true);
        AlternateCodingSystemOid = new(17, HL7TypeOpt.Optional, isNested: true);
        AlternateValueSetOid = new(18, HL7TypeOpt.Optional, isNested: true);
        AlternateValueSetVersionId = new(19, HL7TypeOpt.Optional, isNested: true);
        SecondAlternateCodingSystemOid = new(20, HL7TypeOpt.Optional, isNested: true);
        SecondAlternateValueSetOid = new(21, HL7TypeOpt.Optional, isNested: true);
        SecondAlternateValueSetVersionId = new(22, HL7TypeOpt.Optional, isNested: true);
    }

    /// <summary>
    /// Null input returns without touching Value or any component, so calling this with null cannot
    /// clear a code that was set earlier.
    /// </summary>
    public void SetValue(CodedWithExceptions? value) {
        if (value == default) return;

        // Value is stored first, then each model field is copied into its component in sequence
        // order from 1 to 22.
        this.Value = value;
        Identifier.SetValue(value.Identifier);

        Text.SetValue(value.Text);

        NameOfCodingSystem.SetValue(value.NameOfCodingSystem);

        AlternateIdentifier.SetValue(value.AlternateIdentifier);

        AlternateText.SetValue(value.AlternateText);

        NameOfAlternateCodingSystem.SetValue(value.NameOfAlternateCodingSystem);

        CodingSystemVersionId.SetValue(value.CodingSystemVersionId);

        AlternateCodingSystemVersionId.SetValue(value.AlternateCodingSystemVersionId);

        OriginalText.SetValue(value.OriginalText);

        SecondAlternateIdentifier.SetValue(value.SecondAlternateIdentifier);

        SecondAlternateText.SetValue(value.SecondAlternateText);

        NameOfSecondAlternateCodingSystem.SetValue(value.NameOfSecondAlternateCodingSystem);

        SecondAlternateCodingSystemVersionId.SetValue(value.SecondAlternateCodingSystemVersionId);

        CodingSystemOid.SetValue(value.CodingSystemOid);

        ValueSetOid.SetValue(value.ValueSetOid);

        ValueSetVersionId.SetValue(value.ValueSetVersionId);

        AlternateCodingSystemOid.SetValue(value.AlternateCodingSystemOid);

        AlternateValueSetOid.SetValue(value.AlternateValueSetOid);

        AlternateValueSetVersionId.SetValue(value.AlternateValueSetVersionId);

        SecondAlternateCodingSystemOid.SetValue(value.SecondAlternateCodingSystemOid);

        SecondAlternateValueSetOid.SetValue(value.SecondAlternateValueSetOid);

        SecondAlternateValueSetVersionId.SetValue(value.SecondAlternateValueSetVersionId);
    }

    /// <summary>
    /// Builds a new model on each call and replaces Value, so a model obtained earlier is not
    /// updated in place. Each property is given the component object itself, not its .Value, so the
    /// model property is filled through the conversion the component type provides.
    /// </summary>
    protected override void UpdateValue() => Value = new () {
        Identifier = Identifier, //, 20
        Text = Text, //, 199
        NameOfCodingSystem = NameOfCodingSystem, //, 20
        AlternateIdentifier = AlternateIdentifier, //, 20
        AlternateText = AlternateText, //, 199
        NameOfAlternateCodingSystem = NameOfAlternateCodingSystem, //, 20
        CodingSystemVersionId = CodingSystemVersionId, //, 10
        AlternateCodingSystemVersionId = AlternateCodingSystemVersionId, //, 10
        OriginalText = OriginalText, //, 199
        SecondAlternateIdentifier = SecondAlternateIdentifier, //, 20
        SecondAlternateText = SecondAlternateText, //, 199
        NameOfSecondAlternateCodingSystem = NameOfSecondAlternateCodingSystem, //, 20
        SecondAlternateCodingSystemVersionId = SecondAlternateCodingSystemVersionId, //, 10
        CodingSystemOid = CodingSystemOid, //, 22
        ValueSetOid = ValueSetOid, //, 22
        ValueSetVersionId = ValueSetVersionId, //DTM /*, 26*/
        AlternateCodingSystemOid = AlternateCodingSystemOid, //, 22
        AlternateValueSetOid = AlternateValueSetOid, //, 22
        AlternateValueSetVersionId = AlternateValueSetVersionId, //DTM /*, 26*/
        SecondAlternateCodingSystemOid = SecondAlternateCodingSystemOid, //, 22
        SecondAlternateValueSetOid = SecondAlternateValueSetOid, //, 22
        SecondAlternateValueSetVersionId = SecondAlternateValueSetVersionId //DTM /*, 26*/
    };
}

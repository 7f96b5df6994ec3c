/*
 * Maps the PPN composite, a performing person plus a time stamp, between a
 * PerformingPersonTimeStamp model and 26 nested component types. The constructor builds every
 * component once at a fixed position. SetValue pushes a model down into those components, and the
 * overridden UpdateValue goes the other way, rebuilding a new model from whatever the components
 * hold. Value is the one piece of state that HasValue and the implicit conversion read, so an
 * instance that was never set or updated reports no value.
 */
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes;

/// <summary>
/// Implementing IHL7TypeValue with PerformingPersonTimeStamp lets callers read and set the whole
/// composite as a single model object.
/// </summary>
public class HL7PpnType : HL7Type, IHL7TypeValue<PerformingPersonTimeStamp>
{
    public override string Name => "PPN";

    /// <summary>
    /// Equals the 26 components created in the constructor, so adding or removing a component means
    /// changing this number too.
    /// </summary>
    public override int MaxSequence => 26;

    public HL7StType PersonIdentifier { get; }

    public HL7FnType FamilyName { get; }

    public HL7StType GivenName { get; }

    public HL7StType SecondAndFurtherGivenNamesOrInitialsThereof { get; }

    public HL7StType Suffix { get; }

    public HL7StType Prefix { get; }

    /// <summary>
    /// Marked obsolete, but the component still occupies position 7, and the constructor, SetValue
    /// and UpdateValue all still create, fill and read it.
    /// </summary>
    [Obsolete("Withdrawn as of v2.7")]
    public HL7UnkType Degree { get; }
    
    /// <summary>
    /// Obsolete like Degree, but it still holds position 8 and is still copied in both directions.
    /// </summary>
    [Obsolete("Withdrawn as of v2.9")]
    public HL7CweType SourceTable { get; }

    public HL7HdType AssigningAuthority { get; }

    public HL7IdType NameTypeCode { get; }

    public HL7StType IdentifierCheckDigit { get; }

    public HL7IdType CheckDigitScheme { get; }

    public HL7IdType IdentifierTypeCode { get; }

    public HL7HdType AssigningFacility { get; }

    public HL7DtmType DateTimeActionPerformed { get; }

    public HL7IdType NameRepresentationCode { get; }

    public HL7CweType NameContext { get; }

    /// <summary>
    /// Obsolete, yet it still occupies position 18 and is copied by both SetValue and UpdateValue.
    /// </summary>
    [Obsolete("Withdrawn as of v2.7")]
    public HL7UnkType NameValidityRange { get; }

    public HL7IdType NameAssemblyOrder { get; }

    public HL7DtmType EffectiveDate { get; }

    public HL7DtmType ExpirationDate { get; }

    public HL7StType ProfessionalSuffix { get; }

    public HL7CweType AssigningJurisdiction { get; }

    public HL7CweType AssigningAgencyOrDepartment { get; }

    public HL7StType SecurityCheck { get; }

    public HL7IdType SecurityCheckScheme { get; }

    /// <summary>
    /// A null validator is replaced with HL7DefaultValidator before it reaches the base.
    /// </summary>
    public HL7PpnType(int sequence, HL7TypeOpt opt = HL7TypeOpt.Optional, bool isNested = false, bool repeatable = false, Range? len = null, HL7TypeCLen? cLen = null, IValidator? validator = null)
        : base(sequence, opt, isNested, repeatable, len, cLen, validator ?? new HL7DefaultValidator())
    {
        // Every component gets its one-based position in the composite, is optional, and passes
        // isNested: true. Positions 1 to 26 must stay in step with MaxSequence.
        PersonIdentifier = new(1, HL7TypeOpt.Optional, isNested: true);
        FamilyName = new(2, HL7TypeOpt.Optional, isNested: true);
        GivenName = new(3, HL7TypeOpt.Optional, isNested: true);
        SecondAndFurtherGivenNamesOrInitialsThereof = new(4, HL7TypeOpt.Optional, isNested: true);
        Suffix = new(5, HL7TypeOpt.Optional, isNested: true);
        Prefix = new(6, HL7TypeOpt.Optional, isNested: true);
        Degree = new(7, HL7TypeOpt.Optional, isNested: true);
        SourceTable = new(8, HL7TypeOpt.Optional, isNested: true);
        AssigningAuthority = new(9, HL7TypeOpt.Optional, isNested: true);
        NameTypeCode = new(10, HL7TypeOpt.Optional, isNested: true);
        IdentifierCheckDigit = new(11, HL7TypeOpt.Optional, isNested: true);
        CheckDigitScheme = new(12, HL7TypeOpt.Optional, isNested: true);
        IdentifierTypeCode = new(13, HL7TypeOpt.Optional, isNested: true);
        AssigningFacility = new(14, HL7TypeOpt.Optional, isNested: true);
        DateTimeActionPerformed = new(15, HL7TypeOpt.Optional, isNested: true);
        NameRepresentationCode = new(16, HL7TypeOpt.Optional, isNested: true);
        NameContext = new(17, HL7TypeOpt.Optional, isNested: true);
        NameValidityRange = new(18, HL7TypeOpt.Optional, isNested: true);
        NameAssemblyOrder = new(19, HL7TypeOpt.Optional, isNested: true);
        EffectiveDate = new(20, HL7TypeOpt.Optional, isNested: true);
        ExpirationDate = new(21, HL7TypeOpt.Optional, isNested: true);
        ProfessionalSuffix = new(22, HL7TypeOpt.Optional, isNested: true);
        AssigningJurisdiction = new(23, HL7TypeOpt.Optional, isNested: true);
        AssigningAgencyOrDepartment = new(24, HL7TypeOpt.Optional, isNested: true);
        SecurityCheck = new(25, HL7TypeOpt.Optional, isNested: true);
        SecurityCheckScheme = new(26, HL7TypeOpt.Optional, isNested: true);
    }
    
    /// <summary>
    /// True only after Value has been assigned, either by SetValue with a non-null model or by
    /// UpdateValue.
    /// </summary>
    public override bool HasValue => Value is not null;
    
    /// <summary>
    /// Holds the last model that was set or rebuilt. Assigning it directly pushes nothing into the
    /// components, unlike SetValue.
    /// </summary>
    public PerformingPersonTimeStamp? Value { get; set; }

    /// <summary>
    /// Lets an HL7PpnType be used where a PerformingPersonTimeStamp? is expected. It returns Value,
    /// so it yields null until a value is set.
    /// </summary>
    public static implicit operator PerformingPersonTimeStamp?(HL7PpnType t)
        => t.Value;
    
    /// <summary>
    /// Stores the model first, then copies each of its fields into the matching component.
    /// </summary>
    public void SetValue(PerformingPersonTimeStamp? value)
    {
        // A null model is ignored rather than clearing anything, so Value and every component keep
        // what they held before.
        if (value == null) return;
        Value = value;
        PersonIdentifier.SetValue(value.PersonIdentifier);
        FamilyName.SetValue(value.FamilyName);
        GivenName.SetValue(value.GivenName);
        SecondAndFurtherGivenNamesOrInitialsThereof.SetValue(value.SecondAndFurtherGivenNamesOrInitialsThereof);
        Suffix.SetValue(value.Suffix);
        Prefix.SetValue(value.Prefix);
        Degree.SetValue(value.Degree);
        SourceTable.SetValue(value.SourceTable);
        AssigningAuthority.SetValue(value.AssigningAuthority);
        NameTypeCode.SetValue(value.NameTypeCode);
        IdentifierCheckDigit.SetValue(value.IdentifierCheckDigit);
        CheckDigitScheme.SetValue(value.CheckDigitScheme);
        IdentifierTypeCode.SetValue(value.IdentifierTypeCode);
        AssigningFacility.SetValue(value.AssigningFacility);
        DateTimeActionPerformed.SetValue(value.DateTimeActionPerformed);
        NameRepresentationCode.SetValue(value.NameRepresentationCode);
        NameContext.SetValue(value.NameContext);
        NameValidityRange.SetValue(value.NameValidityRange);
        NameAssemblyOrder.SetValue(value.NameAssemblyOrder);
        ExpirationDate.SetValue(value.ExpirationDate);
        EffectiveDate.SetValue(value.EffectiveDate);
        ProfessionalSuffix.SetValue(value.ProfessionalSuffix);
        AssigningJurisdiction.SetValue(value.AssigningJurisdiction);
        AssigningAgencyOrDepartment.SetValue(value.AssigningAgencyOrDepartment);
        SecurityCheck.SetValue(value.SecurityCheck);
        SecurityCheckScheme.SetValue(value.SecurityCheckScheme);
    }

    /// <summary>
    /// Rebuilds Value from the current components as a new object on each call, so edits made to
    /// the previous model object are not carried over. Each assignment hands a component object to
    /// a model property and relies on that component's implicit conversion, such as HL7StType to
    /// string?.
    /// </summary>
    protected override void UpdateValue()
    {
        Value = new PerformingPersonTimeStamp
        {
            PersonIdentifier = PersonIdentifier,
            FamilyName = FamilyName,
            GivenName = GivenName,
            SecondAndFurtherGivenNamesOrInitialsThereof = SecondAndFurtherGivenNamesOrInitialsThereof,
            Suffix = Suffix,
            Prefix = Prefix,
            Degree = Degree,
            SourceTable = SourceTable,
            AssigningAuthority = AssigningAuthority,
            NameTypeCode = NameTypeCode,
            IdentifierCheckDigit = IdentifierCheckDigit,
            CheckDigitScheme = CheckDigitScheme,
            IdentifierTypeCode = IdentifierTypeCode,
            AssigningFacility = AssigningFacility,
            DateTimeActionPerformed = DateTimeActionPerformed,
            NameRepresentationCode = NameRepresentationCode,
            NameContext = NameContext,
            NameValidityRange = NameValidityRange,
            NameAssemblyOrder = NameAssemblyOrder,
            ExpirationDate = ExpirationDate,
            EffectiveDate = EffectiveDate,
            ProfessionalSuffix = ProfessionalSuffix,
            AssigningJurisdiction = AssigningJurisdiction,
            AssigningAgencyOrDepartment = AssigningAgencyOrDepartment,
            SecurityCheck = SecurityCheck,
            SecurityCheckScheme = SecurityCheckScheme
        };
    }
}

using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators;
using System;
using System.Runtime.Versioning;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes
{
    /// <summary>
    /// Name component (XPN) whose Value object and per-component fields are kept in step: SetValue
    /// copies the object into the components, and UpdateValue rebuilds the object from them.
    /// </summary>
    public class HL7XpnType : HL7Type, IHL7TypeValue<ExtendedPersonName>
    {
        public override string Name => "XPN";
        public override int MaxSequence => 15;
        /// <summary>
        /// Reports a value only once an ExtendedPersonName has been set or rebuilt; populated
        /// components alone do not count until UpdateValue runs.
        /// </summary>
        public override bool HasValue => (Value != null);

        // IHL7TypeValue Implementation
        public ExtendedPersonName? Value { get; set; }
        public static implicit operator ExtendedPersonName?(HL7XpnType t) => t.Value;

        // Setters
        public void SetValue(ExtendedPersonName? value)
        {
            // A null argument leaves both Value and every component as they were, so null cannot
            // be used to clear the name.
            if (value == null) return;
            // Value holds the very object passed in, and each component below is then filled from
            // its matching field.
            Value = value;
            FamilyName.SetValue(value.FamilyName);
            GivenName.SetValue(value.GivenName);
            SecondAndFurtherGivenNamesOrInitialsThereof.SetValue(value.SecondAndFurtherGivenNamesOrInitialsThereof);
            Suffix.SetValue(value.Suffix);
            Prefix.SetValue(value.Prefix);
            Degree.SetValue(value.Degree);
            NameTypeCode.SetValue(value.NameTypeCode);
            NameRepresentationCode.SetValue(value.NameRepresentationCode);
            NameContext.SetValue(value.NameContext);
            NameValidityRange.SetValue(value.NameValidityRange);
            NameAssemblyOrder.SetValue(value.NameAssemblyOrder);
            EffectiveDate.SetValue(value.EffectiveDate);
            ExpirationDate.SetValue(value.ExpirationDate);
            ProfessionalSuffix.SetValue(value.ProfessionalSuffix);
            CalledBy.SetValue(value.CalledBy);
        }

        /// <summary>
        /// Rebuilds Value from the current components, so edits made through the component
        /// properties become visible through Value.
        /// </summary>
        protected override void UpdateValue()
        {
            // ExtendedPersonName needs a family name in its constructor, so a missing family name
            // becomes an empty FamilyName rather than null.
            Value = new ExtendedPersonName(FamilyName.Value ?? new FamilyName(""))
            {
                GivenName = GivenName,
                SecondAndFurtherGivenNamesOrInitialsThereof = SecondAndFurtherGivenNamesOrInitialsThereof,
                Suffix = Suffix,
                Prefix = Prefix,
                Degree = Degree,
                NameTypeCode = NameTypeCode,
                NameRepresentationCode = NameRepresentationCode,
                NameContext = NameContext,
                NameValidityRange = NameValidityRange,
                NameAssemblyOrder = NameAssemblyOrder,
                EffectiveDate = EffectiveDate,
                ExpirationDate = ExpirationDate,
                ProfessionalSuffix = ProfessionalSuffix,
                CalledBy = CalledBy,
            };
        }

        /// <summary>
        /// Family name of the person being represented
        /// </summary>
        public HL7FnType FamilyName { get; }

        /// <summary>
        /// Given name of the person being represented. Can also be a qualifier as specified in HL7 chapter 2A. (If XPN.2 is not valued, the XPN.5 qualifier prevails.)
        /// </summary>
        public HL7StType GivenName { get; }

        /// <summary>
        /// Second (and further) given names or initials thereof, such as "C" in John C. Smith
        /// </summary>
        public HL7StType SecondAndFurtherGivenNamesOrInitialsThereof { get; }

        /// <summary>
        /// Name suffix, such as JR or III
        /// </summary>
        public HL7StType Suffix { get; }

        /// <summary>
        /// Prefix. e.g., DR
        /// </summary>
        public HL7StType Prefix { get; }

        /// <summary>
        /// The person's degree EXAMPLE: PHD or MD.
        /// </summary>
        /// <remarks>
        /// Withdrawn as of v2.7
        /// </remarks>
        [Obsolete("Withdrawn as of v2.7")]
        public HL7UnkType Degree { get; }

        /// <summary>
        /// Optional user-defined code (refer to user-defined table 0200 - Name type) that represents the type of name in XPN.1.
        /// </summary>
        public HL7IdType NameTypeCode { get; }

        /// <summary>
        /// User-defined table 0465 - Name/address representation
        /// </summary>
        public HL7IdType NameRepresentationCode { get; }

        /// <summary>
        /// The name used from a particular system. Refer to User-Defined Table 0432 - Name context. For systems that need elaboration of the name type to indicate which system requires which version of the name.
        /// </summary>
        public HL7CweType NameContext { get; }


        /// <summary>
        /// Name validity range
        /// </summary>
        /// <remarks>Withdrawn as of v2.7</remarks>
        [Obsolete("Withdrawn as of v2.7")]
        public HL7UnkType NameValidityRange { get; }

        /// <summary>
        /// Identifies a name by whether the family name or given name should be printed first.
        /// </summary>
        public HL7IdType NameAssemblyOrder { get; }

        /// <summary>
        /// Effective date of the name. This is the date that the name became effective.
        /// </summary>
        public HL7DtmType EffectiveDate { get; }

        /// <summary>
        /// Expiration date. This is the date that the name is no longer effective.
        /// </summary>
        public HL7DtmType ExpirationDate { get; }

        /// <summary>
        /// Name suffix such as Qualifications (e.g., MBA, BCBA, RN, MA)
        /// </summary>
        public HL7StType ProfessionalSuffix { get; }

        /// <summary>
        /// This component contains the name of the person or organization that called the patient/person demographic information.
        /// </summary>
        public HL7StType CalledBy { get; }

        public HL7XpnType(int sequence, HL7TypeOpt opt = HL7TypeOpt.Optional, bool isNested = false, bool repeatable = false, Range? len = null, HL7TypeCLen? cLen = null, HL7XpnValidator? validator = null)
            : base(sequence, opt, isNested, repeatable, len, cLen, validator ?? new HL7XpnValidator())
        {
            FamilyName = new(1, HL7TypeOpt.Optional, isNested: true);
            GivenName = new(2, HL7TypeOpt.Optional, isNested: true);
            SecondAndFurtherGivenNamesOrInitialsThereof = new(3, HL7TypeOpt.Optional, isNested: true);
            Suffix = new(4, HL7TypeOpt.Optional, isNested: true);
            Prefix = new(5, HL7TypeOpt.Optional, isNested: true);
            Degree = new(6, HL7TypeOpt.Optional, isNested: true);
            NameTypeCode = new(7, HL7TypeOpt.Optional, isNested: true);
            NameRepresentationCode = new(8, HL7TypeOpt.Optional, isNested: true);
            NameContext = new(9, HL7TypeOpt.Optional, isNested: true);
            NameValidityRange = new(10, HL7TypeOpt.Optional, isNested: true);
            NameAssemblyOrder = new(11, HL7TypeOpt.Optional, isNested: true);
            EffectiveDate = new(12, HL7TypeOpt.Optional, isNested: true);
            ExpirationDate = new(13, HL7TypeOpt.Optional, isNested: true);
            ProfessionalSuffix = new(14, HL7TypeOpt.Optional, isNested: true);
            CalledBy = new(15, HL7TypeOpt.Optional, isNested: true);
        }
    }
}

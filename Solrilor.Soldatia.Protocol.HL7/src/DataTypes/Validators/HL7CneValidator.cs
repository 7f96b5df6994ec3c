/*
 * Checks a CNE value against nine rules about which coded components must be filled in when others
 * are. Each rule reads HasValue on sibling components and returns an empty string when it passes
 * or a message when it fails. Failure messages start with what GetIdentifier returns for the
 * missing component, given the owning type's Name. Validate picks the rule set by runtime type and
 * hands it to the inherited Validate overload.
 */
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using System;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators
{
    public class HL7CneValidator : HL7TypeValidator, IValidator
    {
        /// <summary>
        /// Static and read-only, so all validator instances share one rule list, and each entry
        /// checks one missing component on its own.
        /// </summary>
        protected static readonly Func<HL7CneType, String>[] Rules = new Func<HL7CneType, string>[]
        {
            x =>
            {
                // Fires only when the coding system name and its OID are both empty while the
                // identifier is set, so filling either one satisfies it.
                return (((x.NameOfCodingSystem.HasValue == false) && (x.Identifier.HasValue == true)) && (x.CodingSystemOid.HasValue == false)) ? $"{x.NameOfCodingSystem.GetIdentifier(x.Name)} As of v2.7 this component is required when CNE.1 is populated and CNE.14 is not populated. Both CNE.3 and CNE.14 may be populated." : "";
            },
            x =>
            {
                return ((x.NameOfAlternateCodingSystem.HasValue == false) && (x.AlternateIdentifier.HasValue == true) && (x.AlternateCodingSystemOid.HasValue == false)) ? $"{x.NameOfAlternateCodingSystem.GetIdentifier(x.Name)} As of v2.7 this component is required when CNE.4 is populated and CNE.17 is not populated." : "";
            },
            x =>
            {
                return ((x.NameOfSecondAlternateCodingSystem.HasValue == false) && (x.SecondAlternateIdentifier.HasValue == true) && (x.SecondAlternateCodingSystemOid.HasValue == false)) ? $"{x.NameOfSecondAlternateCodingSystem.GetIdentifier(x.Name)} As of v2.7 this component is required when CNE.10 is populated and CNE.20 is not populated." : "";
            },
            x =>
            {
                // This is the first rule's test with the two roles swapped, so the two rules fire
                // together: an identifier with neither a name nor an OID gives two messages, one
                // for each component.
                return ((x.CodingSystemOid.HasValue == false) && (x.Identifier.HasValue == true) && (x.NameOfCodingSystem.HasValue == false)) ? $"{x.CodingSystemOid.GetIdentifier(x.Name)} This component is required when CNE.1 is populated and CNE.3 is not populated. Both CNE.3 and CNE.14 may be populated." : "";
            },
            x =>
            {
                // A value set OID without a version ID fails, while a version ID with no OID
                // passes.
                return ((x.ValueSetVersionId.HasValue == false) && (x.ValueSetOid.HasValue == true)) ? $"{x.ValueSetVersionId.GetIdentifier(x.Name)} Value set version ID is required if CNE.15 is populated." : "";
            },
            x =>
            {
                return ((x.AlternateCodingSystemOid.HasValue == false) && (x.AlternateIdentifier.HasValue == true) && (x.NameOfAlternateCodingSystem.HasValue == false)) ? $"{x.AlternateCodingSystemOid.GetIdentifier(x.Name)} This component is required when CNE.4 is populated and CNE.6 is not populated. Both CNE.6 and CNE.17 may be populated." : "";
            },
            x =>
            {
                return ((x.AlternateValueSetVersionId.HasValue == false) && (x.AlternateValueSetOid.HasValue == true)) ? $"{x.AlternateValueSetVersionId.GetIdentifier(x.Name)} Value set version ID is required if CNE.18 is populated." : "";
            },
            x =>
            {
                // Unlike the primary and first alternate OID rules, this one also passes when the
                // second alternate value set OID is set. It fires only when the identifier is
                // present and the name, OID and value set OID are all empty.
                return ((x.SecondAlternateCodingSystemOid.HasValue == false) && (x.SecondAlternateIdentifier.HasValue == true) && ((x.NameOfSecondAlternateCodingSystem.HasValue == false) && (x.SecondAlternateValueSetOid.HasValue == false))) ? $"{x.SecondAlternateCodingSystemOid.GetIdentifier(x.Name)} This component is required when CNE.10 is populated and neither CNE.12 nor CNE.21 is populated." : "";
            },
            x =>
            {
                return ((x.SecondAlternateValueSetVersionId.HasValue == false) && (x.SecondAlternateValueSetOid.HasValue == true)) ? $"{x.SecondAlternateValueSetVersionId.GetIdentifier(x.Name)} Value set version ID is required if CNE.21 is populated." : "";
            }
        };

        /// <summary>
        /// A CNE gets Rules, and any other HL7Type goes to the same base overload with null in
        /// place of rules.
        /// </summary>
        public string[] Validate<T>(T type) where T : HL7Type
        {
            if (type is HL7CneType tCast)
                return Validate<HL7CneType>(tCast, Rules);
            return Validate<T>(type, null);
        }
    }
}

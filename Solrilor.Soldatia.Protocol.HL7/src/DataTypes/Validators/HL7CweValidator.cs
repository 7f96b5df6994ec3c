/*
 * Checks a CWE value with nine rules that pair each identifier with a coding system name or OID,
 * and each value set OID with a version ID. A rule returns an empty string when it passes or a
 * message when it fails. A failure message is prefixed with GetIdentifier's result for the missing
 * component, given the owning type's Name. Validate selects these rules only for an HL7CweType.
 */
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using System;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators
{
    public class HL7CweValidator : HL7TypeValidator, IValidator
    {
        protected static readonly Func<HL7CweType, String>[] Rules = new Func<HL7CweType, string>[]
        {
            x =>
            {
                // Passes once either the coding system name or its OID is set; it fires only for
                // an identifier with neither.
                return ((x.NameOfCodingSystem.HasValue == false) && (x.Identifier.HasValue == true) && (x.CodingSystemOid.HasValue == false)) ? $"{x.NameOfCodingSystem.GetIdentifier(x.Name)} As of v2.7 this component is required when CWE.1 is populated and CWE.14 is not populated. Both CWE.3 and CWE.14 may be populated" : "";
            },
            x =>
            {
                return ((x.NameOfAlternateCodingSystem.HasValue == false) && (x.AlternateIdentifier.HasValue == true) && (x.AlternateCodingSystemOid.HasValue == false)) ? $"{x.NameOfAlternateCodingSystem.GetIdentifier(x.Name)} As of v2.7 this component is required when CWE.4 is populated and CWE.17 is not populated. Both CWE.6 and CWE.17 may be populated" : "";
            },
            x =>
            {
                return ((x.NameOfSecondAlternateCodingSystem.HasValue == false) && (x.SecondAlternateIdentifier.HasValue == true) && (x.SecondAlternateCodingSystemOid.HasValue == false)) ? $"{x.NameOfSecondAlternateCodingSystem.GetIdentifier(x.Name)} As of v2.7 this component is required when CWE.10 is populated and CWE.20 is not populated. Both CWE.6 and CWE.17 may be populated" : "";
            },
            x =>
            {
                // Shares the exact condition of the first rule, so an identifier with neither a
                // name nor an OID gets both messages, one naming each component.
                return ((x.CodingSystemOid.HasValue == false) && (x.Identifier.HasValue == true) && (x.NameOfCodingSystem.HasValue == false)) ? $"{x.CodingSystemOid.GetIdentifier(x.Name)} This component is required when CWE.1 is populated and CWE.3 is not populated. Both CWE.3 and CWE.14 may be populated" : "";
            },
            x =>
            {
                // One-way dependency: the OID requires the version ID, but a version ID alone
                // passes.
                return ((x.ValueSetVersionId.HasValue == false) && (x.ValueSetOid.HasValue == true)) ? $"{x.ValueSetVersionId.GetIdentifier(x.Name)} Value set version ID is required if CWE.15 is populated" : "";
            },
            x =>
            {
                return ((x.AlternateCodingSystemOid.HasValue == false) && (x.AlternateIdentifier.HasValue == true) && (x.NameOfAlternateCodingSystem.HasValue == false)) ? $"{x.AlternateCodingSystemOid.GetIdentifier(x.Name)} This component is required when CWE.4 is populated and CWE.6 is not populated. Both CWE.6 and CWE.17 may be populated" : "";
            },
            x =>
            {
                return ((x.AlternateValueSetVersionId.HasValue == false) && (x.AlternateValueSetOid.HasValue == true)) ? $"{x.AlternateValueSetVersionId.GetIdentifier(x.Name)} Value set version ID is required if CWE.18 is populated" : "";
            },
            x =>
            {
                // Tests only three components; unlike the CNE counterpart, the second alternate
                // value set OID does not affect whether this rule fires.
                return ((x.SecondAlternateCodingSystemOid.HasValue == false) && (x.SecondAlternateIdentifier.HasValue == true) && (x.NameOfSecondAlternateCodingSystem.HasValue == false)) ? $"{x.SecondAlternateCodingSystemOid.GetIdentifier(x.Name)} is required when CWE.10 is populated and CWE.12 is not populated" : "";
            },
            x =>
            {
                return ((x.SecondAlternateValueSetVersionId.HasValue == false) && (x.SecondAlternateValueSetOid.HasValue == true)) ? $"{x.SecondAlternateValueSetVersionId.GetIdentifier(x.Name)} Value set version ID is required if CWE.21 is populated" : "";
            }
        };

        /// <summary>
        /// A non-CWE argument reaches the base overload with null instead of the rule array.
        /// </summary>
        public string[] Validate<T>(T type) where T : HL7Type
        {
            if (type is HL7CweType tCast)
                return Validate<HL7CweType>(tCast, Rules);
            return Validate<T>(type, null);
        }
    }
}

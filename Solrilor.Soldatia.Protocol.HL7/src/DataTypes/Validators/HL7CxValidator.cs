/*
 * Requires a CX to name at least one issuer: assigning authority, jurisdiction or
 * agency/department.
 */
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using System;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators
{
    public class HL7CxValidator : HL7TypeValidator, IValidator
    {
        protected static readonly Func<HL7CxType, String>[] Rules = new Func<HL7CxType, string>[]
        {
            x =>
            {
                // Fails only when all three are empty, e.g. an authority alone passes, and the one
                // message names all three components.
                return ((x.AssigningAuthority.HasValue == false) && (x.AssigningJurisdiction.HasValue == false) && (x.AssigningAgencyOrDepartment.HasValue == false)) ? $"{x.AssigningAuthority.GetIdentifier(x.Name)}, {x.AssigningJurisdiction.GetIdentifier(x.Name)} or {x.AssigningAgencyOrDepartment.GetIdentifier(x.Name)} have to be populated." : "";
            }
        };

        public string[] Validate<T>(T type) where T : HL7Type
        {
            if (type is HL7CxType tCast)
                return Validate<HL7CxType>(tCast, Rules);
            // A type other than CX returns an empty array directly instead of going to the base
            // overload.
            return Array.Empty<string>();
        }
    }
}

/*
 * Enforces that an HD's universal ID and universal ID type are valued together, using two
 * overlapping rules.
 */
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using System;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators
{
    public class HL7HdValidator : HL7TypeValidator, IValidator
    {
        protected static readonly Func<HL7HdType, String>[] Rules = new Func<HL7HdType, string>[]
        {
            x =>
            {
                // Fires when the universal ID type is set but the universal ID is not.
                return (x.UniversalIdType.HasValue == true && x.UniversalId.HasValue == false) ? "If the third component is present, then the second must also be present (although in " +
                    "this case the first is optional)" : "";
            },
            x =>
            {
                // The XOR also covers the first rule's case, so a type without an ID gives both
                // messages, while an ID without a type gives only this one.
                return (x.UniversalId.HasValue ^ x.UniversalIdType.HasValue) ? "The second and third components must either both be valued (both non-null), or both be not valued (both null)" : "";
            }
        };

        public string[] Validate<T>(T type) where T : HL7Type
        {
            if (type is HL7HdType tCast)
                return Validate<HL7HdType>(tCast, Rules);
            return Validate<T>(type, null);
        }
    }
}

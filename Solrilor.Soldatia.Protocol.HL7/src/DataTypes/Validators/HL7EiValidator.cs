/*
 * Makes an EI's universal ID and its type appear together.
 */
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using System;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators
{
    public class HL7EiValidator : HL7TypeValidator, IValidator
    {
        protected static readonly Func<HL7EiType, String>[] Rules = new Func<HL7EiType, string>[]
        {
            x =>
            {
                // The XOR fires when exactly one of the two is set; both set or both empty passes.
                return (x.UniversalId.HasValue ^ x.UniversalIdType.HasValue) ? $"{x.UniversalId.GetIdentifier(x.Name)} and {x.UniversalIdType.GetIdentifier(x.Name)} have to exists together." : "";
            }
        };

        public string[] Validate<T>(T type) where T : HL7Type
        {
            if (type is HL7EiType tCast)
                return Validate<HL7EiType>(tCast, Rules);
            return Validate<T>(type, null);
        }
    }
}

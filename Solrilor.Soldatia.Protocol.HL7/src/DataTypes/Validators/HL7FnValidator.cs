/*
 * Requires the surname component of an FN value.
 */
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using System;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators
{
    public class HL7FnValidator : HL7TypeValidator, IValidator
    {
        protected static readonly Func<HL7FnType, String>[] Rules = new Func<HL7FnType, string>[]
        {
            x =>
            {
                // Unlike most rules here, the message carries no GetIdentifier prefix, only fixed
                // text.
                return (x.Surname.HasValue == false) ? "Surname is required" : "";
            }
        };

        public string[] Validate<T>(T type) where T : HL7Type
        {
            if (type is HL7FnType tCast)
                return Validate<HL7FnType>(tCast, Rules);
            return Validate<T>(type, null);
        }
    }
}

/*
 * Fallback validator with no type-specific rules: it passes any HL7Type to the base overload with
 * an empty rule array.
 */
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using System;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators
{
    public class HL7DefaultValidator : HL7TypeValidator, IValidator
    {
        public string[] Validate<T>(T type) where T : HL7Type
        {
            return Validate<HL7Type>(type, new Func<HL7Type, string>[] { });
        }
    }
}

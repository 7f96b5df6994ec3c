/*
 * Checks that a GTS timing value, when present, is not empty.
 */
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using System;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators
{
    public class HL7GtsValidator : HL7TypeValidator, IValidator
    {
        private static readonly Func<HL7GtsType, String>[] _rules = new Func<HL7GtsType, string>[]
        {
            x =>
            {
                // Passes when the type has no value or Timing.Value is null, so the length test
                // applies only to a non-null timing value.
                if (x.HasValue == false || x.Timing.Value == null || x.Timing.Value.Length >= 1)
                {
                    return "";
                }
                return "Value length must be 1 or higher";
            }
        };

        public string[] Validate<T>(T type) where T : HL7Type
        {
            if (type is HL7GtsType tCast)
                return Validate<HL7GtsType>(tCast, _rules);
            return Validate<T>(type, null);
        }
    }
}

using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using System;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators
{
    public class HL7CpValidator : HL7TypeValidator, IValidator
    {
        protected static readonly Func<HL7CpType, String>[] Rules = new Func<HL7CpType, string>[]
        {
            x =>
            {
                // Fires when either FromValue or ToValue is present while RangeUnits is
                // empty.
                return (((x.FromValue.HasValue == true) || (x.ToValue.HasValue)) && (x.RangeUnits.HasValue == false)) ? "RangeUnits component is required if FromValue and/or ToValue are present" : "";
            }
        };

        /// <summary>
        /// Any type other than CP is validated with no rules.
        /// </summary>
        public string[] Validate<T>(T type) where T : HL7Type
        {
            if (type is HL7CpType tCast)
                return Validate<HL7CpType>(tCast, Rules);
            return Validate<T>(type, null);
        }
    }
}

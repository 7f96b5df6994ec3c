/*
 * Range-checks the month and day of a DT value with a single rule.
 */
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using System;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators
{
    public class HL7DtValidator : HL7TypeValidator, IValidator
    {

        private static readonly Func<HL7DtType, String>[] _rules = new Func<HL7DtType, string>[]
        {
            x =>
            {
                // Month must be null or 1–12, and day must be null or 1–31 with a month present.
                // For example, month 13 fails, day 5 with no month fails, and a null Value passes
                // both tests.
                if ((x.Value?.Month == null || (x.Value.Month <= 12 && x.Value.Month > 0)) && (x.Value?.Day == null || (x.Value.Month != null && x.Value.Day <= 31 && x.Value.Day > 0)))
                {
                    return "";
                }
                return "DT is not valid";
            }
        };

        public string[] Validate<T>(T type) where T : HL7Type
        {
            if (type is HL7DtType tCast)
                return Validate<HL7DtType>(tCast, _rules);
            return Validate<T>(type, null);
        }
    }
}

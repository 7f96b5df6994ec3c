/*
 * Range-checks a DTM's date and time parts with one rule, where each part may be null. A non-DTM
 * type goes to the base overload with null rules.
 */
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using System;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators
{
    public class HL7DtmValidator : HL7TypeValidator, IValidator
    {
        protected static readonly Func<HL7DtmType, String>[] Rules = new Func<HL7DtmType, string>[]
        {
            x =>
            {
                // Month must be 1–12 if given, day 1–31 and only alongside a month, hour 0–23
                // and only alongside a day, minutes 0–59, and seconds 0–59 only
                // alongside minutes.
                if ( (x.Value?.Date?.Month == null || (x.Value.Date.Month <= 12 && x.Value.Date.Month > 0))
                && (x.Value?.Date?.Day == null || (x.Value.Date.Month != null && x.Value.Date.Day <= 31 && x.Value.Date.Day > 0))
                && (x.Value?.Time?.Hour == null || (x.Value.Date?.Day != null && x.Value.Time.Hour <= 23 && x.Value.Time.Hour >= 0)) 
                && (x.Value?.Time?.Minutes == null || (x.Value.Time.Minutes <= 59 && x.Value.Time.Minutes >= 0))
                && (x.Value?.Time?.Seconds == null || (x.Value.Time.Minutes != null && x.Value.Time.Seconds <= 59 && x.Value.Time.Seconds >= 0)))
                    return "";

                // Reached when any test fails. For example, Hour 10 with Date null fails because
                // an hour needs a day, while a null Value passes every test.
                return "DTM is not valid";
            }
        };

        public string[] Validate<T>(T type) where T : HL7Type
        {
            if (type is HL7DtmType tCast)
                return Validate<HL7DtmType>(tCast, Rules);
            return Validate<T>(type, null);
        }
    }
}

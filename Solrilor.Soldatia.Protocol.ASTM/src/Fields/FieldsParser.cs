/*
 * Extension methods that turn raw ASTM field text into the typed model values. Each one returns
 * null for an empty field, or for text that does not match its format, instead of throwing.
 * Component fields are split on '^' and trimmed, and the parts are mapped by position onto the
 * model's properties.
 */
using Solrilor.Soldatia.Protocol.ASTM.Commands.Models;

using NodaTime;

using System.Globalization;

namespace Solrilor.Soldatia.Protocol.ASTM.Fields
{
    internal static class FieldsParser
    {
        public static ZonedDateTime? GetZonedDateTime(this string? field, DateTimeZone dateTimeZone)
        {
            if (string.IsNullOrEmpty(field))
                return null;

            // Only exactly fourteen digits in year, month, day, hour, minute, second order will
            // parse; text with fractions, an offset or fewer digits yields null. The parsed clock
            // time is then placed in the given zone, not in the machine's zone.
            if (DateTime.TryParseExact(field, "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out DateTime result))
            {
                // InZoneLeniently maps a local time that is repeated by a daylight-saving change
                // to its earlier instant, and shifts a skipped local time forward by the gap.
                return LocalDateTime.FromDateTime(result).InZoneLeniently(dateTimeZone);
            }

            return null;
        }

        public static LocalDate? GetLocalDate(this string? field)
        {
            if (string.IsNullOrEmpty(field))
                return null;

            // Same approach as above for eight-digit dates; any time part makes the parse fail and
            // return null.
            if (DateTime.TryParseExact(field, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out DateTime result))
            {
                return LocalDate.FromDateTime(result);
            }

            return null;
        }

        public static int? GetInt(this string? field)
        {
            // No empty check is needed here, because int.TryParse returns false for null or empty
            // text, which gives null.
            if (int.TryParse(field, out int result))
            {
                return result;
            }

            return null;
        }

        public static AstmSenderName? GetSenderName(this string? field)
        {
            if (string.IsNullOrEmpty(field))
                return null;

            var parts = GetComponents(field);
            // ElementAtOrDefault gives null for any position past the last component, so a field
            // with fewer than seven parts still builds an object, with the trailing properties
            // left null.
            return new()
            {
                InstrumentName = parts.ElementAtOrDefault(0),
                SoftwareVersion = parts.ElementAtOrDefault(1),
                Field3 = parts.ElementAtOrDefault(2),
                Field4 = parts.ElementAtOrDefault(3),
                Field5 = parts.ElementAtOrDefault(4),
                UserInstrumentNumber = parts.ElementAtOrDefault(5),
                PSCode = parts.ElementAtOrDefault(6),
            };
        }

        public static AstmAnalysisParameterID? GetAstmAnalysisParameterID(this string? field)
        {
            if (string.IsNullOrEmpty(field))
                return null;

            var parts = GetComponents(field);
            return new()
            {
                Field1 = parts.ElementAtOrDefault(0),
                Field2 = parts.ElementAtOrDefault(1),
                Field3 = parts.ElementAtOrDefault(2),
                Field4 = parts.ElementAtOrDefault(3),
                ParameterName = parts.ElementAtOrDefault(4),
                DilutionRatio = parts.ElementAtOrDefault(5),
            };
        }


        public static AstmInstrumentSpecimenID? GetAstmInstrumentSpecimenID(this string? field)
        {
            if (string.IsNullOrEmpty(field))
                return null;

            var parts = GetComponents(field);
            return new()
            {
                Field1 = parts.ElementAtOrDefault(0),
                Field2 = parts.ElementAtOrDefault(1),
                SampleID = parts.ElementAtOrDefault(2),
                SampleIDAttributes = parts.ElementAtOrDefault(3),
            };
        }


        /// <summary>
        /// Example: " A ^ B^^" gives ["A", "B", "", ""]. Empty components stay empty strings, and a
        /// field without carets gives a one-element array.
        /// </summary>
        private static string[] GetComponents(string field)
            => field
                .Split('^')
                .Select(x => x.Trim())
                .ToArray();
    }
}

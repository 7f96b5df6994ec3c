/*
 * Code table for date/time selection qualifiers; Parse turns input into one of the four codes
 * below or an empty value.
 */
namespace Solrilor.Soldatia.Protocol.HL7.Tables
{
    public class DateTimeSelectionQualifier : HL7DataTable
    {
        private DateTimeSelectionQualifier(string value) : base(value) { }

        public static DateTimeSelectionQualifier Parse(string value) =>
            new(GetParsedValue<DateTimeSelectionQualifier>(value));

        /// <summary>
        /// The field name differs from its code: Parse matches codes, so "1ST" parses and "FIRST"
        /// gives an empty value.
        /// </summary>
        public static readonly DateTimeSelectionQualifier FIRST = new("1ST");
        public static readonly DateTimeSelectionQualifier ALL =
            new("ALL");
        public static readonly DateTimeSelectionQualifier LST = new("LST");
        public static readonly DateTimeSelectionQualifier REV = new("REV");
    }
}

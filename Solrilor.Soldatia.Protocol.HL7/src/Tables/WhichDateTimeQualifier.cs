/*
 * Code table with six codes, the five-letter SCHED among them; Parse needs an exact,
 * case-sensitive match, so "sched" or "SCH" gives an empty value.
 */
namespace Solrilor.Soldatia.Protocol.HL7.Tables
{
    public class WhichDateTimeQualifier : HL7DataTable
    {
        private WhichDateTimeQualifier(string value) : base(value) { }

        public static WhichDateTimeQualifier Parse(string value) =>
            new(GetParsedValue<WhichDateTimeQualifier>(value));

        public static readonly WhichDateTimeQualifier ANY = new("ANY");
        public static readonly WhichDateTimeQualifier COL = new("COL");
        public static readonly WhichDateTimeQualifier ORD = new("ORD");
        public static readonly WhichDateTimeQualifier RCT = new("RCT");
        public static readonly WhichDateTimeQualifier REP = new("REP");
        public static readonly WhichDateTimeQualifier SCHED = new("SCHED");
    }
}

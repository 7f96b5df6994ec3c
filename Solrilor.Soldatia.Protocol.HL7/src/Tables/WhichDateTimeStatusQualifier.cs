/*
 * Code table with six codes; REP and ANY also appear in WhichDateTimeQualifier, but Parse here
 * scans only this class's fields, so each table keeps its own values.
 */
namespace Solrilor.Soldatia.Protocol.HL7.Tables
{
    public class WhichDateTimeStatusQualifier : HL7DataTable
    {
        private WhichDateTimeStatusQualifier(string value) : base(value) { }

        public static WhichDateTimeStatusQualifier Parse(string value) =>
            new(GetParsedValue<WhichDateTimeStatusQualifier>(value));

        public static readonly WhichDateTimeStatusQualifier ANY = new("ANY");
        public static readonly WhichDateTimeStatusQualifier CFN = new("CFN");
        public static readonly WhichDateTimeStatusQualifier COR = new("COR");
        public static readonly WhichDateTimeStatusQualifier FIN = new("FIN");
        public static readonly WhichDateTimeStatusQualifier PRE = new("PRE");
        public static readonly WhichDateTimeStatusQualifier REP = new("REP");
    }
}

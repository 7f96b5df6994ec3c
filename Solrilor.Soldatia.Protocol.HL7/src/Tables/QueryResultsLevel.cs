/*
 * Code table with codes O, R, S and T; Parse returns a new object holding the matching code, or an
 * empty value when none matches.
 */
namespace Solrilor.Soldatia.Protocol.HL7.Tables
{
    public class QueryResultsLevel : HL7DataTable
    {
        private QueryResultsLevel(string value) : base(value) { }

        public static QueryResultsLevel Parse(string value) =>
            new(GetParsedValue<QueryResultsLevel>(value));

        public static readonly QueryResultsLevel O = new("O");
        public static readonly QueryResultsLevel R = new("R");
        public static readonly QueryResultsLevel S = new("S");
        public static readonly QueryResultsLevel T = new("T");
    }
}

/*
 * Code table with codes D, R and T; Parse gives the matching code, or an empty value for anything
 * else, including lowercase input.
 */
namespace Solrilor.Soldatia.Protocol.HL7.Tables
{
    public class QueryResponseFormatCode : HL7DataTable
    {
        private QueryResponseFormatCode(string value) : base(value) { }

        public static QueryResponseFormatCode Parse(string value) =>
            new(GetParsedValue<QueryResponseFormatCode>(value));

        public static readonly QueryResponseFormatCode D = new("D");
        public static readonly QueryResponseFormatCode R = new("R");
        public static readonly QueryResponseFormatCode T = new("T");
    }
}

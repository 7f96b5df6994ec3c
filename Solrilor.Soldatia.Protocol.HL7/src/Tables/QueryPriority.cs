/*
 * Code table with codes D and I; the constructor is internal, so code in this assembly can create
 * other values.
 */
namespace Solrilor.Soldatia.Protocol.HL7.Tables
{
    public class QueryPriority : HL7DataTable
    {
        internal QueryPriority(string value) : base(value)
        { }

        public static QueryPriority Parse(string value) =>
            new(GetParsedValue<QueryPriority>(value));

        public static readonly QueryPriority D = new("D");
        public static readonly QueryPriority I = new("I");
    }
}

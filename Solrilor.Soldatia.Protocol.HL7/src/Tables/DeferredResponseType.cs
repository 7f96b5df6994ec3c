/*
 * Code table with codes B and L; Parse of any other string, such as "X", gives an empty value.
 */
namespace Solrilor.Soldatia.Protocol.HL7.Tables
{
    public class DeferredResponseType : HL7DataTable
    {
        private DeferredResponseType(string value) : base(value) { }

        public static DeferredResponseType Parse(string value) =>
            new(GetParsedValue<DeferredResponseType>(value));

        public static readonly DeferredResponseType B = new("B");
        public static readonly DeferredResponseType L = new("L");
    }
}

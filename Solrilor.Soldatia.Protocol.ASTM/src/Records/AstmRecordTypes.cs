/*
 * Record type letters for the five ASTM record kinds; termination uses 'L', not 'T'.
 */
namespace Solrilor.Soldatia.Protocol.ASTM.Records
{
    internal static class AstmRecordTypes
    {
        public const char HEADER = 'H';
        public const char ORDER = 'O';
        public const char PATIENT = 'P';
        public const char RESULT = 'R';
        public const char TERMINATION = 'L';
    }
}

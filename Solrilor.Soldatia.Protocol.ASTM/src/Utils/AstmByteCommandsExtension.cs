/*
 * Classifies incoming messages. IsCommand compares only the first raw byte with a control byte.
 * IsRecord parses the whole frame through AstmRecord.CreateRecord.
 */
using Solrilor.Soldatia.Core.ProtocolManagement;
using Solrilor.Soldatia.Protocol.ASTM.Records;
using System.Text;

namespace Solrilor.Soldatia.Protocol.ASTM.Utils
{
    internal static class AstmByteCommandsExtension
    {
        public static bool IsCommand(this ProtocolMessage? message, byte command) =>
            message is not null && !message.RawInput.IsEmpty && message.RawInput.Span[0] == command;

        public static bool IsRecord<T>(this ProtocolMessage? message, Encoding encoding, out T? record) where T : AstmRecord
        {
            record = null;
            if (message is null || message.RawInput.IsEmpty)
                return false;

            // A record of another type, or input that fails to parse, returns false and leaves the
            // record null.
            if (AstmRecord.CreateRecord(message.RawInput.Span, encoding) is T r)
            {
                record = r;
                return true;
            }


            return false;
        }
    }
}

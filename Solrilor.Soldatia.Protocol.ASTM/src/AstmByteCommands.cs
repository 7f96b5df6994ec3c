/*
 * Single-byte control codes of the ASTM E1381 link layer that frame and acknowledge transfers.
 * They are visible only inside this protocol assembly.
 */
namespace Solrilor.Soldatia.Protocol.ASTM
{
    /// <summary>
    /// ASTM E1381 link-layer control bytes.
    /// </summary>
    internal static class AstmByteCommands
    {
        public const byte STX = 0x02;
        public const byte EOT = 0x04;
        public const byte ENQ = 0x05;
        public const byte ACK = 0x06;
        public const byte LF = 0x0A;
        public const byte CR = 0x0D;
        public const byte NAK = 0x15;
    }
}

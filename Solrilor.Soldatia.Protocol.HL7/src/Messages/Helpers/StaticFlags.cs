using Solrilor.Soldatia.Protocol.HL7.Constants;

namespace Solrilor.Soldatia.Protocol.HL7.Messages.Helpers;

/// <summary>
/// The MLLP block markers under the names the order messages use; the values are those of <see cref="Delimiters"/>.
/// </summary>
internal static class StaticFlags
{
    internal static class Frame
    {
        internal const char MessageStartBlock = Delimiters.STX;
        internal const char MessageEndBlock = Delimiters.ETX;
    }
}

/*
 * Formats raw bytes for debug logs, showing the listed control bytes by name and all others as
 * decimal numbers, separated by spaces.
 */
namespace Solrilor.Soldatia.Core.Logging;

internal static class LogHelper
{
    /// <summary>
    /// Logs the bytes at Debug, control bytes by name, when Debug is enabled.
    /// </summary>
    internal static void LogRawData(this ILogger logger, string template, in ReadOnlySpan<byte> data)
    {
        // Returning early skips building the name array when Debug output is off.
        if (!logger.DebugEnabled())
        {
            return;
        }

        var names = new string[data.Length];
        for (var i = 0; i < data.Length; i++)
        {
            names[i] = GetCharacterName(data[i]);
        }

        logger.Debug(template, string.Join(" ", names));
    }

    private static string GetCharacterName(in byte b)
    {
        // Bytes not listed fall through to ToString, so 0x41 is written as "65".
        return b switch
        {
            0x00 => "NUL",
            0x01 => "SOH",
            0x02 => "STX",
            0x03 => "ETX",
            0x04 => "EOT",
            0x05 => "ENQ",
            0x06 => "ACK",
            0x09 => "TAB",
            0x0A => "LF",
            0x0B => "VT",
            0x0D => "CR",
            0x15 => "NAK",
            0x17 => "ETB",
            0x1C => "FS",
            _ => b.ToString(),
        };
    }
}

namespace Solrilor.Soldatia.Protocol.HL7.Constants;

internal static class Delimiters
{
    /// <summary>
    /// These are the conventional encoding characters.
    /// </summary>
    public const char FieldDelimiter = '|';
    public const char ComponentDelimiter = '^';
    public const char SubComponentDelimiter = '&';
    public const char RepetitionDelimiter = '~';
    public const char EscapeDelimiter = '\\';

    /// <summary>
    /// MLLP frame: start block (VT), end block (FS) and the carriage return that closes the frame and each segment.
    /// </summary>
    public const char STX = '\u000B';
    public const char ETX = '\u001C';
    public const char CR = '\r';
}

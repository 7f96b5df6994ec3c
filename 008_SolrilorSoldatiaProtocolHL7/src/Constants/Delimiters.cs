namespace Solrilor.Soldatia.Protocol.HL7.Constants;

internal static class Delimiters
{
    /// <summary>
    /// These are the conventional encoding characters. The escape constant shares its character
    /// with the subcomponent constant.
    /// </summary>
    public const char FieldDelimiter = '|';
    public const char ComponentDelimiter = '^';
    public const char SubComponentDelimiter = '&';
    public const char RepetitionDelimiter = '~';
    public const char EscapeDelimiter = '&';
}

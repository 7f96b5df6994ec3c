/*
 * Splits a field on the '\' repeat delimiter and runs the parser on each repeat; an empty field
 * yields an empty array.
 */
namespace Solrilor.Soldatia.Protocol.ASTM.Fields
{
    internal static class FieldsRepeater
    {
        public static T[] RepeatField<T>(Func<string, T> parser, string? field)
        {
            if (string.IsNullOrEmpty(field))
                return Array.Empty<T>();

            return field
                .Split('\\')
                .Select(x => parser.Invoke(x))
                .ToArray();
        }
    }
}

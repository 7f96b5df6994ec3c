/*
 * Helpers that turn frame bytes into UTF-8 strings and split them into fields.
 */
using System.Buffers;

namespace Solrilor.Soldatia.Core.ProtocolManagement.Frame;

/// <summary>
/// Frame operations methods.
/// Use for read from frame and remove unnecessary data
/// </summary>
public static class FrameParsing
{
    public static string GetStringFromBytes(in ReadOnlySpan<byte> data)
    {
        return System.Text.Encoding.UTF8.GetString(data);
    }

    /// <summary>
    /// Fills results in order; once the last slot is reached, the rest of the data, delimiters
    /// included, goes there, so "a,b,c" into two slots gives "a" and "b,c". Unused trailing slots
    /// keep their old values.
    /// </summary>
    public static void GetDelimitedValues(this in ReadOnlySpan<byte> data, byte delimiter, string[] results)
    {
        var dataStartIndex = 0;
        var resultIndex = 0;

        for (var i = 0; i < data.Length; i++)
        {
            if (data[i] == delimiter)
            {
                var target = data.Slice(dataStartIndex, i - dataStartIndex);
                if (resultIndex == results.Length - 1)
                {
                    break;
                }

                results[resultIndex] = GetStringFromBytes(target);
                dataStartIndex = i + 1;
                resultIndex++;
            }
        }

        results[resultIndex] =
            GetStringFromBytes(data.Slice(dataStartIndex, data.Length - dataStartIndex));
    }
}

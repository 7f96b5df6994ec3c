/*
 * Shortens a string to at most maxLength characters; for example, "abcdef" with 3 gives "abc".
 * Null, empty text or a non-positive maxLength returns the input unchanged.
 */
using System;

namespace ELRETRA.DeviceConnector.Core.Utils;

internal static class TruncateStringExtension
{
    internal static string? Truncate(this string? value, int maxLength)
    {
        if(string.IsNullOrEmpty(value) || maxLength <= 0) return value;
        return value.Substring(0, Math.Min(value.Length, maxLength));
    }
}

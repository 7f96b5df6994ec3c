/*
 * Parses a string into enum T case-insensitively, returning default(T) for null, empty or
 * unparseable text.
 */
using System;

namespace ELRETRA.DeviceConnector.Core.Utils;

internal static class EnumExtensions
{
    public static T ToEnum<T>(this string value) where T : struct
    {
        if (string.IsNullOrEmpty(value))
            return default;

        // Enum.TryParse also accepts numeric text such as "3", even when no member has that value.
        return !Enum.TryParse(value, true, out T result)
            ? default
            : result;
    }
}

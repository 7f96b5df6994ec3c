/*
 * Resolves an enum value from the text in its EnumMember attribute, matching ordinally and
 * ignoring case. Each hit is cached in a static thread-safe dictionary keyed by enum type and the
 * input exactly as passed. Misses are not cached, so each one throws ArgumentException again.
 */
using System.Collections.Concurrent;
using System.Reflection;
using System.Runtime.Serialization;

namespace ELRETRA.DeviceCore.Common;

public static class EnumMemberParser
{
    private static readonly ConcurrentDictionary<(Type enumType, string enumMember), object> _cache = [];

    public static T GetEnumByMember<T>(string enumMember)
        where T : Enum
    {
        var type = typeof(T);
        // Keys keep the caller's casing, so "inr" and "INR" become separate cache entries for the
        // same value.
        if (_cache.TryGetValue((type, enumMember), out var value))
        {
            return (T)value;
        }
        var fields = type.GetFields();
        foreach (var field in fields)
        {
            var attribute = Attribute.GetCustomAttribute(field, typeof(EnumMemberAttribute)) as EnumMemberAttribute;
            if (attribute != null && string.Equals(attribute.Value, enumMember, StringComparison.OrdinalIgnoreCase))
            {
                var foundValue = (T)field.GetRawConstantValue()!;
                _cache.TryAdd((type, enumMember), foundValue);
                return foundValue;
            }
        }
        throw new ArgumentException("Cannot find enum member", nameof(enumMember));
    }
}

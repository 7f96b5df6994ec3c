/*
 * Returns an enum value's LinqToDB MapValue text through reflection, caching each result per enum
 * type and value in a static thread-safe dictionary.
 */
using System.Collections.Concurrent;
using System.Reflection;
using LinqToDB.Mapping;

namespace ELRETRA.DeviceCore.Common;

public static class MapValueEnumExtension
{
    private static readonly ConcurrentDictionary<(Type, Enum), string> _cache = [];

    public static string GetMapValue<T>(this T value)
        where T : Enum
    {
        var type = typeof(T);
        var key = (type, value);
        if (_cache.TryGetValue(key, out var cachedMapValue))
        {
            return cachedMapValue;
        }

        var mapValueAttribute = type.GetMember(value.ToString())[0].GetCustomAttribute<MapValueAttribute>();
        // A member with no MapValue attribute, or with a null Value, yields string.Empty, and that
        // result is cached like any other.
        var mapValue = string.Empty;
        if (mapValueAttribute?.Value != null)
        {
            mapValue = (string)mapValueAttribute.Value;
        }

        _cache.TryAdd(key, mapValue);
        return mapValue;
    }
}

/*
 * Looks up string settings by key and falls back to a caller default; the compare helper checks
 * the result against an expected value with ordinal, case-sensitive equality. ConfigValues must be
 * set before either lookup.
 */
using System.Collections.Generic;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData;

public class PoctConfig
{
    public Dictionary<string,string> ConfigValues { get; init; }

    public bool GetValueOrDefaultAndCompare(string valueSearched, string key, string defaultValue)
    {
        return string.Equals(GetValueOrDefault(key, defaultValue), valueSearched);
    }
    public string GetValueOrDefault(string key, string defaultValue)
    {
        if (ConfigValues.TryGetValue(key, out var val))
        {
            return val;
        }

        return defaultValue;
    }
}

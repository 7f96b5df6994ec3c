/*
 * Maps device ids to tzdb zone names and resolves them to DateTimeZone values, falling back to the
 * system default zone. UpdateZones replaces the whole map at once, and GetZoneOrDefault reads it.
 */
using System.Collections.Generic;
using System.Linq;
using NodaTime;

namespace ELRETRA.DeviceConnector.Core;

public class TimezoneSource
{
    /// <summary>
    /// Not readonly because UpdateZones swaps in a new dictionary. Readers take no lock and see
    /// either the old map or the new one.
    /// </summary>
    private Dictionary<int, string> _timezones;
    private readonly DateTimeZone _defaultZone;
    private readonly object _lockObj = new ();

    public TimezoneSource()
    {
        // The system default zone is captured once, at construction.
        _defaultZone = DateTimeZoneProviders.Tzdb.GetSystemDefault();
        _timezones = new Dictionary<int, string>();
    }
    
    /// <summary>
    /// Falls back to the default zone both when the id is absent and when the stored name is
    /// unknown to tzdb.
    /// </summary>
    public DateTimeZone GetZoneOrDefault(int deviceId)
    {
        if (_timezones.TryGetValue(deviceId, out var timezone))
        {
            var zone = DateTimeZoneProviders.Tzdb.GetZoneOrNull(timezone);
            if(!(zone is null))
                return zone;
        }
        
        return _defaultZone;
    }
    
    /// <summary>
    /// A null or empty input keeps the previous map. Keys that do not parse as int are dropped:
    /// {"12":"UTC","abc":"UTC"} becomes {12:"UTC"}. Two keys that parse to the same int, such as
    /// "12" and "012", make ToDictionary throw, and the old map stays.
    /// </summary>
    public void UpdateZones(Dictionary<string, string> timezones)
    {
        if(timezones is null || timezones.Count == 0)
            return;

        lock (_lockObj)
        {
            _timezones = timezones
                .Select(z =>
                {
                    int? id = int.TryParse(z.Key, out var intId) ? intId : null;
                    return new
                    {
                        z.Value,
                        Key = id
                    };
                })
                .Where(z => z.Key != null)
                .ToDictionary(c => c.Key ?? default, c => c.Value);
        }
    }
}

/*
 * Base of all transport configurations. Deserialize reads JSON into the requested subtype using
 * the default Newtonsoft.Json settings.
 */
using Newtonsoft.Json;

namespace ELRETRA.DeviceCore.Transport.Configuration;

public abstract class TransportConfiguration
{
    public static T Deserialize<T>(string json) where T : TransportConfiguration
        => JsonConvert.DeserializeObject<T>(json);
}

/*
 * Carries a device's configuration key-value pairs and whether any exist to send.
 */
namespace Solrilor.Soldatia.Protocol.LIS2_A2.Commands.Models;

public class DeviceConfiguration {
    public Dictionary<string, string> Configs { get; }
    public bool NeedUpdate { get; }

    public DeviceConfiguration(Dictionary<string, string> configs) {
        Configs = configs;
        // An empty dictionary gives NeedUpdate false.
        NeedUpdate = configs.Count > 0;
    }
}

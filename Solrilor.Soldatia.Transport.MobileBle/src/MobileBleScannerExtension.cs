/*
 * Helpers that turn a connection configuration into a scan filter on its service UUIDs and compare
 * two such filters.
 */
using System.Linq;
using Solrilor.Soldatia.Transport.Ble.Models;

namespace Solrilor.Soldatia.Transport.MobileBle;

using Shiny.BluetoothLE;

internal static class MobileBleScannerExtension
{
    public static bool ScrambledEquals(this ScanConfig config, ScanConfig second)
    {
        if (config?.ServiceUuids == null || second?.ServiceUuids == null)
            return false;
        // Compares the lists as sets of the same length: ["A","B"] matches ["B","A"], but
        // ["A","A"] against ["A","B"] gives an intersection of one, not two, so it fails.
        if (config.ServiceUuids.Length != second.ServiceUuids.Length) return false;
        var intersection = config.ServiceUuids.Intersect(second.ServiceUuids);
        return intersection.Count() == config.ServiceUuids.Length;
    }
    
    public static ScanConfig ToScanConfig(this BleConnectionConfiguration connectionConfiguration)
    {
        return new ScanConfig
        {
            ServiceUuids = connectionConfiguration.Services.Keys.Select(s => s.ToString()).ToArray()
        };
    }
}

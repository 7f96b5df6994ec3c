/*
 * Builds a MobileBleConnection for one device id after making sure a scan filtered on the
 * configuration's service UUIDs is running, and exposes the connection under that id.
 */
using Solrilor.Soldatia.Core;
using Solrilor.Soldatia.Core.Exceptions;
using Solrilor.Soldatia.Core.TransportManagement;
using Solrilor.Soldatia.Transport.Ble.Models;

namespace Solrilor.Soldatia.Transport.MobileBle;

public class MobileBleScanningParser : ITransportParse
{
    public string UniqueName { get; }
    public ITransport Transport { get; }
    
    public MobileBleScanningParser(BleManagerProxy bleManager, string bleDeviceId, BleConnectionConfiguration bleConfiguration, ILogger logger)
    {
        if (string.IsNullOrEmpty(bleDeviceId))
            ThrowHelper.ThrowArgumentNullException(nameof(bleDeviceId));

        if (bleConfiguration is null)
            ThrowHelper.ThrowArgumentNullException(nameof(bleConfiguration));

        if (logger is null)
            ThrowHelper.ThrowArgumentNullException(nameof(logger));
        if (bleManager is null)
            ThrowHelper.ThrowArgumentNullException(nameof(bleManager));
        // ScanOnConfig blocks until the scan starts and leaves an identical running scan alone, so
        // building several parsers with one configuration does not restart it.
        bleManager.ScanOnConfig(bleConfiguration.ToScanConfig());
        Transport = new MobileBleConnection(bleManager, bleConfiguration, bleDeviceId, logger);
        UniqueName = bleDeviceId;
    }
}

/*
 * Builds a MobileBleConnection for one device id without scanning and exposes it with the id as
 * its unique name; the connection stays unopened until its Open is called.
 */
using Solrilor.Soldatia.Core;
using Solrilor.Soldatia.Core.Exceptions;
using Solrilor.Soldatia.Core.TransportManagement;
using Solrilor.Soldatia.Transport.Ble.Models;

namespace Solrilor.Soldatia.Transport.MobileBle;

public class MobileBlePairedParser : ITransportParse
{
    public string UniqueName { get; }
    public ITransport Transport { get; }
    
    public MobileBlePairedParser(BleManagerProxy bleManager,string bleDeviceId, BleConnectionConfiguration bleConfiguration, ILogger logger)
    {
        // An empty id is rejected too, with the same null-argument exception.
        if (string.IsNullOrEmpty(bleDeviceId))
            ThrowHelper.ThrowArgumentNullException(nameof(bleDeviceId));

        if (bleConfiguration is null)
            ThrowHelper.ThrowArgumentNullException(nameof(bleConfiguration));

        if (logger is null)
            ThrowHelper.ThrowArgumentNullException(nameof(logger));
        if (bleManager is null)
            ThrowHelper.ThrowArgumentNullException(nameof(bleManager));
        // The device itself is only looked up when Open runs.
        Transport = new MobileBleConnection(bleManager, bleConfiguration, bleDeviceId, logger);
        UniqueName = bleDeviceId;
    }
}

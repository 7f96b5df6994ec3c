/*
 * Starts a scan filtered on the configured service UUIDs and lists one unopened
 * MobileBleConnection for each peripheral the scanner has found so far.
 */
using Solrilor.Soldatia.Core;
using Solrilor.Soldatia.Core.Exceptions;
using Solrilor.Soldatia.Core.TransportManagement;
using Solrilor.Soldatia.Transport.Ble.Models;


namespace Solrilor.Soldatia.Transport.MobileBle;

public class MobileBleScanningSearch : ITransportSearch
{
    private readonly ILogger _logger;
    private readonly BleManagerProxy _bleManager;
    private readonly BleConnectionConfiguration _configuration;
    /// <summary>
    /// Computed on every read from the scanner's current snapshot, so the results grow as the scan
    /// runs and each enumeration creates new connection objects keyed by the peripheral's Uuid.
    /// </summary>
    public IEnumerable<ITransport> SearchedList => _bleManager.ScannedPeripherals
        .Select(r=>new MobileBleConnection(_bleManager, _configuration, r.Uuid, _logger) as ITransport);
    
    public MobileBleScanningSearch(BleManagerProxy bleManager, BleConnectionConfiguration connectionConfiguration, ILogger logger)
    {
        if (bleManager is null)
            ThrowHelper.ThrowArgumentNullException(nameof(bleManager));
        
        if (logger is null)
            ThrowHelper.ThrowArgumentNullException(nameof(logger));
        
        if (connectionConfiguration is null)
            ThrowHelper.ThrowArgumentNullException(nameof(connectionConfiguration));
        
        _bleManager = bleManager;
        _configuration = connectionConfiguration;
        _logger = logger;
        // Blocks until the scan has started, or returns at once when an identical scan is already
        // running.
        _bleManager.ScanOnConfig(connectionConfiguration.ToScanConfig());
    }
    
}

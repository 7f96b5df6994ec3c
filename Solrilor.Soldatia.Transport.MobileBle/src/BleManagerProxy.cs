/*
 * Wraps a Shiny Bluetooth LE manager, forwarding most calls unchanged while owning a managed
 * scanner whose results feed ScannedPeripherals. ScanOnConfig restarts that scanner under a lock
 * and remembers the last config, so an identical request is ignored. GetPeripheralAsync polls the
 * manager's known peripherals until the requested id appears.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Shiny;
using Shiny.BluetoothLE;
using Shiny.BluetoothLE.Managed;

namespace Solrilor.Soldatia.Transport.MobileBle;

public class BleManagerProxy : IBleManager
{
    private readonly IBleManager _bleManager;
    private readonly IManagedScan _scanner;

    /// <summary>
    /// Builds a new list from the scanner's current results on every read, so callers get a
    /// snapshot.
    /// </summary>
    public List<IPeripheral> ScannedPeripherals =>
        _scanner.Peripherals.Select(r => r.Peripheral).ToList();

    public AccessState CurrentAccess => _bleManager.CurrentAccess;
    public bool IsScanning => _bleManager.IsScanning;

    private readonly object _changeScanningLock = new();

    private ScanConfig _currentScanConfig = new();

    public BleManagerProxy(IBleManager bleManager)
    {
        _bleManager = bleManager;
        _scanner = bleManager.CreateManagedScanner();
    }

    public void ScanOnConfig(ScanConfig? config = null)
    {
        lock (_changeScanningLock)
        {
            var configToUse = config ?? new ScanConfig();
            // Service UUIDs are compared ignoring order; if either config has no UUID list the
            // check fails and the scan is restarted.
            if (IsScanning && MobileBleScannerExtension.ScrambledEquals(_currentScanConfig, configToUse))
                return;
            if (IsScanning)
                _scanner.Stop();

            // Blocks inside the lock until the managed scan has started; the config is recorded
            // only after that succeeds.
            _scanner.Start(configToUse, null, null, TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(3)).GetAwaiter().GetResult();
            _currentScanConfig = configToUse;
        }
    }

    public IReadOnlyList<IPeripheral> GetPairedPeripherals()
    {
        // Only a BleManager instance offers a paired list; any other manager yields an empty list.
        if (_bleManager is BleManager manager)
            return manager.GetPairedPeripherals();

        return Enumerable.Empty<IPeripheral>().ToList();
    }

    public IObservable<AccessState> RequestAccess() => _bleManager.RequestAccess();

    public IPeripheral? GetKnownPeripheral(string peripheralUuid) =>
        _bleManager.GetKnownPeripheral(peripheralUuid);

    public async Task<IPeripheral?> GetPeripheralAsync(string peripheralUuid, CancellationToken cancellationToken)
    {
        // Tries up to 20 times at 500 ms intervals, giving up after about 10 seconds; a cancelled
        // token ends the wait with an exception from Task.Delay.
        for (var i = 0; i < 20; i++)
        {
            var peripheral = _bleManager.GetKnownPeripheral(peripheralUuid);
            if (peripheral is not null)
                return peripheral;

            await Task.Delay(500, cancellationToken);
        }

        return null;
    }

    public void StopScan() => _bleManager.StopScan();

    public IEnumerable<IPeripheral> GetConnectedPeripherals() => _bleManager.GetConnectedPeripherals();

    public IObservable<ScanResult> Scan(ScanConfig? scanConfig = null) => _bleManager.Scan(scanConfig);
}

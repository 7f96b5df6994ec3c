// Stand-in for Shiny.BluetoothLE 3.x (not served here): a BLE adapter whose peripherals are described by a run or a
// test (PeripheralDescription) instead of radio. Only the members Solrilor.Soldatia.Transport.MobileBle calls.
using System.Reactive.Disposables;
using System.Reactive.Linq;

namespace Shiny.BluetoothLE;

public interface IBleManager
{
    AccessState CurrentAccess { get; }
    bool IsScanning { get; }
    IObservable<AccessState> RequestAccess();
    IPeripheral? GetKnownPeripheral(string peripheralUuid);
    void StopScan();
    IEnumerable<IPeripheral> GetConnectedPeripherals();
    IObservable<ScanResult> Scan(ScanConfig? config = null);
}

/// <summary>
/// No ServiceUuids (null or empty) scans for every advertising peripheral.
/// </summary>
public record ScanConfig
{
    public string[]? ServiceUuids { get; init; }
}

public record ScanResult(IPeripheral Peripheral);

public record ConnectionConfig(bool AutoConnect = true);

public class BleManager : IBleManager
{
    /// <summary>How often an advertising peripheral is heard while scanning.</summary>
    private static readonly TimeSpan AdvertisingInterval = TimeSpan.FromMilliseconds(200);

    private readonly List<Peripheral> _peripherals;
    private readonly List<IObserver<ScanResult>> _scans = new();

    public BleManager(IEnumerable<PeripheralDescription> peripherals)
    {
        _peripherals = peripherals.Select(p => new Peripheral(p)).ToList();
    }

    public AccessState CurrentAccess => AccessState.Available;

    public bool IsScanning
    {
        get { lock (_scans) return _scans.Count > 0; }
    }

    public IObservable<AccessState> RequestAccess() => Observable.Return(CurrentAccess);

    /// <summary>
    /// Paired peripherals and those a scan has heard.
    /// </summary>
    public IPeripheral? GetKnownPeripheral(string peripheralUuid) =>
        _peripherals.FirstOrDefault(p => p.Uuid.Equals(peripheralUuid, StringComparison.OrdinalIgnoreCase) && (p.Paired || p.Seen));

    public IReadOnlyList<IPeripheral> GetPairedPeripherals() => _peripherals.Where(p => p.Paired).ToList();

    public IEnumerable<IPeripheral> GetConnectedPeripherals() => _peripherals.Where(p => p.Connected).ToList();

    /// <summary>
    /// Hears every advertising, unconnected peripheral in range that offers one of the config's services, once per
    /// advertising interval, until the subscription ends or StopScan is called.
    /// </summary>
    public IObservable<ScanResult> Scan(ScanConfig? config = null) => Observable.Create<ScanResult>(observer =>
    {
        var filter = config?.ServiceUuids ?? Array.Empty<string>();
        var ticks = Observable.Interval(AdvertisingInterval).Subscribe(_ =>
        {
            foreach (var peripheral in _peripherals.Where(p => p.IsAdvertising(filter)))
            {
                peripheral.Seen = true;
                observer.OnNext(new ScanResult(peripheral));
            }
        });
        lock (_scans) _scans.Add(observer);

        return Disposable.Create(() =>
        {
            ticks.Dispose();
            lock (_scans) _scans.Remove(observer);
        });
    });

    public void StopScan()
    {
        List<IObserver<ScanResult>> scans;
        lock (_scans) scans = _scans.ToList();
        foreach (var scan in scans)
            scan.OnCompleted();
    }

    /// <summary>
    /// The described peripheral leaves radio range: it stops advertising and its link drops.
    /// </summary>
    public void MoveOutOfRange(string peripheralUuid)
    {
        foreach (var peripheral in _peripherals.Where(p => p.Uuid.Equals(peripheralUuid, StringComparison.OrdinalIgnoreCase)))
            peripheral.LeaveRange();
    }

    /// <summary>
    /// The described peripheral comes back into radio range: it advertises again and can be connected.
    /// </summary>
    public void MoveIntoRange(string peripheralUuid)
    {
        foreach (var peripheral in _peripherals.Where(p => p.Uuid.Equals(peripheralUuid, StringComparison.OrdinalIgnoreCase)))
            peripheral.EnterRange();
    }
}

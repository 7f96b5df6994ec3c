// Stand-in for Shiny.BluetoothLE 3.x managed scanning (not served here): keeps the list of peripherals a scan hears,
// updated once per buffer time, dropping those not heard for the clear time.
using System.Collections;
using System.Collections.Concurrent;
using System.Reactive.Concurrency;
using System.Reactive.Linq;

namespace Shiny.BluetoothLE.Managed
{
    public interface IManagedScan : IDisposable
    {
        INotifyReadOnlyCollection<ManagedScanResult> Peripherals { get; }
        Task Start(ScanConfig? scanConfig = null, Func<ScanResult, bool>? predicate = null, IScheduler? scheduler = null,
            TimeSpan? bufferTime = null, TimeSpan? clearTime = null);
        void Stop();
    }

    public record ManagedScanResult(IPeripheral Peripheral, DateTimeOffset LastSeen);

    internal class ManagedScan : IManagedScan
    {
        private readonly IBleManager _bleManager;
        private readonly ConcurrentDictionary<string, ManagedScanResult> _found = new();
        private IDisposable? _scan;

        public ManagedScan(IBleManager bleManager) => _bleManager = bleManager;

        /// <summary>
        /// Each read of Peripherals returns a new copy that raises no change notifications, unlike
        /// Shiny, where it is one collection updated in place that raises collection-changed events
        /// for bindings.
        /// </summary>
        public INotifyReadOnlyCollection<ManagedScanResult> Peripherals => new Snapshot(_found.Values.ToList());

        public Task Start(ScanConfig? scanConfig = null, Func<ScanResult, bool>? predicate = null, IScheduler? scheduler = null,
            TimeSpan? bufferTime = null, TimeSpan? clearTime = null)
        {
            Stop();
            _found.Clear();
            _scan = _bleManager.Scan(scanConfig)
                .Where(r => predicate?.Invoke(r) ?? true)
                .Buffer(bufferTime ?? TimeSpan.FromSeconds(1), scheduler ?? Scheduler.Default)
                .Subscribe(heard =>
                {
                    var now = DateTimeOffset.UtcNow;
                    foreach (var result in heard)
                        _found[result.Peripheral.Uuid] = new ManagedScanResult(result.Peripheral, now);

                    if (clearTime is { } clear)
                        foreach (var stale in _found.Values.Where(r => now - r.LastSeen > clear))
                            _found.TryRemove(stale.Peripheral.Uuid, out _);
                });
            return Task.CompletedTask;
        }

        public void Stop()
        {
            _scan?.Dispose();
            _scan = null;
        }

        public void Dispose() => Stop();

        private class Snapshot(List<ManagedScanResult> items) : INotifyReadOnlyCollection<ManagedScanResult>
        {
            public int Count => items.Count;
            public IEnumerator<ManagedScanResult> GetEnumerator() => items.GetEnumerator();
            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        }
    }
}

namespace Shiny.BluetoothLE
{
    public static class ManagedExtensions
    {
        public static Managed.IManagedScan CreateManagedScanner(this IBleManager bleManager) => new Managed.ManagedScan(bleManager);
    }
}

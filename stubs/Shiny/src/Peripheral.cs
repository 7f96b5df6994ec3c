// Stand-in for Shiny.BluetoothLE 3.x (not served here): a peripheral that acts out its PeripheralDescription. GATT
// operations take one connection interval; notifications (the described ones once the host has subscribed to all their
// characteristics, and the replies to writes) go out one per connection interval, in order.
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Channels;

namespace Shiny.BluetoothLE;

public interface IPeripheral
{
    string Uuid { get; }
    string? Name { get; }
    void CancelConnection();
}

/// <summary>
/// This stub defines only the Read, Write, Notify and Indicate property bits, while Shiny's enum
/// also names the other GATT property bits, such as write without response.
/// </summary>
[Flags]
public enum CharacteristicProperties
{
    Read = 2,
    Write = 8,
    Notify = 16,
    Indicate = 32
}

public record BleCharacteristicInfo(string ServiceUuid, string Uuid, CharacteristicProperties Properties);

public record BleCharacteristicResult(BleCharacteristicInfo Characteristic, byte[]? Data);

public class Peripheral : IPeripheral
{
    private static readonly TimeSpan ConnectionInterval = TimeSpan.FromMilliseconds(15);

    private readonly object _lock = new();
    private readonly PeripheralDescription _description;
    private readonly List<BleCharacteristicInfo> _characteristics;
    private readonly Dictionary<string, byte[]> _values = new();
    private readonly Dictionary<string, List<IObserver<BleCharacteristicResult>>> _subscribers = new();
    private Channel<(BleCharacteristicInfo Characteristic, byte[] Data)>? _air;
    private CancellationTokenSource? _link;
    private bool _describedNotificationsSent;
    private bool _inRange = true;

    internal Peripheral(PeripheralDescription description)
    {
        _description = description;
        _characteristics = description.Services
            .SelectMany(s => s.Characteristics.Select(c => new BleCharacteristicInfo(s.Uuid, c.Uuid, c.Properties)))
            .ToList();
        foreach (var c in description.Services.SelectMany(s => s.Characteristics))
            _values[Key(c.Uuid)] = PeripheralDescription.Bytes(c.Value);
    }

    public string Uuid => _description.Uuid;
    public string? Name => _description.Name;
    internal bool Paired => _description.Paired;
    internal bool Seen { get; set; }
    internal bool Connected { get; private set; }

    public void CancelConnection()
    {
        List<IObserver<BleCharacteristicResult>> subscribers;
        lock (_lock)
        {
            if (!Connected)
                return;
            Connected = false;
            _link!.Cancel();
            subscribers = _subscribers.Values.SelectMany(s => s).ToList();
            _subscribers.Clear();
        }

        foreach (var subscriber in subscribers)
            subscriber.OnCompleted();
    }

    internal void LeaveRange()
    {
        _inRange = false;
        CancelConnection();
    }

    internal void EnterRange() => _inRange = true;

    internal bool IsAdvertising(string[] serviceFilter) =>
        _inRange && _description.Advertising && !Connected
        && (serviceFilter.Length == 0 || _description.Services.Any(s => serviceFilter.Any(f => Key(f) == Key(s.Uuid))));

    internal async Task Connect(CancellationToken token, TimeSpan? timeout)
    {
        if (!_inRange)
        {
            await Task.Delay(timeout ?? Timeout.InfiniteTimeSpan, token).ConfigureAwait(false);
            throw new TimeoutException($"Peripheral {Name} did not connect");
        }

        await Task.Delay(ConnectionInterval, token).ConfigureAwait(false);
        lock (_lock)
        {
            if (Connected)
                return;
            Connected = true;
            _describedNotificationsSent = false;
            _link = new CancellationTokenSource();
            _air = Channel.CreateUnbounded<(BleCharacteristicInfo, byte[])>();
            _ = Transmit(_air.Reader, _link.Token);
        }
    }

    internal async Task<BleCharacteristicInfo> GetCharacteristic(string serviceUuid, string characteristicUuid, CancellationToken token)
    {
        await Gatt(token).ConfigureAwait(false);
        return _characteristics.FirstOrDefault(c => Key(c.ServiceUuid) == Key(serviceUuid) && Key(c.Uuid) == Key(characteristicUuid))
               ?? throw new InvalidOperationException($"No characteristic {characteristicUuid} in service {serviceUuid}");
    }

    internal async Task<BleCharacteristicResult> Read(BleCharacteristicInfo characteristic, CancellationToken token)
    {
        Require(characteristic, CharacteristicProperties.Read);
        await Gatt(token).ConfigureAwait(false);
        lock (_lock)
            return new BleCharacteristicResult(characteristic, _values[Key(characteristic.Uuid)].ToArray());
    }

    /// <summary>
    /// The first described reply whose Write bytes begin the written data is sent back.
    /// </summary>
    internal async Task<BleCharacteristicResult> Write(BleCharacteristicInfo characteristic, byte[] data, CancellationToken token)
    {
        Require(characteristic, CharacteristicProperties.Write);
        await Gatt(token).ConfigureAwait(false);
        var reply = _description.Replies.FirstOrDefault(r => data.AsSpan().StartsWith(PeripheralDescription.Bytes(r.Write)));
        if (reply is not null)
            Send(reply.Notify);
        return new BleCharacteristicResult(characteristic, data);
    }

    internal IObservable<BleCharacteristicResult> Notify(BleCharacteristicInfo characteristic) =>
        Observable.Create<BleCharacteristicResult>(observer =>
        {
            var key = Key(characteristic.Uuid);
            lock (_lock)
            {
                if (!Connected || (characteristic.Properties & (CharacteristicProperties.Notify | CharacteristicProperties.Indicate)) == 0)
                {
                    observer.OnError(new InvalidOperationException($"Cannot subscribe to {characteristic.Uuid} on {Name}"));
                    return Disposable.Empty;
                }

                if (!_subscribers.TryGetValue(key, out var list))
                    _subscribers[key] = list = new();
                list.Add(observer);

                if (!_describedNotificationsSent && _description.Notify.All(n => _subscribers.ContainsKey(Key(n.Characteristic))))
                {
                    _describedNotificationsSent = true;
                    Send(_description.Notify);
                }
            }

            return Disposable.Create(() =>
            {
                lock (_lock)
                    if (_subscribers.TryGetValue(key, out var list))
                        list.Remove(observer);
            });
        });

    private void Send(IEnumerable<NotificationDescription> notifications)
    {
        foreach (var n in notifications)
        {
            var characteristic = _characteristics.FirstOrDefault(c => Key(c.Uuid) == Key(n.Characteristic))
                                 ?? throw new InvalidOperationException($"{Name} has no characteristic {n.Characteristic}");
            _air?.Writer.TryWrite((characteristic, PeripheralDescription.Bytes(n.Value)));
        }
    }

    private async Task Transmit(ChannelReader<(BleCharacteristicInfo Characteristic, byte[] Data)> air, CancellationToken link)
    {
        try
        {
            await foreach (var (characteristic, data) in air.ReadAllAsync(link).ConfigureAwait(false))
            {
                await Task.Delay(ConnectionInterval, link).ConfigureAwait(false);
                List<IObserver<BleCharacteristicResult>> subscribers;
                lock (_lock)
                {
                    _values[Key(characteristic.Uuid)] = data;
                    subscribers = _subscribers.TryGetValue(Key(characteristic.Uuid), out var list) ? list.ToList() : new();
                }

                foreach (var subscriber in subscribers)
                    subscriber.OnNext(new BleCharacteristicResult(characteristic, data));
            }
        }
        catch (OperationCanceledException)
        {
        }
    }

    private async Task Gatt(CancellationToken token)
    {
        RequireConnected();
        await Task.Delay(ConnectionInterval, token).ConfigureAwait(false);
        RequireConnected();
    }

    private void RequireConnected()
    {
        if (!Connected)
            throw new InvalidOperationException($"Peripheral {Name} is not connected");
    }

    private static void Require(BleCharacteristicInfo characteristic, CharacteristicProperties property)
    {
        if ((characteristic.Properties & property) == 0)
            throw new InvalidOperationException($"Characteristic {characteristic.Uuid} cannot {property}");
    }

    internal static string Key(string uuid) => Guid.TryParse(uuid, out var guid) ? guid.ToString() : uuid.ToLowerInvariant();
}

public static class PeripheralExtensions
{
    public static bool IsConnected(this IPeripheral peripheral) => Own(peripheral).Connected;

    /// <summary>
    /// This stub ignores useIndicationsIfAvailable, whereas Shiny uses it to subscribe with
    /// indications when the characteristic offers them.
    /// </summary>
    public static IObservable<BleCharacteristicResult> NotifyCharacteristic(this IPeripheral peripheral,
        BleCharacteristicInfo characteristic, bool useIndicationsIfAvailable = true) =>
        Own(peripheral).Notify(characteristic);

    /// <summary>
    /// This stub ignores the ConnectionConfig, including AutoConnect, while Shiny passes it on to
    /// the platform's connect call.
    /// </summary>
    public static Task ConnectAsync(this IPeripheral peripheral, ConnectionConfig? config = null,
        CancellationToken cancelToken = default, TimeSpan? timeout = null) =>
        Own(peripheral).Connect(cancelToken, timeout);

    public static Task<BleCharacteristicInfo> GetCharacteristicAsync(this IPeripheral peripheral, string serviceUuid,
        string characteristicUuid, CancellationToken cancelToken = default) =>
        Own(peripheral).GetCharacteristic(serviceUuid, characteristicUuid, cancelToken);

    /// <summary>
    /// This stub ignores timeoutMs, so a read ends only when it completes or cancelToken fires;
    /// Shiny fails the read once timeoutMs has elapsed.
    /// </summary>
    public static Task<BleCharacteristicResult> ReadCharacteristicAsync(this IPeripheral peripheral,
        BleCharacteristicInfo characteristic, CancellationToken cancelToken = default, int timeoutMs = 3000) =>
        Own(peripheral).Read(characteristic, cancelToken);

    /// <summary>
    /// This stub ignores withResponse and timeoutMs: every write needs the Write property and never
    /// times out, whereas Shiny chooses the write type from withResponse and fails after timeoutMs.
    /// </summary>
    public static Task<BleCharacteristicResult> WriteCharacteristicAsync(this IPeripheral peripheral,
        BleCharacteristicInfo characteristic, byte[] data, bool withResponse = true,
        CancellationToken cancelToken = default, int timeoutMs = 3000) =>
        Own(peripheral).Write(characteristic, data, cancelToken);

    public static bool CanRead(this BleCharacteristicInfo characteristic) =>
        characteristic.Properties.HasFlag(CharacteristicProperties.Read);

    public static bool CanWrite(this BleCharacteristicInfo characteristic) =>
        characteristic.Properties.HasFlag(CharacteristicProperties.Write);

    public static bool CanNotify(this BleCharacteristicInfo characteristic) =>
        characteristic.Properties.HasFlag(CharacteristicProperties.Notify);

    public static bool CanIndicate(this BleCharacteristicInfo characteristic) =>
        characteristic.Properties.HasFlag(CharacteristicProperties.Indicate);

    private static Peripheral Own(IPeripheral peripheral) =>
        peripheral as Peripheral ?? throw new NotSupportedException("The Shiny stand-in drives only its own peripherals");
}

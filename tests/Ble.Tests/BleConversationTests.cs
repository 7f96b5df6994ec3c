using System.Buffers;
using System.Collections.Concurrent;
using System.IO.Pipelines;
using System.Text;
using ELRETRA.DeviceCore.Transport.Configuration;
using NodaTime;
using Shiny.BluetoothLE;
using Solrilor.Soldatia.Core.Connection;
using Solrilor.Soldatia.Core.Options;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Commands;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Commands.Models;
using Solrilor.Soldatia.Protocol.MicroINR.Ble;
using Solrilor.Soldatia.Protocol.MicroINR.Commands;
using Solrilor.Soldatia.Protocol.MicroINR.Commands.Models;
using Solrilor.Soldatia.Tests.Support;
using Solrilor.Soldatia.Transport.MobileBle;
using Xunit;

namespace Solrilor.Soldatia.Tests;

/// <summary>
/// The Solrilor.Soldatia.Transport.MobileBle BLE transport on described peripherals (Shiny stand-in), joined with the protocols the way ELRETRA.DeviceConnector.Mobile's
/// MobileInstrumentFactory and ELRETRA.DeviceConnector.Core's ConnectorService join them, run by a ConnectionListener.
/// </summary>
public class BleConversationTests
{
    /// <summary>
    /// The microINR service and its three indicate characteristics; the meter's notifications
    /// arrive on these, one part of the reading per characteristic.
    /// </summary>
    private const string InrService = "e6040e93-f2c4-467d-a6df-77c2d9671df7";
    private const string Inr1 = "e6045733-f2c4-467d-a6df-77c2d9671df7";
    private const string Inr2 = "e60468ad-f2c4-467d-a6df-77c2d9671df7";
    private const string Inr3 = "e604f1fa-f2c4-467d-a6df-77c2d9671df7";
    /// <summary>
    /// The DiaSpect TM's services: commands are written to Fff5, and every reply built by Reply
    /// comes back as a notification on Ffe1.
    /// </summary>
    private const string Fff0 = "0000fff0-0000-1000-8000-00805f9b34fb";
    private const string Fff5 = "0000fff5-0000-1000-8000-00805f9b34fb";
    private const string Ffe0 = "0000ffe0-0000-1000-8000-00805f9b34fb";
    private const string Ffe1 = "0000ffe1-0000-1000-8000-00805f9b34fb";

    /// <summary>
    /// xUnit makes a new instance for each test, so each test gets its own logger.
    /// </summary>
    private readonly TestLogger _logger = new();

    [Fact]
    public async Task PairedMicroInrMeterIsFoundAndItsReadingBecomesASavedInrResult()
    {
        // Paired but not advertising, so the meter is known without a scan, which is what the
        // paired search relies on.
        var meter = new PeripheralDescription
        {
            Name = "microINR", Uuid = "00:80:E1:26:0A:01", Paired = true,
            Services = { Service(InrService, (Inr1, CharacteristicProperties.Indicate), (Inr2, CharacteristicProperties.Indicate), (Inr3, CharacteristicProperties.Indicate)) },
            // INR 2.5 on 14.03.2024 09:30, a patient test of meter MI12345678, patient PID-000000000042
            Notify =
            {
                new() { Characteristic = Inr1, Value = "01020304 1900 0E 03 18 09 1E 00" },
                new() { Characteristic = Inr2, Value = "01020304 00" + Ascii("MI12345678") },
                new() { Characteristic = Inr3, Value = Ascii("PID-000000000042") }
            }
        };
        // A paired peripheral with no services; the check on Host.Connected below shows that only
        // the meter gets a connection.
        var headset = new PeripheralDescription { Name = "Headset", Uuid = "11:22:33:44:55:66", Paired = true };
        var results = new ConcurrentQueue<MicroInrPatientResult>();
        var serials = new ConcurrentQueue<string>();
        // The 7 here matches the device id given to each ConfigurationConnection below. The UTC
        // zone is why the expected test date is compared with InUtc.
        var protocol = new BleMicroInr(new MicroInrCommands(7,
            (_, result) => Enqueue(results, result),
            (_, info) => Enqueue(serials, info.SerialNumber),
            (_, _) => Task.CompletedTask,
            () => DateTimeZone.Utc));

        // The same proxy is reused by the raw-pipe part below, so both parts talk to the same
        // described peripherals.
        var proxy = new BleManagerProxy(new BleManager(new[] { headset, meter }));
        var search = new MobileBlePairedSearch(proxy, BleConfiguration.MicroInrBleConfiguration.BleConfig, _logger);
        // Host copies the sequence when it is constructed, so it holds whatever the search has
        // listed at this point.
        var host = new Host(search.SearchedList.Select(t => new ConfigurationConnection(7, t, protocol, new DeviceOptions(false))));

        await host.Run(_logger, async () =>
        {
            // SequenceEqual requires the meter to be the only connected device, not merely one of
            // them.
            await Until(() => results.Count == 1 && host.Connected.SequenceEqual(new[] { meter.Uuid }));
            var result = results.Single();
            Assert.Equal(2.5f, result.INRValue);
            Assert.Equal(new LocalDateTime(2024, 3, 14, 9, 30).InUtc(), result.TestDate);
            // The expected ID has no hyphen, although the notification on Inr3 carries one.
            Assert.Equal("PID000000000042", result.PatientID);
            Assert.Equal(new[] { "MI12345678" }, serials);
        });

        // The reading again, straight from the link into a pipe read only once it has been notified: one pipe whose
        // segments are too short to take two parts in a row, one whose writer waits until each part has been read.
        foreach (var options in new[] { new PipeOptions(minimumSegmentSize: 16), new PipeOptions(pauseWriterThreshold: 1, resumeWriterThreshold: 1) })
        {
            var pipe = new Pipe(options);
            // A new parser for the meter's id; the pipe writer is handed over before Open.
            var transport = new MobileBlePairedParser(proxy, meter.Uuid, BleConfiguration.MicroInrBleConfiguration.BleConfig, _logger).Transport;
            await transport.ReceiveData(pipe.Writer);
            await transport.Open();
            await Task.Delay(500);

            var received = new List<byte>();
            using var timeout = new CancellationTokenSource(TimeSpan.FromSeconds(5));
            // 43 is the total size of the meter's three notifications: 12 + 15 + 16 bytes.
            while (received.Count < 43)
            {
                // The timeout makes a lost part fail the test instead of leaving ReadAsync waiting
                // forever.
                var read = await pipe.Reader.ReadAsync(timeout.Token);
                received.AddRange(read.Buffer.ToArray());
                // Consuming the whole buffer lets the paused writer of the second pipe go on with
                // the next part.
                pipe.Reader.AdvanceTo(read.Buffer.End);
            }

            await transport.Close();
            // The bytes must match the three notifications concatenated in order, with their
            // spaces removed.
            Assert.Equal(meter.Notify.SelectMany(n => Convert.FromHexString(n.Value.Replace(" ", ""))), received);
        }
    }

    [Fact]
    public async Task AdvertisingDiaspectTmIsFoundByScanningAndItsSerialAndCurrentResultReachTheCommands()
    {
        // Advertises only the heart-rate service; the assertion on the found list below shows the
        // DiaSpect scan leaves it out.
        var band = new PeripheralDescription
        {
            Name = "HR band", Uuid = "AA:00:00:00:00:01", Advertising = true,
            Services = { Service("0000180d-0000-1000-8000-00805f9b34fb") }
        };
        // Advertising and not paired, so only a scan can find this device.
        var tm = DiaspectTm("C4:4F:33:12:34:56");
        var (commands, serials, results) = DiaspectCommands();
        var proxy = new BleManagerProxy(new BleManager(new[] { band, tm }));

        var search = new MobileBleScanningSearch(proxy, BleConfiguration.DiaspectBleConfiguration.BleConfig, _logger);
        // The scan reports advertising peripherals once per advertising interval, so the list
        // fills only after the first tick.
        await Until(() => search.SearchedList.Any());
        var found = search.SearchedList.ToList();
        Assert.Equal(new[] { tm.Uuid }, found.Select(t => t.GetUniqueName()));

        var options = new DeviceOptions(true, new DeviceReconnectOption(TimeSpan.FromSeconds(20), 4));
        var host = new Host(found.Select(t => new ConfigurationConnection(9, t, new DiaspectEnhanced(_logger, commands), options)));
        await host.Run(_logger, async () =>
        {
            await Until(() => results.Count == 1 && host.Connected.Contains(tm.Uuid));
            Assert.Equal(new[] { "TM123456" }, serials);
            Assert.Equal(("14.5", "145", "0"), (results.Single().HemoglobinGdl, results.Single().HemoglobinGl, results.Single().HemoglobinMMol));
        });

        // A scan stopped with Bluetooth starts again with the next search for the same devices.
        proxy.StopScan();
        // The search is discarded: only its effect on the proxy's scanning is checked.
        _ = new MobileBleScanningSearch(proxy, BleConfiguration.DiaspectBleConfiguration.BleConfig, _logger);
        Assert.True(proxy.IsScanning);
    }

    [Fact]
    public async Task DeviceThatGoesAwayIsReportedDisconnected()
    {
        var tm = DiaspectTm("C4:4F:33:12:34:57");
        // The manager is kept so the test can move the device out of range while it is connected.
        var manager = new BleManager(new[] { tm });
        // Builds a transport straight from a known id, with no search.
        var transport = new MobileBleScanningParser(new BleManagerProxy(manager), tm.Uuid,
            BleConfiguration.DiaspectBleConfiguration.BleConfig, _logger).Transport;
        var host = new Host(new[] { new ConfigurationConnection(9, transport, new DiaspectEnhanced(_logger, DiaspectCommands().Commands), new DeviceOptions(true)) });

        await host.Run(_logger, async () =>
        {
            await Until(() => host.Connected.Contains(tm.Uuid));
            manager.MoveOutOfRange(tm.Uuid);
            // Disconnected keeps every disconnection reported, while Connected holds only the
            // latest list, so both conditions are checked.
            await Until(() => host.Disconnected.Contains(tm.Uuid) && host.Connected.Count == 0);
            Assert.False(transport.GetConnectionStatus());
        });
    }

    [Fact]
    public async Task OpenCancelledWhileWaitingForAnotherOpenLeavesThatOpenAlone()
    {
        var tm = DiaspectTm("C4:4F:33:12:34:58");
        var transport = new MobileBleScanningParser(new BleManagerProxy(new BleManager(new[] { tm })), tm.Uuid,
            BleConfiguration.DiaspectBleConfiguration.BleConfig, _logger).Transport;

        // The first open waits until the scan has heard the device; the second one gives up meanwhile.
        var first = transport.Open().AsTask();
        using var cancel = new CancellationTokenSource(100);
        // ThrowsAnyAsync also accepts TaskCanceledException, which derives from
        // OperationCanceledException.
        await Assert.ThrowsAnyAsync<OperationCanceledException>(() => transport.Open(cancel.Token).AsTask());

        // The first open still completes and connects, so the cancelled open did not disturb it.
        await first;
        Assert.True(transport.GetConnectionStatus());
        await transport.Close();
    }

    /// <summary>
    /// A DiaSpect TM that answers the hello, tells its serial number, refuses the unlock and then hands over its
    /// current result (14.5 g/dL); its answers come as notifications on FFE1.
    /// </summary>
    private static PeripheralDescription DiaspectTm(string uuid) => new()
    {
        Name = "DiaSpect TM", Uuid = uuid, Advertising = true,
        Services =
        {
            Service(Fff0, (Fff5, CharacteristicProperties.Read | CharacteristicProperties.Write)),
            Service(Ffe0, (Ffe1, CharacteristicProperties.Notify))
        },
        Replies =
        {
            Reply("00", Frame(0x00)),
            Reply("51 06", Frame(new byte[] { 0x50, 0x06 }.Concat(Encoding.ASCII.GetBytes("TM123456")).ToArray())),
            Reply("81", Frame(0x80)),
            Reply("90", Frame(0xF0, 0x12, 0x90)),
            Reply("10", Frame(0x10, 0, 0, 0, 0, 0, 0, 0, 145, 0, 0)),
            Reply("30", Frame(0x30))
        }
    };

    /// <summary>
    /// Each call makes fresh queues, so a caller that drops them, as the disconnect test does,
    /// shares no state with other tests.
    /// </summary>
    private static (DiaspectEnhancedCommands Commands, ConcurrentQueue<string> Serials, ConcurrentQueue<TestResult> Results) DiaspectCommands()
    {
        var serials = new ConcurrentQueue<string>();
        var results = new ConcurrentQueue<TestResult>();
        var commands = new DiaspectEnhancedCommands(9,
            (_, result) => Enqueue(results, result),
            (_, _) => Task.CompletedTask,
            (_, info) => Enqueue(serials, info.SerialNumber),
            () => SystemClock.Instance.GetCurrentInstant().InUtc(),
            _ => Task.FromResult<Config>(null!));
        return (commands, serials, results);
    }

    private static ServiceDescription Service(string uuid, params (string Uuid, CharacteristicProperties Properties)[] characteristics) => new()
    {
        Uuid = uuid,
        Characteristics = characteristics.Select(c => new CharacteristicDescription { Uuid = c.Uuid, Properties = c.Properties }).ToList()
    };

    private static ReplyDescription Reply(string write, byte[] answer) => new()
    {
        Write = write,
        Notify = { new() { Characteristic = Ffe1, Value = Convert.ToHexString(answer) } }
    };

    /// <summary>A 16-byte Diaspect frame: the given bytes, zeros, and the checksum in byte 15.</summary>
    private static byte[] Frame(params byte[] head)
    {
        // Unset bytes up to index 14 stay zero.
        var frame = new byte[16];
        head.CopyTo(frame, 0);
        // The sum of bytes 0 to 14 is an int (at most 15 × 255 = 3825), and its complement is cut
        // to the low byte. For Frame(0x80) the sum is 128 and ~128 is -129, giving 0x7F; for
        // Frame(0x00) the sum is 0, giving 0xFF.
        frame[15] = (byte)~frame[..15].Sum(b => b);
        return frame;
    }

    /// <summary>
    /// Gives text as hex so it can be appended to a notification's hex Value.
    /// </summary>
    private static string Ascii(string text) => Convert.ToHexString(Encoding.ASCII.GetBytes(text));

    /// <summary>
    /// Finishes synchronously, which is all the protocol callbacks need from their returned Task.
    /// </summary>
    private static Task Enqueue<T>(ConcurrentQueue<T> queue, T item)
    {
        queue.Enqueue(item);
        return Task.CompletedTask;
    }

    private static async Task Until(Func<bool> condition, int seconds = 15)
    {
        // Polls every 50 ms until the condition holds or the time is up, 15 seconds by default.
        for (var end = DateTime.UtcNow.AddSeconds(seconds); !condition() && DateTime.UtcNow < end;)
            await Task.Delay(50);
        // Checks once more, so a timeout fails the test here instead of returning quietly.
        Assert.True(condition());
    }

    /// <summary>
    /// The connector's side of the listener: hands over the configured devices and keeps the last status it was told.
    /// </summary>
    private class Host(IEnumerable<ConfigurationConnection> devices) : IConnectionManagement
    {
        /// <summary>
        /// A snapshot, so every LoadConfiguration hands back the same list whatever the hostName.
        /// </summary>
        private readonly List<ConfigurationConnection> _devices = devices.ToList();
        private readonly ConcurrentBag<string> _disconnected = new();
        /// <summary>
        /// The array is replaced whole on each save and is volatile, so the test thread always
        /// reads a complete, current list.
        /// </summary>
        private volatile string[] _connected = Array.Empty<string>();

        public IReadOnlyCollection<string> Connected => _connected;
        public IReadOnlyCollection<string> Disconnected => _disconnected;

        public Task<List<ConfigurationConnection>> LoadConfiguration(string hostName) => Task.FromResult(_devices);

        public Task SaveConfiguration(ConnectionCollection connections)
        {
            // Connected reflects only the latest save, while disconnections accumulate across
            // saves.
            _connected = connections.Connected.Select(c => c.Transport).ToArray();
            foreach (var connection in connections.Disconnected)
                _disconnected.Add(connection.Transport);
            return Task.CompletedTask;
        }

        public async Task Run(TestLogger logger, Func<Task> whileRunning)
        {
            var listener = new ConnectionListener("phone", this, logger);
            // Start is not awaited, so the test body runs while the listener runs.
            _ = listener.Start();
            try
            {
                await whileRunning();
            }
            finally
            {
                // In finally so the listener is stopped even when an assertion in the body throws.
                await listener.Stop();
            }
        }
    }
}

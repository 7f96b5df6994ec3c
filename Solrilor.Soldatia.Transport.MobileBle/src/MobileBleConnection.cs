/*
 * Implements a byte transport over one Bluetooth LE peripheral. Open looks the device up by id,
 * connects, resolves every characteristic named in the configuration, assigns read and write roles
 * or notification subscriptions, then raises TransportReady. Incoming bytes reach the caller's
 * PipeWriter in two ways: ReceiveData polls the read characteristic, while notification callbacks
 * push data as it arrives, and both serialise pipe writes on a shared semaphore. ReceiveData and
 * SendResponse share a second semaphore, so only one characteristic operation runs at a time; an
 * unexpected I/O failure closes the connection and raises ConnectionClosed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Solrilor.Soldatia.Core;
using Solrilor.Soldatia.Core.Exceptions;
using Solrilor.Soldatia.Core.TransportManagement;
using Solrilor.Soldatia.Transport.Ble.Models;
using Shiny;
using Shiny.BluetoothLE;
using System.Reactive.Threading.Tasks;
using System.Reactive.Linq;
using System.IO;
using System.IO.Pipelines;

namespace Solrilor.Soldatia.Transport.MobileBle;

public class MobileBleConnection : ITransport
{
    /// <inheritdoc />
    public event EventHandler? ConnectionClosed;

    /// <inheritdoc />
    public event EventHandler? TransportReady;
    public readonly ILogger _logger;

    /// <summary>
    /// Held for the whole of Open; GetConnectionStatus reads its count to report false while an
    /// Open is in progress.
    /// </summary>
    private readonly SemaphoreSlim _openConnectionSemaphore = new(1, 1);
    /// <summary>
    /// Lets only one characteristic read or write run at a time across ReceiveData and
    /// SendResponse.
    /// </summary>
    private readonly SemaphoreSlim _bleIOSemaphore = new(1, 1);
    /// <summary>
    /// Serialises writes into the receive pipe, which polled reads and concurrent notification
    /// callbacks share; taken inside _bleIOSemaphore, never around it.
    /// </summary>
    private readonly SemaphoreSlim _receivePipeSemaphore = new(1, 1);

    private readonly string _bleDeviceId;
    private readonly object _sameFrameValidationLock = new();
    private readonly BleManagerProxy _btManager;
    private readonly BleConnectionConfiguration _configuration;

    /// <summary>
    /// Filled by FindCharacteristics and searched by SetCharacteristics; emptied by CleanUp so a
    /// later Open does not find stale entries.
    /// </summary>
    private readonly List<BleCharacteristicInfo> _discoveredCharacteristics = new();
    private readonly List<IDisposable> _notifySubscriptions = new();

    private IPeripheral? _device;
    private BleCharacteristicInfo? _readCharacteristic;
    private BleCharacteristicInfo? _writeCharacteristic;
    /// <summary>
    /// Set by each ReceiveData call and also used by notification callbacks; until the first call,
    /// notifications have nowhere to go and are dropped.
    /// </summary>
    private PipeWriter? _receivePipeWriter;

    /// <summary>
    /// Created at the end of a successful Open and disposed in CleanUp; its token is passed to
    /// every read and write.
    /// </summary>
    private CancellationTokenSource? _ioCloseTokenSource;
    /// <summary>
    /// The last polled frame, used to drop a read that repeats it byte for byte.
    /// </summary>
    private byte[] _previousFrame = Array.Empty<byte>();

    public MobileBleConnection(BleManagerProxy bleManager, BleConnectionConfiguration bleConfiguration,
        string bleDeviceId, ILogger logger)
    {
        // All four arguments are required; nothing is connected until Open runs.
        if (bleManager is null)
            ThrowHelper.ThrowArgumentNullException(nameof(bleManager));

        if (bleConfiguration is null)
            ThrowHelper.ThrowArgumentNullException(nameof(bleConfiguration));

        if (bleDeviceId is null)
            ThrowHelper.ThrowArgumentNullException(nameof(bleDeviceId));

        if (logger is null)
            ThrowHelper.ThrowArgumentNullException(nameof(logger));

        _configuration = bleConfiguration;
        _bleDeviceId = bleDeviceId;
        _logger = logger;
        _btManager = bleManager;
    }

    #region Connection opening and validations

    /// <inheritdoc />
    public bool GetConnectionStatus()
    {
        // A count of 1 means no Open holds the semaphore; while one is running the status is false
        // even if the device is linked.
        if (_openConnectionSemaphore.CurrentCount == 1)
            return _device?.IsConnected() ?? false;

        return false;
    }

    /// <inheritdoc />
    public string GetUniqueName() => _bleDeviceId;

    /// <inheritdoc />
    public async ValueTask Open(CancellationToken token = default)
    {
        // Waits for an Open already running; any failure after that tears down partial state and
        // surfaces as an IOException naming the device.
        await _openConnectionSemaphore.WaitAsync(token).ConfigureAwait(false);
        try
        {
            _logger.Verbose("Opening connection with {0}", _bleDeviceId);

            _device = (await _btManager.GetPeripheralAsync(_bleDeviceId, token))!;
            if (_device is null)
                ThrowHelper.ThrowIOException(
                    $"A fatal error occured while trying to establish connection with Bluetooth LE device with id {_bleDeviceId}. Device was null");

            _logger.Verbose("Known peripheral found {0}", _device?.Name);
            // The order matters: characteristics can only be resolved once connected, and roles
            // can only be assigned after all of them are found.
            await ConnectPeripheral(token).ConfigureAwait(false);

            await FindCharacteristics(token).ConfigureAwait(false);

            SetCharacteristics();

            // Created before TransportReady fires, so handlers that start reading or writing
            // already get a live token.
            _ioCloseTokenSource = new CancellationTokenSource();

            TransportReady?.Invoke(this, EventArgs.Empty);

            _logger.Verbose("Connection opened with {0}", _bleDeviceId);
        }
        catch (Exception exception)
        {
            _logger.Error(exception, "Cannot open a connection with {0}", _bleDeviceId);
            CleanUp();
            ThrowHelper.ThrowIOException($"Cannot connect bluetooth device {_bleDeviceId}");
        }
        finally
        {
            _openConnectionSemaphore.Release();
        }
    }

    /// <inheritdoc />
    public ValueTask Close()
    {
        // Does not raise ConnectionClosed; the I/O paths raise it themselves after calling Close.
        CleanUp();
        _logger.Information("BLE connection closed");
        return ValueTask.CompletedTask;
    }

    #endregion

    public async Task ReceiveData(PipeWriter writer)
    {
        // Stored before waiting on the I/O semaphore, so notification callbacks can use the writer
        // even while another read or write is in flight.
        _receivePipeWriter = writer;
        await _bleIOSemaphore.WaitAsync().ConfigureAwait(false);

        try
        {
            if (writer is null || _readCharacteristic is null)
            {
                // Waiting before returning keeps a caller that polls in a loop from spinning while
                // the connection is not set up.
                await Task.Delay(200).ConfigureAwait(false);
                return;
            }

            // The read is bounded by a 1000 ms timeout; a TimeoutException or cancellation is
            // swallowed below, so the caller simply polls again.
            var result = await _device!.ReadCharacteristicAsync(
                    _readCharacteristic, _ioCloseTokenSource?.Token ?? default!, 1000)
                .ConfigureAwait(false);

            if (result is null)
                ThrowHelper.ThrowIOException("Characteristic read action failed");
            
            var data = result.Data;
            // Empty results, frames of only zero bytes and exact repeats of the previous frame are
            // dropped; for example, reads of [1,2], [1,2], [3] deliver [1,2] and then [3].
            if (data is null || data.All(x => x == 0) || SkipIfSamePreviousFrame(data))
                return;

            await _receivePipeSemaphore.WaitAsync().ConfigureAwait(false);
            try
            {
                var memory = _receivePipeWriter!.GetMemory(data.Length);
                data.CopyTo(memory);
                _receivePipeWriter.Advance(data.Length);

                await _receivePipeWriter.FlushAsync().ConfigureAwait(false);
            }
            finally
            {
                _receivePipeSemaphore.Release();
            }
        }
        catch (Exception exception) when (exception is TimeoutException or OperationCanceledException)
        {
        }
        catch (Exception ex)
        {
            _logger.Error(ex, "Cannot receive data from device {0} on characteristic {1}", _device?.Name,
                _readCharacteristic?.Uuid);
            // Any other failure is treated as fatal: the connection is torn down and listeners are
            // told it closed.
            await Close().ConfigureAwait(false);
            ConnectionClosed?.Invoke(this, EventArgs.Empty);
        }
        finally
        {
            _bleIOSemaphore.Release();
        }
    }

    public async ValueTask SendResponse(ReadOnlyMemory<byte> data)
    {
        await _bleIOSemaphore.WaitAsync().ConfigureAwait(false);

        try
        {
            // Writes the whole buffer as one characteristic value, asking for a response, with a
            // 1000 ms timeout.
            await _device!.WriteCharacteristicAsync(
                    _writeCharacteristic!, data.ToArray(), true, _ioCloseTokenSource?.Token ?? default!, 1000)
                .ConfigureAwait(false);
        }
        catch (Exception exception) when (exception is OperationCanceledException)
        {
        }
        catch (Exception ex)
        {
            // Unlike ReceiveData, a write timeout is not swallowed and ends the connection; only
            // cancellation is ignored.
            _logger.Error(ex, "Cannot write data to device {0} in characteristic {1}", _device?.Name,
                _writeCharacteristic?.Uuid);
            await Close().ConfigureAwait(false);
            ConnectionClosed?.Invoke(this, EventArgs.Empty);
        }
        finally
        {
            _bleIOSemaphore.Release();
        }
    }

    private async Task ConnectPeripheral(CancellationToken token)
    {
        // An already connected peripheral is reused; otherwise the connect waits up to 30 seconds
        // with auto-connect on.
        if (!_device!.IsConnected())
        {
            await _device
                .ConnectAsync(new ConnectionConfig
                {
                    AutoConnect = true
                }, token, TimeSpan.FromSeconds(30))
                .ConfigureAwait(false);
            _logger.Verbose("Peripheral {0} connection established", _bleDeviceId);
        }
        else
        {
            _logger.Verbose("Peripheral {0} already connected", _bleDeviceId);
        }
    }

    private async Task FindCharacteristics(CancellationToken token)
    {
        _logger.Verbose("Finding characteristics for {0}", _bleDeviceId);

        // Each configured characteristic is looked up separately with its own 5-second limit; for
        // example, two services of three characteristics each make six lookups and may take up to
        // 30 seconds.
        foreach (var (service, characteristics) in _configuration.Services)
            foreach (var (characteristicUuid, _) in characteristics)
            {
                var serviceUuidText = service.ToUUID();
                var characteristicUuidText = characteristicUuid.ToUUID();

                // A lookup that takes too long throws TimeoutException from Timeout, which Open
                // turns into its IOException.
                var discoveredCharacteristic = await _device!
                    .GetCharacteristicAsync(serviceUuidText, characteristicUuidText, token)
                    .ToObservable()
                    .Timeout(TimeSpan.FromSeconds(5))
                    .ToTask()
                    .ConfigureAwait(false);

                if (discoveredCharacteristic is null)
                {
                    throw new IOException(
                        $"Cannot find required characteristic {characteristicUuidText} in service {serviceUuidText}");
                }
                else
                {
                    _logger.Debug("-> Discovered characteristic {0} on service {1}", characteristicUuidText,
                        serviceUuidText);
                    _discoveredCharacteristics.Add(discoveredCharacteristic);
                }
            }

        _logger.Verbose("Found all required for {0}", _bleDeviceId);
    }

    private void SetCharacteristics()
    {
        // Characteristics are matched by UUID alone, taking the first discovered entry with that
        // UUID regardless of service.
        foreach (var (service, characteristics) in _configuration.Services)
            foreach (var (characteristicUuid, info) in characteristics)
            {
                var discoveredCharacteristic =
                    _discoveredCharacteristics.Find(c => c.Uuid.EqualsUUID(characteristicUuid));

                if (discoveredCharacteristic is null)
                    ThrowHelper.ThrowIOException(
                        $"Characteristic with UUID {characteristicUuid} was not found on the service {service}");

                // Read and Write take precedence, so an entry that also asks for Notify or
                // Indicate gets no subscription. With several Read or Write entries, the last one
                // processed wins the role; an entry with no flags is ignored.
                if (info.Read || info.Write)
                {
                    if (info.Read)
                    {
                        if (!discoveredCharacteristic!.CanRead())
                            ThrowHelper.ThrowIOException(
                                $"Characteristic with UUID {characteristicUuid} and service {service} cannot read");

                        _readCharacteristic = discoveredCharacteristic;
                        _logger.Debug("Established {0} connection with characteristic {1}",
                            CharacteristicProperties.Read, _readCharacteristic.Uuid);
                    }

                    if (info.Write)
                    {
                        if (!discoveredCharacteristic!.CanWrite())
                            ThrowHelper.ThrowIOException(
                                $"Characteristic with UUID {characteristicUuid} and service {service} cannot wrote");

                        _writeCharacteristic = discoveredCharacteristic;
                        _logger.Debug("Established {0} connection with characteristic {1}",
                            CharacteristicProperties.Write, _writeCharacteristic.Uuid);
                    }
                }
                else if (info.Notify || info.Indicate)
                {
                    // Exactly one of Notify and Indicate must be set here; asking for both throws,
                    // and because that happens outside the try below, Open reports it as an
                    // IOException.
                    var notifyFlag = (info.Notify, info.Indicate) switch
                    {
                        (true, false) => CharacteristicProperties.Notify,
                        (false, true) => CharacteristicProperties.Indicate,
                        _ => ThrowHelper.ThrowArgumentOutOfRangeException<CharacteristicProperties>(
                            "Characteristic cannot have both Indicate and Notify flags")
                    };

                    if ((discoveredCharacteristic!.Properties & notifyFlag) == 0)
                        ThrowHelper.ThrowInvalidOperationException(
                            $"Characteristic {characteristicUuid} does not have the {notifyFlag} property");

                    if (info.Notify && !discoveredCharacteristic.CanNotify())
                        ThrowHelper.ThrowIOException(
                            $"Characteristic with UUID {characteristicUuid} and service {service} cannot notify");

                    if (info.Indicate && !discoveredCharacteristic.CanIndicate())
                        ThrowHelper.ThrowIOException(
                            $"Characteristic with UUID {characteristicUuid} and service {service} cannot indicate");

                    try
                    {
                        SetNotificationSubscription(discoveredCharacteristic);
                        _logger.Debug("Established {0} connection with characteristic {1}",
                            notifyFlag, discoveredCharacteristic.Uuid);
                    }
                    catch
                    {
                        // Any subscription failure is reported as an IOException naming the
                        // characteristic and service.
                        ThrowHelper.ThrowIOException(
                            $"Characteristic with UUID {characteristicUuid} and service {service} cannot notify");
                    }
                }
            }
    }

    private void SetNotificationSubscription(BleCharacteristicInfo characteristic)
    {
        // Callbacks may run concurrently with each other and with ReceiveData, so each pipe write
        // is taken under the receive pipe semaphore.
        var subscription = _device!.NotifyCharacteristic(characteristic)
            .SubscribeAsyncConcurrent(async notifyResult =>
            {
                // Notified data is written as is, without the zero and repeat filtering that
                // polled reads get.
                if (notifyResult.Data is not null && _receivePipeWriter is not null)
                {
                    await _receivePipeSemaphore.WaitAsync().ConfigureAwait(false);
                    try
                    {
                        var memory = _receivePipeWriter.GetMemory(notifyResult.Data.Length);
                        notifyResult.Data.CopyTo(memory);
                        _receivePipeWriter.Advance(notifyResult.Data.Length);

                        await _receivePipeWriter.FlushAsync().ConfigureAwait(false);
                    }
                    finally
                    {
                        _receivePipeSemaphore.Release();
                    }
                }
            });

        _notifySubscriptions.Add(subscription);
    }

    private bool SkipIfSamePreviousFrame(byte[] data)
    {
        lock (_sameFrameValidationLock)
        {
            // Keeps a reference to the frame rather than a copy; the lock keeps the compare and
            // the replace together.
            if (_previousFrame is null)
            {
                _previousFrame = data;
                return false;
            }

            if (_previousFrame.SequenceEqual(data))
                return true;

            _previousFrame = data;
            return false;
        }
    }

    private void CleanUp()
    {
        // Iterates a copy and swallows dispose errors, so one failing subscription does not stop
        // the rest.
        foreach (var subscription in _notifySubscriptions.ToList())
        {
            try
            {
                subscription?.Dispose();
            }
            catch
            {
            }
        }

        _notifySubscriptions.Clear();
        // Clearing the roles makes ReceiveData fall back to its short wait until a new Open
        // assigns them.
        _readCharacteristic = null;
        _writeCharacteristic = null;
        _discoveredCharacteristics?.Clear();
        _ioCloseTokenSource?.Dispose();
        
        try
        {
            // Cancels only a connected device and ignores errors, so Close can run after a partial
            // Open.
            if (_device?.IsConnected() == true)
                _device?.CancelConnection();
        }
        catch
        {
        }
    }
}

/*
 * Stands in for a real transport in tests. Each array queued with DeviceWrites is handed, one per
 * ReceiveData call, to the engine's PipeWriter. Each buffer passed to SendResponse is copied into
 * a second channel, which NextSent reads back. Open and Close only set the flag that
 * GetConnectionStatus reports. Open also raises TransportReady, and Drop clears the flag and
 * raises ConnectionClosed.
 */
using System.IO.Pipelines;
using System.Threading.Channels;
using Solrilor.Soldatia.Core.TransportManagement;

namespace Solrilor.Soldatia.Tests.Support;

/// <summary>
/// Test transport: bytes the test "device" writes come out of ReceiveData; what the host sends is collected.
/// </summary>
public class LoopbackTransport : ITransport
{
    /// <summary>
    /// Both channels are unbounded, so TryWrite never fails and the test thread never waits on a
    /// write.
    /// </summary>
    private readonly Channel<byte[]> _incoming = Channel.CreateUnbounded<byte[]>();
    private readonly Channel<byte[]> _sent = Channel.CreateUnbounded<byte[]>();
    private bool _open;

    public LoopbackTransport(string name = "loopback") => Name = name;

    public string Name { get; }
    public event EventHandler? ConnectionClosed;
    public event EventHandler? TransportReady;

    public bool GetConnectionStatus() => _open;
    public string GetUniqueName() => Name;

    public ValueTask Open(CancellationToken token = default)
    {
        _open = true;
        TransportReady?.Invoke(this, EventArgs.Empty);
        return ValueTask.CompletedTask;
    }

    public ValueTask Close()
    {
        _open = false;
        return ValueTask.CompletedTask;
    }

    /// <summary>The device goes away.</summary>
    public void Drop()
    {
        _open = false;
        ConnectionClosed?.Invoke(this, EventArgs.Empty);
    }

    public async Task ReceiveData(PipeWriter writer)
    {
        // No cancellation token is passed, so with nothing queued this call stays pending until
        // the test writes more bytes.
        var bytes = await _incoming.Reader.ReadAsync();
        await writer.WriteAsync(bytes);
    }

    public ValueTask SendResponse(ReadOnlyMemory<byte> data)
    {
        // ToArray copies the bytes, so the caller may reuse its buffer once the call returns.
        _sent.Writer.TryWrite(data.ToArray());
        return ValueTask.CompletedTask;
    }

    /// <summary>The device sends these bytes.</summary>
    public void DeviceWrites(params byte[] bytes) => _incoming.Writer.TryWrite(bytes);

    public void DeviceWrites(string ascii) => DeviceWrites(System.Text.Encoding.ASCII.GetBytes(ascii));

    /// <summary>Next chunk the host sent to the device.</summary>
    public async Task<byte[]> NextSent(int timeoutMs = 5000)
    {
        // Cancels after timeoutMs, so ReadAsync throws OperationCanceledException instead of
        // hanging a test whose host sent nothing.
        using var cts = new CancellationTokenSource(timeoutMs);
        return await _sent.Reader.ReadAsync(cts.Token);
    }
}

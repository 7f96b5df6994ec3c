/*
 * Accepts one instrument connection on the loopback port and carries bytes between it and the
 * protocol. Open completes the shared stream task that ReceiveData and SendResponse await, so
 * calls made before the instrument connects wait for it. The _closed flag, set by Close or by a
 * zero-byte read, stops later reads and sends.
 */
using System.IO.Pipelines;
using System.Net;
using System.Net.Sockets;
using Solrilor.Soldatia.Core.TransportManagement;

namespace ELRETRA.DeviceConnector.Core.Example;

/// <summary>
/// The example's transport: waits on 127.0.0.1:PORT for one instrument and carries its bytes. When
/// the instrument goes away the example stays until it is stopped.
/// </summary>
internal sealed class TcpListenerTransport : ITransport
{
    private readonly int _port;
    private readonly TaskCompletionSource<NetworkStream> _stream = new();
    private bool _closed;

    public TcpListenerTransport(int port) => _port = port;

    /// <summary>
    /// Handlers attached here are dropped, so a lost instrument is never reported through this
    /// event; ReceiveData only logs the loss and then waits.
    /// </summary>
    public event EventHandler? ConnectionClosed { add { } remove { } }

    public event EventHandler? TransportReady;

    public bool GetConnectionStatus() => _stream.Task.IsCompleted && !_closed;

    public string GetUniqueName() => $"127.0.0.1:{_port}";

    public async ValueTask Open(CancellationToken token = default)
    {
        var listener = new TcpListener(IPAddress.Loopback, _port);
        listener.Start();
        var client = await listener.AcceptTcpClientAsync(token);
        // The listener stops after the first accept, so a second instrument that connects to the
        // port finds nobody listening.
        listener.Stop();
        Console.WriteLine($"Instrument connected from {client.Client.RemoteEndPoint}");
        _stream.SetResult(client.GetStream());
        TransportReady?.Invoke(this, EventArgs.Empty);
    }

    public ValueTask Close()
    {
        _closed = true;
        if (_stream.Task.IsCompleted)
        {
            _stream.Task.Result.Close();
        }

        return ValueTask.CompletedTask;
    }

    public async Task ReceiveData(PipeWriter writer)
    {
        var stream = await _stream.Task;
        var buffer = new byte[4096];
        var read = 0;
        try
        {
            read = _closed ? 0 : await stream.ReadAsync(buffer);
        }
        catch (IOException)
        {
        }

        if (read == 0)
        {
            if (!_closed)
            {
                _closed = true;
                Console.WriteLine("Instrument disconnected");
            }

            // This task never completes, so after a disconnect the caller's receive loop stays
            // parked here and gets no empty reads.
            await Task.Delay(Timeout.Infinite);
        }

        await writer.WriteAsync(buffer.AsMemory(0, read));
    }

    public async ValueTask SendResponse(ReadOnlyMemory<byte> data)
    {
        // What is left for an instrument that has gone is dropped.
        if (!_closed)
        {
            try
            {
                await (await _stream.Task).WriteAsync(data);
            }
            catch (IOException)
            {
            }
        }
    }
}

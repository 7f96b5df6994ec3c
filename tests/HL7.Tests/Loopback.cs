using System.IO.Pipelines;
using System.Text;
using System.Threading.Channels;
using NodaTime;
using Solrilor.Soldatia.Core;
using Solrilor.Soldatia.Core.Options;
using Solrilor.Soldatia.Core.TransportManagement;
using Solrilor.Soldatia.Protocol.HL7.Commands;

namespace HL7.Tests;

/// <summary>
/// Test transport: what the peer (a LIS/HIS) writes comes out of ReceiveData; what the link sends is
/// collected and read back frame by frame.
/// </summary>
internal sealed class Loopback : ITransport
{
    private readonly Channel<byte[]> _fromPeer = Channel.CreateUnbounded<byte[]>();
    private readonly Channel<byte[]> _toPeer = Channel.CreateUnbounded<byte[]>();
    private readonly StringBuilder _pending = new();
    private bool _open;

    public event EventHandler? ConnectionClosed;
    public event EventHandler? TransportReady;

    public bool GetConnectionStatus() => _open;
    public string GetUniqueName() => "loopback";

    public ValueTask Open(CancellationToken token = default)
    {
        _open = true;
        TransportReady?.Invoke(this, EventArgs.Empty);
        return ValueTask.CompletedTask;
    }

    public ValueTask Close()
    {
        _open = false;
        ConnectionClosed?.Invoke(this, EventArgs.Empty);
        return ValueTask.CompletedTask;
    }

    public async Task ReceiveData(PipeWriter writer) => await writer.WriteAsync(await _fromPeer.Reader.ReadAsync());

    public ValueTask SendResponse(ReadOnlyMemory<byte> data)
    {
        _toPeer.Writer.TryWrite(data.ToArray());
        return ValueTask.CompletedTask;
    }

    public void PeerSends(string frame) => _fromPeer.Writer.TryWrite(Encoding.UTF8.GetBytes(frame));

    /// <summary>The next whole frame (VT … FS CR) the link sent.</summary>
    public async Task<string> NextFrame()
    {
        using var timeout = new CancellationTokenSource(TimeSpan.FromSeconds(10));
        int end;
        while ((end = _pending.ToString().IndexOf("\u001C\r", StringComparison.Ordinal)) < 0)
            _pending.Append(Encoding.UTF8.GetString(await _toPeer.Reader.ReadAsync(timeout.Token)));
        var frame = _pending.ToString(0, end + 2);
        _pending.Remove(0, end + 2);
        return frame;
    }

    public bool NothingSent => _pending.Length == 0 && !_toPeer.Reader.TryPeek(out _);
}

/// <summary>
/// Logger that hands on every operation change of the HL7 session, so a test can wait for one.
/// </summary>
internal sealed class OperationLog : ILogger
{
    private readonly Channel<string> _changes = Channel.CreateUnbounded<string>();
    public List<string> Errors { get; } = new();

    public void Verbose(string message) { }
    public void Verbose(string template, params object[] args)
    {
        if (template.StartsWith("HL7 operation change")) _changes.Writer.TryWrite(args[1].GetType().Name);
    }
    public void Debug(string message) { }
    public void Debug(string template, params object[] args) { }
    public void Information(string message) { }
    public void Information(string template, params object[] args) { }
    public void Warning(string message) { }
    public void Warning(string template, params object[] args) { }
    public void Warning(Exception ex, string message) { }
    public void Error(string message) => Errors.Add(message);
    public void Error(string template, params object[] args) => Errors.Add(template);
    public void Error(Exception ex, string message) => Errors.Add(message + ": " + ex);
    public void Error(Exception ex, string template, params object[] args) => Errors.Add(template + ": " + ex);
    public bool DebugEnabled() => false;
    public bool TestEnabled() => false;
    public Action<byte[]>? InputTest => null;
    public Action<byte[]>? OutputTest => null;

    public async Task WaitFor(string operation)
    {
        using var timeout = new CancellationTokenSource(TimeSpan.FromSeconds(10));
        while (await _changes.Reader.ReadAsync(timeout.Token) != operation) { }
    }
}

/// <summary>
/// An HL7 link run by the core engine (Device) on a loopback transport, with the handshake done.
/// </summary>
internal sealed class Link : IAsyncDisposable
{
    public Loopback Peer { get; } = new();
    public OperationLog Log { get; } = new();
    public Device Device { get; }

    private Link(HL7Commands commands)
    {
        var protocol = new Solrilor.Soldatia.Protocol.HL7.HL7("TLINK", "CLINIC", commands, Log, SystemClock.Instance, DateTimeZone.Utc);
        Device = new Device(7, protocol, Peer, Log, options: new DeviceOptions(helloOnTransportReady: true));
    }

    /// <summary>Starts the link, answers its NMD^N02 with an ACK carrying the peer's HL7 version.</summary>
    public static async Task<(Link Link, string Nmd)> Connect(HL7Commands commands, string peerVersion = "2.5.1")
    {
        var link = new Link(commands);
        await link.Device.Start();
        var nmd = await link.Peer.NextFrame();
        link.Peer.PeerSends(MessageTests.Frame($@"MSH|^~\&|LIS|LAB|TLINK|CLINIC|20240301100000||ACK^N02^ACK|A1|P|{peerVersion}", "MSA|AA|1"));
        await link.Log.WaitFor("Idle");
        return (link, nmd);
    }

    public async ValueTask DisposeAsync() => await Device.Stop();
}

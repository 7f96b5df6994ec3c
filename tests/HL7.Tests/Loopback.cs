using System.Text;
using System.Threading.Channels;
using NodaTime;
using Solrilor.Soldatia.Core;
using Solrilor.Soldatia.Core.Options;
using Solrilor.Soldatia.Tests.Support;
using Solrilor.Soldatia.Protocol.HL7.Commands;

namespace HL7.Tests;

/// <summary>
/// Test transport whose output is read back frame by frame (VT … FS CR).
/// </summary>
internal sealed class Loopback : LoopbackTransport
{
    private readonly StringBuilder _pending = new();

    public void PeerSends(string frame) => DeviceWrites(Encoding.UTF8.GetBytes(frame));

    /// <summary>The next whole frame the link sent.</summary>
    public async Task<string> NextFrame()
    {
        int end;
        while ((end = _pending.ToString().IndexOf("\u001C\r", StringComparison.Ordinal)) < 0)
            _pending.Append(Encoding.UTF8.GetString(await NextSent(10000)));
        var frame = _pending.ToString(0, end + 2);
        _pending.Remove(0, end + 2);
        return frame;
    }
}

/// <summary>
/// Logger that hands on every operation change of the HL7 session, so a test can wait for one.
/// </summary>
internal sealed class OperationLog : TestLogger
{
    private readonly Channel<string> _changes = Channel.CreateUnbounded<string>();

    public override void Verbose(string template, params object[] args)
    {
        if (template.StartsWith("HL7 operation change")) _changes.Writer.TryWrite(args[1].GetType().Name);
    }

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

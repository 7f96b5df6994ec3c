using System.Text;
using Solrilor.Soldatia.Core;
using Solrilor.Soldatia.Core.Options;
using Solrilor.Soldatia.Core.ProtocolManagement;
using Xunit;

namespace Solrilor.Soldatia.Tests.Support;

/// <summary>
/// One protocol running in the Solrilor.Soldatia.Core engine (Device) over the loopback transport; the test plays the device.
/// </summary>
public sealed class Session : IDisposable
{
    public const byte STX = 0x02, ETX = 0x03, EOT = 0x04, ENQ = 0x05, ACK = 0x06, NAK = 0x15;

    private readonly Device _device;
    private readonly List<byte> _pending = new();

    public Session(IProtocol protocol, bool hello = false)
    {
        _device = new Device(1, protocol, Transport, Logger, options: new DeviceOptions(hello));
        _ = _device.Start();
    }

    public LoopbackTransport Transport { get; } = new();
    public TestLogger Logger { get; } = new();

    public void Send(params byte[] bytes) => Transport.DeviceWrites(bytes);

    /// <summary>Next count bytes the host sent, whatever chunks they came in.</summary>
    public async Task<byte[]> Take(int count)
    {
        while (_pending.Count < count) _pending.AddRange(await Transport.NextSent());
        var bytes = _pending.Take(count).ToArray();
        _pending.RemoveRange(0, count);
        return bytes;
    }

    /// <summary>A control byte, or a whole STX..CR LF frame.</summary>
    public async Task<byte[]> TakeFrame()
    {
        var frame = new List<byte>(await Take(1));
        while (frame[0] == STX && !(frame.Count > 2 && frame[^2] == 0x0D && frame[^1] == 0x0A)) frame.AddRange(await Take(1));
        return frame.ToArray();
    }

    public async Task Expect(params byte[] bytes) => Assert.Equal(bytes, await Take(bytes.Length));

    /// <summary>Nothing more is sent within the wait.</summary>
    public async Task ExpectSilence(int ms = 300)
    {
        Assert.Empty(_pending);
        await Assert.ThrowsAnyAsync<OperationCanceledException>(() => Transport.NextSent(ms));
    }

    /// <summary>STX body ETX, checksum (sum from the byte after STX to ETX, two hex digits), CR LF.</summary>
    public static byte[] Frame(string body)
    {
        var text = Encoding.ASCII.GetBytes(body + "\x03");
        var sum = (byte)text.Sum(b => b);
        return new[] { STX }.Concat(text).Concat(Encoding.ASCII.GetBytes(sum.ToString("X2") + "\r\n")).ToArray();
    }

    public static string Text(byte[] frame) => Encoding.ASCII.GetString(frame);

    public void Dispose() => _device.Stop();
}

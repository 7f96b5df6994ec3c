/*
 * Tests two serial hemoglobin protocols through Session. The Diaspect test writes result frames
 * made of counted groups and reads whatever the save callback pushes into a channel. The Enhanced
 * tests exchange 16-byte messages built by Message, whose last byte is a checksum. Enhanced wires
 * the device-info and test-result callbacks to TaskCompletionSources, so a test can await the
 * first of each, and it supplies a fixed configuration.
 */
using System.Text;
using NodaTime;
using Solrilor.Soldatia.Protocol.Diaspect;
using Solrilor.Soldatia.Protocol.Diaspect.Commands;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Commands;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Commands.Models;
using Solrilor.Soldatia.Tests.Support;
using Xunit;
using TestResult = Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Commands.Models.TestResult;

namespace Solrilor.Soldatia.Protocol.Tests;

public class DiaspectTests
{
    /// <summary>
    /// A fixed clock, so the saved time can be compared exactly.
    /// </summary>
    private static readonly ZonedDateTime Now = new LocalDateTime(2024, 3, 15, 10, 30).InUtc();
    private static readonly TimeSpan Wait = TimeSpan.FromSeconds(5);

    [Fact]
    public async Task Diaspect_result_frame_saves_the_hemoglobin_in_three_units()
    {
        var saved = System.Threading.Channels.Channel.CreateUnbounded<Diaspect.Commands.Models.TestResult>();
        // An unbounded channel queues each saved result, and the test reads them in order.
        using var s = new Session(new Diaspect.Diaspect(new DiaspectCommands(1, (_, r) => saved.Writer.WriteAsync(r).AsTask(), () => Now)));

        // Four CRs and three raw bytes, then counted groups (count byte, that many bytes), LF.
        s.Send(new byte[] { 13, 13, 13, 13, (byte)'A', (byte)'1', (byte)',' }
            .Concat(new byte[] { 5 }).Concat(Encoding.ASCII.GetBytes("0140,"))
            .Concat(new byte[] { 13, 5 }).Concat(Encoding.ASCII.GetBytes("0087,"))
            .Concat(new byte[] { 2, (byte)'0', (byte)'0', 10 }).ToArray());

        var result = await saved.Reader.ReadAsync().AsTask().WaitAsync(Wait);
        // Group 0140 yields 14.0 g/dL and 140 g/L, group 0087 yields 8.7 mmol, and the time is the
        // clock's Now.
        Assert.Equal(("14.0", "140", "8.7", Now), (result.HemoglobinGdl, result.HemoglobinGl, result.HemoglobinMMol, result.LocalDateTime));

        // The mmol value as the last field ends with its own digits.
        s.Send(new byte[] { 13, 13, 13, 13, (byte)'A', (byte)'1', (byte)',' }
            .Concat(new byte[] { 5 }).Concat(Encoding.ASCII.GetBytes("0140,"))
            .Concat(new byte[] { 4 }).Concat(Encoding.ASCII.GetBytes("0087")).Append((byte)10).ToArray());
        Assert.Equal("8.7", (await saved.Reader.ReadAsync().AsTask().WaitAsync(Wait)).HemoglobinMMol);
        // Result frames get no reply.
        await s.ExpectSilence();
    }

    /// <summary>A 16-byte Diaspect Enhanced message: the given head, zero padding, checksum ~sum.</summary>
    private static byte[] Message(params byte[] head)
    {
        var bytes = new byte[16];
        head.CopyTo(bytes, 0);
        // The checksum is the complement of the sum of bytes 0 to 14, cut to a byte. An all-zero
        // head sums to 0 and gives 0xFF; head 81, 6 sums to 87 and gives 0xA8.
        bytes[15] = (byte)~bytes[..15].Sum(b => b);
        return bytes;
    }

    private static (DiaspectEnhanced, TaskCompletionSource<DeviceInfo>, TaskCompletionSource<TestResult>) Enhanced()
    {
        var info = new TaskCompletionSource<DeviceInfo>();
        var test = new TaskCompletionSource<TestResult>();
        // TrySetResult keeps only the first value; later callbacks change nothing.
        var commands = new DiaspectEnhancedCommands(1,
            (_, r) => { test.TrySetResult(r); return Task.CompletedTask; },
            (_, _) => Task.CompletedTask,
            (_, d) => { info.TrySetResult(d); return Task.CompletedTask; },
            () => Now,
            _ => Task.FromResult(new Config("g/dL", "DD-MM-YYYY", "24h", false, true, "Off", "", 0, 0, 0, 0, "", "")));
        return (new DiaspectEnhanced(new TestLogger(), commands), info, test);
    }

    [Fact]
    public async Task Enhanced_says_hello_saves_the_serial_and_the_current_result()
    {
        var (protocol, info, test) = Enhanced();
        using var s = new Session(protocol, hello: true);

        // The host speaks first here, before the device has sent anything.
        await s.Expect(Message()); // Noop as hello
        s.Send(Message());
        await s.Expect(Message(81, 6)); // GetConfig SerialNumber
        // The reply repeats the request's two leading bytes, followed by the serial number in
        // ASCII.
        s.Send(Message(new byte[] { 0x51, 6 }.Concat(Encoding.ASCII.GetBytes("SN123456")).ToArray()));
        Assert.Equal("SN123456", (await info.Task.WaitAsync(Wait)).SerialNumber);
        await s.Expect(Message(129, 0)); // Info
        s.Send(Message(0x81));
        await s.Expect(Message(144)); // Seed
        s.Send(Message(0xF0, 0x12, 0x90)); // no unlock: read the current result instead
        await s.Expect(Message(16));
        // Bytes 140 and 87 at positions 8 and 9 come out as 140 g/L, 14 g/dL and 8.7 mmol.
        s.Send(Message(0x10, 0, 0, 0, 0, 0, 0, 0, 140, 87, 0));

        var result = await test.Task.WaitAsync(Wait);
        Assert.Equal(("14", "140", "8.7", Now), (result.HemoglobinGdl, result.HemoglobinGl, result.HemoglobinMMol, result.DateTime));
        await s.Expect(Message(48)); // clear memory
    }

    [Fact]
    public async Task Enhanced_ignores_a_message_with_a_bad_checksum()
    {
        var (protocol, info, _) = Enhanced();
        using var s = new Session(protocol, hello: true);
        await s.Expect(Message());

        var noop = Message();
        // The correct checksum for an all-zero head is 0xFF, so 0xFE makes the check fail.
        noop[15] = 0xFE;
        s.Send(noop);
        // The bad message is dropped without a reply, and the serial-number exchange never starts.
        await s.ExpectSilence();
        Assert.False(info.Task.IsCompleted);
    }
}

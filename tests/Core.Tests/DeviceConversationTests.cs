/*
 * Tests the core device pipeline with in-memory pieces. TestProtocol cuts STX…CR LF frames and
 * answers each with ACK. TestConnectionManagement hands ConnectionListener a fixed configuration
 * and records the connected and disconnected collections it is asked to save, while
 * LoopbackTransport plays the device. The listener tests follow hello, frame, ACK, a sent message
 * and a dropped link, plus a restart after a failed configuration load. The rest call
 * FrameExtraction, Checksum and GetDelimitedValues directly.
 */
using System.Buffers;
using System.Text;
using System.Threading.Channels;
using Solrilor.Soldatia.Core.Connection;
using Solrilor.Soldatia.Core.DeviceComponents;
using Solrilor.Soldatia.Core.Options;
using Solrilor.Soldatia.Core.ProtocolManagement;
using Solrilor.Soldatia.Core.ProtocolManagement.Checker;
using Solrilor.Soldatia.Core.ProtocolManagement.Frame;
using Solrilor.Soldatia.Core.ProtocolManagement.Output;
using Solrilor.Soldatia.Tests.Support;
using Xunit;

namespace Solrilor.Soldatia.Core.Tests;

public class DeviceConversationTests
{
    /// <summary>STX ... CR LF frames, ACK/NAK as single-byte commands; answers ACK to each frame.</summary>
    private class TestProtocol : IProtocol
    {
        public List<string> Frames { get; } = new();
        /// <summary>
        /// RunContinuationsAsynchronously keeps awaiting test code from running inline inside
        /// HandleMessage when the result is set.
        /// </summary>
        public TaskCompletionSource<string> FirstFrame { get; } = new(TaskCreationOptions.RunContinuationsAsynchronously);
        public byte[] FrameStartMarker { get; init; } = { 0x02 };
        public byte[] FrameEndMarker { get; } = { 0x0D, 0x0A };
        public CustomFrameValidation? CustomFrameValidation { get; init; }
        /// <summary>
        /// These bytes are picked out as single-byte commands when they appear outside a frame.
        /// </summary>
        public byte[] CommandBytes { get; } = { 0x06, 0x15 };
        public string Name => "Test";
        /// <summary>
        /// The first listener test expects this 0x05 payload as the first bytes written once the
        /// transport is ready.
        /// </summary>
        public ProtocolMessage Hello { get; } = new((object)new ReadOnlyMemory<byte>(new byte[] { 0x05 }));

        public Task<ProtocolOutput> HandleMessage(ProtocolMessage message, ChannelWriter<ProtocolMessage> messagesWriter)
        {
            // A message carrying a payload is outgoing, and its bytes are returned as the command
            // to send unchanged; without one, RawInput holds a received frame.
            if (message.Message is not null)
            {
                return Task.FromResult(new ProtocolOutput(new ProtocolCommand((ReadOnlyMemory<byte>)message.Message)));
            }

            var text = Encoding.ASCII.GetString(message.RawInput.Span);
            Frames.Add(text);
            FirstFrame.TrySetResult(text);
            return Task.FromResult(new ProtocolOutput(ProtocolCommand.ACK));
        }
    }

    private class TestConnectionManagement : IConnectionManagement
    {
        private readonly List<ConfigurationConnection> _configuration;
        public TestConnectionManagement(params ConfigurationConnection[] configuration) => _configuration = configuration.ToList();
        public TaskCompletionSource<ConnectionCollection> Connected { get; } = new(TaskCreationOptions.RunContinuationsAsynchronously);
        public TaskCompletionSource<ConnectionCollection> Disconnected { get; } = new(TaskCreationOptions.RunContinuationsAsynchronously);

        public int FailingLoads { get; set; }

        /// <summary>
        /// Post-decrement: with FailingLoads = 1 the first load throws (1 &gt; 0) and every later
        /// load succeeds (0, -1, … are not &gt; 0).
        /// </summary>
        public Task<List<ConfigurationConnection>> LoadConfiguration(string hostName) =>
            FailingLoads-- > 0 ? throw new HttpRequestException("server busy") : Task.FromResult(_configuration);

        public Task SaveConfiguration(ConnectionCollection connections)
        {
            // TrySetResult keeps only the first save with connected or disconnected entries; later
            // saves are ignored.
            if (connections.Connected.Count > 0) Connected.TrySetResult(connections);
            if (connections.Disconnected.Count > 0) Disconnected.TrySetResult(connections);
            return Task.CompletedTask;
        }
    }

    [Fact]
    public async Task Listener_runs_a_device_conversation_over_the_transport()
    {
        var transport = new LoopbackTransport("COM9");
        var protocol = new TestProtocol();
        // The device is found by either of the checker's models, here the first.
        var checker = new ProtocolDataChecker(new[] { "1H|", "9Q|" });
        var management = new TestConnectionManagement(new ConfigurationConnection(7, transport, protocol, new DeviceOptions(true), checker));
        var listener = new ConnectionListener("host", management, new TestLogger());
        _ = listener.Start();

        Assert.Equal(new byte[] { 0x05 }, await transport.NextSent()); // hello on transport ready
        // "noise" before STX is dropped, and the frame is split over two writes, so only the
        // joined frame may reach the protocol.
        transport.DeviceWrites("noise\x02" + "1H|ab");
        transport.DeviceWrites("c\r\n");
        Assert.Equal("\x02" + "1H|abc\r\n", await protocol.FirstFrame.Task.WaitAsync(TimeSpan.FromSeconds(5)));
        Assert.Equal(new byte[] { 0x06 }, await transport.NextSent());

        var status = await management.Connected.Task.WaitAsync(TimeSpan.FromSeconds(5));
        var connection = Assert.Single(status.Connected);
        Assert.Equal((7, "COM9"), (connection.DeviceId, connection.Transport));

        // HandleMessage turns the message's payload into the command, so exactly the 0x04 byte
        // must appear on the transport.
        await listener.SendMessageToDevice(connection, new ProtocolMessage((object)new ReadOnlyMemory<byte>(new byte[] { 0x04 })));
        Assert.Equal(new byte[] { 0x04 }, await transport.NextSent());

        // Dropping the link must lead the listener to save a collection with device 7 as
        // disconnected.
        transport.Drop();
        var closed = await management.Disconnected.Task.WaitAsync(TimeSpan.FromSeconds(5));
        Assert.Equal(7, Assert.Single(closed.Disconnected).DeviceId);
        listener.Stop();
    }

    [Fact]
    public async Task Listener_can_be_started_again_after_the_configuration_failed_to_load()
    {
        var transport = new LoopbackTransport();
        var management = new TestConnectionManagement(new ConfigurationConnection(7, transport, new TestProtocol(), new DeviceOptions(false))) { FailingLoads = 1 };
        var listener = new ConnectionListener("host", management, new TestLogger());

        // The first Start rethrows the load failure; the second, with FailingLoads now spent, must
        // still start, so a failed attempt must not leave the listener unusable.
        await Assert.ThrowsAsync<HttpRequestException>(listener.Start);
        _ = listener.Start();
        transport.DeviceWrites("\x02" + "1\r\n");

        Assert.Single((await management.Connected.Task.WaitAsync(TimeSpan.FromSeconds(5))).Connected);
        listener.Stop();
    }

    private static List<string> Extract(IProtocol protocol, ref ReadOnlySequence<byte> buffer)
    {
        var extraction = new FrameExtraction(protocol);
        var frames = new List<string>();
        // ExtractNextFrame advances the buffer past what it consumed, so after the loop the buffer
        // holds only the unconsumed tail the tests inspect.
        while (extraction.ExtractNextFrame(ref buffer, out var frame))
        {
            frames.Add(Encoding.ASCII.GetString(frame.Bytes.ToArray()));
        }

        return frames;
    }

    [Fact]
    public void Frames_are_cut_between_markers_with_commands_outside_frames()
    {
        // Traced: "x" is dropped; the 0x06 outside a frame becomes a command; "\x02A\x06\r\n" is
        // one frame with ACK kept inside; "\x02B\r\n" follows; "zz" is dropped; "\x02C\r" has no
        // LF yet.
        var buffer = new ReadOnlySequence<byte>(Encoding.ASCII.GetBytes("x\x06\x02" + "A\x06\r\n\x02" + "B\r\nzz\x02" + "C\r"));
        var frames = Extract(new TestProtocol(), ref buffer);

        Assert.Equal(new[] { "\x06", "\x02" + "A\x06\r\n", "\x02" + "B\r\n" }, frames);
        Assert.Equal("\x02" + "C\r", Encoding.ASCII.GetString(buffer.ToArray())); // partial frame kept for the next read

        var split = new ReadOnlySequence<byte>(Encoding.ASCII.GetBytes("z\r\r"));
        // With CR CR CR as start marker, the two trailing CRs could be the start of a marker, so
        // only "z" is dropped.
        Assert.Empty(Extract(new TestProtocol { FrameStartMarker = new byte[] { 13, 13, 13 } }, ref split));
        Assert.Equal("\r\r", Encoding.ASCII.GetString(split.ToArray())); // a start marker cut by the read is kept
    }

    [Fact]
    public void Custom_validation_decides_the_frame_or_drops_the_data()
    {
        // Per call: NeedMore yields no frame and keeps all six bytes; Frame with range 1..3 cuts
        // "bc" from "abcdef"; Invalid then clears what is left.
        var results = new Queue<CustomFrameValidationResult>(new[] { CustomFrameValidationResult.NeedMore, CustomFrameValidationResult.Frame, CustomFrameValidationResult.Invalid });
        var protocol = new TestProtocol
        {
            CustomFrameValidation = (ReadOnlySequence<byte> data, out Range range) =>
            {
                range = 1..3;
                return results.Dequeue();
            }
        };
        var buffer = new ReadOnlySequence<byte>(Encoding.ASCII.GetBytes("abcdef"));

        Assert.Empty(Extract(protocol, ref buffer));
        Assert.Equal(6, buffer.Length);
        Assert.Equal(new[] { "bc" }, Extract(protocol, ref buffer)); // then Invalid drops the rest
        Assert.True(buffer.IsEmpty);
    }

    [Fact]
    public void Checksum_is_the_modulo_256_sum_from_frame_number_to_ETX()
    {
        var frame = Encoding.ASCII.GetBytes("\x02" + "1H|\\^&\x03" + "00\r\n");
        var checksum = new Checksum(frame);
        // Summing into int and casting to byte gives the sum modulo 256 over the bytes after STX
        // up to and including ETX.
        var expected = (byte)Encoding.ASCII.GetBytes("1H|\\^&\x03").Sum(b => b);

        Assert.Equal(expected, checksum.Value);
        Assert.Equal(expected.ToString("X2"), Encoding.ASCII.GetString(new[] { checksum.Character1, checksum.Character2 }));
        // With 0x04 where ETX should be, the constructor rejects the frame.
        Assert.Throws<ArgumentException>(() => new Checksum(Encoding.ASCII.GetBytes("\x02" + "1H|\\^&\x04" + "00\r\n")));
    }

    [Fact]
    public void Delimited_values_keep_the_rest_in_the_last_slot()
    {
        // Two slots for three values: the split stops after the first delimiter and the last slot
        // takes "b|c".
        var results = new string[2];
        ((ReadOnlySpan<byte>)Encoding.ASCII.GetBytes("a|b|c")).GetDelimitedValues((byte)'|', results);
        Assert.Equal(new[] { "a", "b|c" }, results);
    }
}

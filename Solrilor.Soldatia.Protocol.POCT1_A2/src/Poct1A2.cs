using System.Buffers;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Channels;
using Solrilor.Soldatia.Core.ProtocolManagement;
using Solrilor.Soldatia.Core.ProtocolManagement.Frame;
using Solrilor.Soldatia.Core.ProtocolManagement.Output;
using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData.Commands;
using Solrilor.Soldatia.Protocol.POCT1_A2.Messages;
using Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Common;
using Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Virtual;
using Solrilor.Soldatia.Protocol.POCT1_A2.Operations;
using Solrilor.Soldatia.Protocol.POCT1_A2.StateManagement;

namespace Solrilor.Soldatia.Protocol.POCT1_A2;

/// <summary>
/// Protocol entry point: keeps the current operation and the state of the conversation, and hands
/// each message the device sends to that operation. The device opens every session with HEL.R01,
/// so the host has no hello of its own.
/// </summary>
public class Poct1A2 : IProtocol
{
    private static readonly Regex RootElement = new(@"<([A-Za-z_][\w.\-]*)", RegexOptions.Compiled);

    private readonly PoctCommands _commands;
    private Poct1A2Operation _currentOperation = Poct1A2Operation.Idle;
    private GlobalState _currentState = new();
    private Poct1A2Message _lastSent = Poct1A2Message.Empty;

    public Poct1A2(PoctCommands commands)
    {
        _commands = commands;
    }

    public string Name { get; } = "POCT1A2";
    public byte[] FrameStartMarker { get; } = Array.Empty<byte>();
    public byte[] FrameEndMarker { get; } = Array.Empty<byte>();
    public byte[] CommandBytes { get; } = Array.Empty<byte>();
    public CustomFrameValidation CustomFrameValidation => ValidateFrame;
    public ProtocolMessage Hello => null!;

    public async Task<ProtocolOutput> HandleMessage(ProtocolMessage message, ChannelWriter<ProtocolMessage> messagesWriter)
    {
        var poctMessage = message.RawInput.Length > 0
            ? Poct1A2MessageSerializer.Read(Encoding.UTF8.GetString(message.RawInput.Span))
            : message.Message as Poct1A2Message;
        if (poctMessage is null)
        {
            return ProtocolOutput.Empty;
        }

        // A host action only goes into the state (Idle keeps it there); the topic it asks for is
        // started when the host next has the floor, so the operation under way is not broken off.
        if (poctMessage is EventAction)
        {
            _currentState = (await Poct1A2Operation.Idle.ReceiveMessage(poctMessage, _currentState, _commands)).State;
            return ProtocolOutput.Empty;
        }

        var result = await _currentOperation.ReceiveMessage(poctMessage, _currentState, _commands);
        _currentOperation = result.NextOperation;
        _currentState = result.State;

        // The host has the floor once the device has told its status or ended its topic, and again
        // when the device answers the host without a reply due, unless the host asked the device
        // for a topic of its own (REQ): the next topic due goes on from there.
        if (poctMessage is DstR01 or EotR01 || result.Response == Poct1A2Message.Empty && poctMessage is not NextAction && _lastSent is not ReqR01)
        {
            await messagesWriter.WriteAsync(new ProtocolMessage(new NextAction()));
        }

        if (result.Response == Poct1A2Message.Empty)
        {
            return ProtocolOutput.Empty;
        }

        _lastSent = result.Response;
        return new ProtocolOutput(new ProtocolCommand(Encoding.UTF8.GetBytes(Poct1A2MessageSerializer.Write(result.Response))));
    }

    /// <summary>
    /// One frame is one XML message: from its first '&lt;' (an XML declaration included) to the
    /// end tag of its root element. Data without any markup is dropped.
    /// </summary>
    private static CustomFrameValidationResult ValidateFrame(ReadOnlySequence<byte> data, out Range range)
    {
        range = default;
        // One character per byte, so positions in the text are positions in the data.
        var text = Encoding.Latin1.GetString(data);
        var start = text.IndexOf('<');
        if (start < 0)
        {
            return CustomFrameValidationResult.Invalid;
        }

        var root = RootElement.Match(text, start);
        var endTag = root.Success ? text.IndexOf("</" + root.Groups[1].Value, root.Index, StringComparison.Ordinal) : -1;
        var end = endTag < 0 ? -1 : text.IndexOf('>', endTag);
        if (end < 0)
        {
            return CustomFrameValidationResult.NeedMore;
        }

        range = start..(end + 1);
        return CustomFrameValidationResult.FullFrame;
    }
}

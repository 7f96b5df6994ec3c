/*
 * Adapts the enhanced Diaspect device protocol to IProtocol by classifying incoming bytes and
 * driving a message-by-message state machine. ValidateFrame tells the framing layer when a buffer
 * holds a 16-byte enhanced frame, an older-protocol frame or a short keep-alive. HandleMessage
 * turns each frame into a Message and loads a new config when one is requested. It then passes the
 * message and the current GlobalState to the current Operation, whose ResponseResult gives the
 * bytes to send and replaces both the operation and the state.
 */
using System.Buffers;
using System.Threading.Channels;
using Solrilor.Soldatia.Core;
using Solrilor.Soldatia.Core.DeviceComponents;
using Solrilor.Soldatia.Core.ProtocolManagement;
using Solrilor.Soldatia.Core.ProtocolManagement.Frame;
using Solrilor.Soldatia.Protocol.Diaspect;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Commands;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Commands.Models;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Exceptions;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Messages;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.MessagesStructure;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Operations;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.StateManagement;
using ProtocolOutput =Solrilor.Soldatia.Core.ProtocolManagement.Output.ProtocolOutput;
namespace Solrilor.Soldatia.Protocol.Diaspect_Enhanced;

public class DiaspectEnhanced : IProtocol
{
    private readonly ILogger _logger;
    private readonly DiaspectEnhancedCommands _commands;
    /// <summary>
    /// Together with _currentState, this is the only data kept between HandleMessage calls, and
    /// both are replaced from each ResponseResult.
    /// </summary>
    private Operation _currentOperation;
    private GlobalState _currentState;
    
    private readonly FrameExtraction _oldDiaspectFrameParser;
    public CustomFrameValidation CustomFrameValidation =>
        new CustomFrameValidation(ValidateFrame); 
    public ProtocolMessage Hello { get; }
    public byte[] FrameStartMarker { get; } = Array.Empty<byte>();
    public byte[] FrameEndMarker { get; } = Array.Empty<byte>();
    public byte[] CommandBytes { get; } = Array.Empty<byte>();
    public string Name { get; } = "Diaspect Enhanced";
    private readonly int? _frameLength = 16;

    public DiaspectEnhanced(ILogger logger, DiaspectEnhancedCommands commands)
    {
        _logger = logger;
        _commands = commands;
        // This parser is used only to recognise older-protocol frames, and the frame it extracts
        // is discarded.
        _oldDiaspectFrameParser = new FrameExtraction(new Diaspect.Diaspect(null));

        _currentOperation = Operation.Hello;
        _currentState = GlobalState.Idle;
        var greeting = new Noop();
        // The greeting is the output of a Noop, and the starting Hello operation waits for the
        // device's Noop answer.
        Hello = new ProtocolMessage(greeting.GetOutput().Command.DataToSend);
    }

    public async Task<ProtocolOutput> HandleMessage(
        ProtocolMessage message,
        ChannelWriter<ProtocolMessage> messagesWriter)
    {
        try
        {
            // Older-protocol frames and one- or two-byte Bluetooth frames are not parsed; they
            // count as a LoopRequest, which makes Idle start reading memory.
            Message receivedMessage = new LoopRequest();
            if (!OldProtocolFrameCheck(new ReadOnlySequence<byte>(message.RawInput)) &&
                !OldProtocolBluetoothFrameCheck(new ReadOnlySequence<byte>(message.RawInput)) )
                receivedMessage = Message.Create(message.RawInput.Span);
            
            _logger.Debug("Received: {received}", receivedMessage.GetType());
            if (receivedMessage is Error)
                _logger.Error("Error received {error}", receivedMessage);
            if (receivedMessage is KeyResponse kr && kr.Level == 0)
                _logger.Error("Key response {error}", kr.Level);

            // When the parse gives NoMessage and the caller sent a NewConfigRequest, the config is
            // loaded and flagged as required, so Idle can start the seed exchange in this same
            // call.
            if (receivedMessage is NoMessage && message.Message is NewConfigRequest)
            {
                var config = await _commands.LoadConfig.Run();
                _currentState = GlobalState.GetNewConfig(_currentState, config);
            }

            var result = await _currentOperation.ReceiveMessage(receivedMessage, _currentState, _commands);

            _logger.Debug("Current operation: {current}, next operation: {next}",
                _currentOperation.GetType(), result.NextOperation.GetType());

            // Operation and state change only after ReceiveMessage completes, so if it throws,
            // both stay as they were.
            _currentOperation = result.NextOperation;
            _currentState = result.NextState;
            return result.ProtocolOutput;
        }
        catch (ChecksumNotValidException e)
        {
            // A bad checksum gives empty output and leaves operation and state unchanged; other
            // exceptions propagate.
            _logger.Error(e,"Invalid checksum");
        }

        return ProtocolOutput.Empty;
    }

    private CustomFrameValidationResult ValidateFrame(ReadOnlySequence<byte> data, out Range range)
    {
        // The range always covers the whole buffer.
        range = ..(int)data.Length;
        var isEnhancedFrame = data.Length == 16 && FrameCheck(data);
        var isOldProtocolFrame = data.Length > 16 && OldProtocolFrameCheck(data);
        // Lengths 0 to 2, including an empty buffer, count as a keep-alive frame.
        var isBluetoothKeepAlive = data.Length <= 2;
        if ( isEnhancedFrame || isOldProtocolFrame || isBluetoothKeepAlive)
        {
            return CustomFrameValidationResult.FullFrame;
        }
        // Over 16 bytes, the buffer is Invalid only when neither of its first two bytes is 13; for
        // example, 20 bytes starting 0x00 0x00 that are no older-protocol frame are Invalid, while
        // a 10-byte buffer waits for more.
        if (data.Length > 16)
            if (data.FirstSpan[0] != 13)
                if (data.FirstSpan[1] != 13)
                    return CustomFrameValidationResult.Invalid;
        return CustomFrameValidationResult.NeedMore;
    }
    private bool FrameCheck(ReadOnlySequence<byte> data)
    {
        // Only the first segment is read, so all 16 bytes must be contiguous there.
        var span = data.FirstSpan;
        if (span.Length != _frameLength)
            return false;
        
        try
        {
            // A frame that parses to NoMessage or fails its checksum is not an enhanced frame.
            return Message.Create(span) is not NoMessage;
        }
        catch (ChecksumNotValidException)
        {
            return false;
        }
    }
    /// <summary>
    /// data is a struct copy, so the parser advancing it does not move the caller's sequence.
    /// </summary>
    private bool OldProtocolFrameCheck(ReadOnlySequence<byte> data)
        => _oldDiaspectFrameParser.ExtractNextFrame(ref data, out _);

    private bool OldProtocolBluetoothFrameCheck(ReadOnlySequence<byte> data)
        => data.Length is 1 or 2;
}

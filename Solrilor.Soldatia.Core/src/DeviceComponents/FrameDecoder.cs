/*
 * Runs the receive stage of a device: it reads raw bytes from a pipe, cuts them into frames with
 * FrameExtraction, wraps each one in a ProtocolMessage and writes it to the message channel for
 * the handler. Each frame also decides whether the device-found callback fires. The loop ends on
 * cancellation or once the pipe writer completes.
 */
using System.Buffers;
using System.IO.Pipelines;
using System.Threading.Channels;
using Solrilor.Soldatia.Core.Logging;
using Solrilor.Soldatia.Core.ProtocolManagement;
using Solrilor.Soldatia.Core.ProtocolManagement.Checker;

namespace Solrilor.Soldatia.Core.DeviceComponents;

public class FrameDecoder
{
    private readonly PipeReader _receiveReader;
    private readonly ChannelWriter<ProtocolMessage> _messagesWriter;
    private readonly IProtocol _protocol;
    private readonly FrameExtraction _frameExtraction;
    private readonly Action _deviceFoundCallback;
    private readonly ILogger _logger;
    private readonly ProtocolDataChecker? _dataChecker;

    public FrameDecoder(PipeReader receiveReader, ChannelWriter<ProtocolMessage> messagesWriter,
        IProtocol protocol, Action deviceFoundCallback, ILogger logger, ProtocolDataChecker? dataChecker)
    {
        _receiveReader = receiveReader;
        _messagesWriter = messagesWriter;
        _protocol = protocol;
        _deviceFoundCallback = deviceFoundCallback;
        _frameExtraction = new FrameExtraction(protocol);
        _logger = logger;
        _dataChecker = dataChecker;
    }

    public async Task DecodeFrames(CancellationToken token)
    {
        try
        {
            while (!token.IsCancellationRequested)
            {
                try
                {
                    var result = await _receiveReader.ReadAsync(token).ConfigureAwait(false);
                    var buffer = result.Buffer;

                    try
                    {
                        while (_frameExtraction.ExtractNextFrame(ref buffer, out var frame))
                        {
                            // Copies the frame out because the pipe may reuse its memory once
                            // AdvanceTo is called below.
                            var bytes = frame.Bytes.ToArray();

                            if (_logger.TestEnabled())
                            {
                                _logger.InputTest?.Invoke(bytes);
                            }

                            _logger.LogRawData("Data received: {Frame}", bytes);

                            var protocolMessage = new ProtocolMessage(bytes);
                            // Without a checker every frame counts as finding the device; with
                            // one, Check stays true once any valid model has been seen, so the
                            // callback fires again on each later frame.
                            if (_dataChecker == null)
                            {
                                _deviceFoundCallback?.Invoke();
                            }
                            else if (_dataChecker.Check(protocolMessage, _protocol.TerminateConversation))
                            {
                                _deviceFoundCallback?.Invoke();
                            }

                            await _messagesWriter.WriteAsync(protocolMessage, token).ConfigureAwait(false);
                        }

                        // Consumes everything before buffer.Start and marks the rest as examined,
                        // so a trailing partial frame stays in the pipe and the next read waits
                        // for more bytes.
                        _receiveReader.AdvanceTo(buffer.Start, buffer.End);

                        // The writer has finished, so no further data will arrive.
                        if (result.IsCompleted)
                        {
                            break;
                        }
                    }
                    catch
                    {
                        // The pipe requires AdvanceTo before the next ReadAsync; nothing is
                        // consumed here, so the next read returns the same bytes again.
                        _receiveReader.AdvanceTo(buffer.Start);
                        throw;
                    }
                }
                catch (OperationCanceledException)
                {
                    // Cancellation escapes to the outer catch and ends the loop quietly; any other
                    // error is logged and reading resumes.
                    throw;
                }
                catch (Exception e)
                {
                    _logger.Error(e, "DecodeFrames error");
                }
            }
        }
        catch (OperationCanceledException)
        {
        }
    }
}

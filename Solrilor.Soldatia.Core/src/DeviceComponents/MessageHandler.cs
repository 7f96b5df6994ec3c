/*
 * Reads protocol messages from a channel, lets the protocol handle each one, and writes any bytes
 * the result asks to send into the response pipe, until the token is cancelled. The protocol also
 * receives the channel writer, so handling one message can queue further messages.
 */
using Solrilor.Soldatia.Core.ProtocolManagement;
using Solrilor.Soldatia.Core.ProtocolManagement.Output;
using System.Buffers;
using System.IO.Pipelines;
using System.Threading.Channels;

namespace Solrilor.Soldatia.Core.DeviceComponents;

internal class MessageHandler
{
    private readonly ChannelReader<ProtocolMessage> _messagesReader;
    private readonly ChannelWriter<ProtocolMessage> _messagesWriter;
    private readonly PipeWriter _responseWriter;
    private readonly IProtocol _protocol;
    private readonly ILogger _logger;

    public MessageHandler(ChannelReader<ProtocolMessage> messagesReader, ChannelWriter<ProtocolMessage> messagesWriter, PipeWriter responseWriter, IProtocol protocol, ILogger logger)
    {
        _messagesReader = messagesReader;
        _messagesWriter = messagesWriter;
        _responseWriter = responseWriter;
        _protocol = protocol;
        _logger = logger;
    }

    public async Task ProcessMessages(CancellationToken token)
    {
        try
        {
            while (!token.IsCancellationRequested)
            {
                try
                {
                    var message = await _messagesReader.ReadAsync(token).ConfigureAwait(false);

                    var result = await _protocol.HandleMessage(message, _messagesWriter).ConfigureAwait(false);

                    // A result with nothing to send writes nothing to the pipe.
                    if (result.Command.DataToSend.Length > 0)
                    {
                        await _responseWriter.WriteAsync(result.Command.DataToSend, token).ConfigureAwait(false);
                    }
                }
                catch (OperationCanceledException)
                {
                    // Cancellation is rethrown past the general catch so the outer handler ends
                    // the loop quietly. Any other error is logged, and the next message is read.
                    throw;
                }
                catch (Exception e)
                {
                    _logger.Error(e, "ProcessMessages error");
                }
            }
        }
        catch (OperationCanceledException) { }
    }
}

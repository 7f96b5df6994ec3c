/*
 * Drains a pipe and hands each buffered segment to the transport, logging the raw bytes and
 * passing a copy to the test output when test logging is on. It runs until the token is cancelled;
 * any other error is logged and reading continues.
 */
using Solrilor.Soldatia.Core.Logging;
using Solrilor.Soldatia.Core.TransportManagement;
using System.IO.Pipelines;

namespace Solrilor.Soldatia.Core.DeviceComponents;

internal class SendEndpoint
{
    private readonly PipeReader _sendReader;
    private readonly ITransport _transport;
    private readonly ILogger _logger;

    public SendEndpoint(PipeReader sendReader, ITransport transport, ILogger logger)
    {
        _sendReader = sendReader;
        _transport = transport;
        _logger = logger;
    }

    public async Task SendResponses(CancellationToken token)
    {
        try
        {
            while (!token.IsCancellationRequested)
            {
                try
                {
                    var readResult = await _sendReader.ReadAsync(token).ConfigureAwait(false);

                    try
                    {
                        foreach (var segment in readResult.Buffer)
                        {
                            await _transport.SendResponse(segment).ConfigureAwait(false);

                            if (_logger.TestEnabled())
                            {
                                // ToArray copies the segment, so the test callback keeps its own
                                // bytes after the pipe reuses the memory.
                                _logger.OutputTest?.Invoke(segment.ToArray());
                            }

                            _logger.LogRawData("Data sent: {Data}", segment.Span);
                        }

                        // Everything read is marked consumed only after every segment has been
                        // sent.
                        _sendReader.AdvanceTo(readResult.Buffer.End);
                    }
                    catch
                    {
                        // On failure nothing is consumed, so the next read returns the same bytes
                        // again, including segments that were already sent before the error.
                        _sendReader.AdvanceTo(readResult.Buffer.Start);
                        throw;
                    }
                }
                catch (OperationCanceledException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "SendResponses error");
                }
            }
        }
        catch (OperationCanceledException) { }
    }
}

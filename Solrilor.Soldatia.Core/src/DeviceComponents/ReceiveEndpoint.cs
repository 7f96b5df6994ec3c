/*
 * Pumps data from a transport into a pipe by calling the transport's receive method repeatedly
 * until the token is cancelled. An error is logged, and the next call follows at once.
 */
using Solrilor.Soldatia.Core.TransportManagement;
using System.IO.Pipelines;

namespace Solrilor.Soldatia.Core.DeviceComponents;

public class ReceiveEndpoint
{
    private readonly PipeWriter _receiveWriter;
    private readonly ITransport _transport;
    private readonly ILogger _logger;

    public ReceiveEndpoint(PipeWriter receiveWriter, ITransport transport, ILogger logger)
    {
        _receiveWriter = receiveWriter;
        _transport = transport;
        _logger = logger;
    }

    public async Task ReceiveData(CancellationToken token)
    {
        try
        {
            while (!token.IsCancellationRequested)
            {
                try
                {
                    // The token is not passed to the transport, so cancellation is only noticed
                    // between calls.
                    await _transport.ReceiveData(_receiveWriter).ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    throw;
                }
                catch (Exception e)
                {
                    _logger.Error(e, "ReceiveData error");
                }
            }
        }
        catch (OperationCanceledException) { }
    }
}

using System.IO.Pipelines;

namespace Solrilor.Soldatia.Core.TransportManagement;

/// <summary>
/// Implement this interface for a transport that moves a device's bytes (serial, TCP, BLE...).
/// </summary>
public interface ITransport
{
    /// <summary>
    /// Raised when the connection is lost or closed.
    /// </summary>
    event EventHandler? ConnectionClosed;

    /// <summary>
    /// Raised when the transport is open and can send data.
    /// </summary>
    event EventHandler? TransportReady;

    bool GetConnectionStatus();

    /// <summary>
    /// Device unique name on the transport, e.g. COM1 or address:port.
    /// </summary>
    string GetUniqueName();

    ValueTask Open(CancellationToken token = default);

    ValueTask Close();

    /// <summary>
    /// Writes the next received bytes into the writer.
    /// </summary>
    Task ReceiveData(PipeWriter writer);

    ValueTask SendResponse(ReadOnlyMemory<byte> data);
}

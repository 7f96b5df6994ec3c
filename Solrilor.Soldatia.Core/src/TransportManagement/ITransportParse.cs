namespace Solrilor.Soldatia.Core.TransportManagement;

/// <summary>
/// Builds the transport for a device known by its unique name.
/// </summary>
public interface ITransportParse
{
    string UniqueName { get; }
    ITransport Transport { get; }
}

namespace Solrilor.Soldatia.Core.TransportManagement;

/// <summary>
/// Offers the candidate transports of a device search.
/// </summary>
public interface ITransportSearch
{
    IEnumerable<ITransport> SearchedList { get; }
}

namespace Solrilor.Soldatia.Core.Connection;

/// <summary>
/// Host side of a <see cref="ConnectionListener"/>: loads the configured connections and receives the status.
/// </summary>
public interface IConnectionManagement
{
    Task<List<ConfigurationConnection>> LoadConfiguration(string hostName);

    Task SaveConfiguration(ConnectionCollection connections);
}

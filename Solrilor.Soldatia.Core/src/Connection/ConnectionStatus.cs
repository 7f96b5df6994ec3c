/*
 * Fixed snapshot of a listener's connections, split into all, connected and connecting, plus
 * whether the listener was running when the snapshot was taken.
 */
namespace Solrilor.Soldatia.Core.Connection;

/// <summary>
/// Snapshot of a <see cref="ConnectionListener"/>.
/// </summary>
public class ConnectionStatus
{
    public ConnectionStatus(List<Connection> all, ICollection<Connection> connected, List<Connection> connecting, bool isRunning)
    {
        All = all;
        // Only the connected collection is copied. All and Connecting keep the lists that were
        // passed in, so those two still show later changes made to them.
        Connected = connected.ToList();
        Connecting = connecting;
        IsRunning = isRunning;
    }

    public List<Connection> All { get; }
    public List<Connection> Connected { get; }
    public List<Connection> Connecting { get; }
    public bool IsRunning { get; }
}

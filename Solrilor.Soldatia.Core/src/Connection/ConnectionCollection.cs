/*
 * Holds a snapshot of one host's connections, split into connected, disconnected and searching
 * lists. The snapshot compares by value, so the listener can tell whether anything changed before
 * saving it. Equals first compares the three counts, then each pair of lists; HostUniqueName takes
 * no part.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Solrilor.Soldatia.Core.Connection;

public class ConnectionCollection
{
    public string HostUniqueName { get; }
    public List<Connection> Connected { get; }
    public List<Connection> Disconnected { get; }
    public List<Connection> Searching { get; }

    public ConnectionCollection(string hostname, List<Connection> connected, List<Connection> disconnected, List<Connection> searching)
    {
        HostUniqueName = hostname;
        Connected = connected;
        Disconnected = disconnected;
        Searching = searching;
    }

    public override bool Equals(object? obj)
    {
        if (obj is not ConnectionCollection otherCollection)
        {
            return false;
        }

        if (otherCollection.Connected.Count != Connected.Count || otherCollection.Disconnected.Count != Disconnected.Count || otherCollection.Searching.Count != Searching.Count)
        {
            return false;
        }

        if (!CompareList(Connected, otherCollection.Connected))
        {
            return false;
        }

        if (!CompareList(Disconnected, otherCollection.Disconnected))
        {
            return false;
        }

        if (!CompareList(Searching, otherCollection.Searching))
        {
            return false;
        }

        return true;
    }

    public override int GetHashCode()
    {
        return HashCode.Combine(HostUniqueName, Connected, Disconnected, Searching);
    }

    private bool CompareList(List<Connection> firstList, List<Connection> secondList)
    {
        // Both lists are ordered by DeviceId and compared with Connection.Equals, which looks only
        // at Transport, so [A(id 2), B(id 1)] matches [B, A]; OrderBy is stable, so equal ids keep
        // their list order.
        var sortFirst = firstList.OrderBy(s => s.DeviceId);
        var sortSecond = secondList.OrderBy(s => s.DeviceId);

        return sortFirst.SequenceEqual(sortSecond);
    }
}

using System;

namespace Solrilor.Soldatia.Core.Connection;

/// <summary>
/// Identity of a device link as seen by the listener dictionaries.
/// </summary>
public class Connection : IEquatable<Connection>
{
    public int DeviceId { get; }
    public string Protocol { get; }
    public string Transport { get; }
    public bool ConnectOnOpen { get; }

    public Connection(int deviceId, string protocol, string transport, bool connectOnOpen = false)
    {
        DeviceId = deviceId;
        Protocol = protocol;
        Transport = transport;
        ConnectOnOpen = connectOnOpen;
    }

    public override string ToString()
    {
        return $"{DeviceId}:{Protocol}:{Transport}";
    }

    public override bool Equals(object? obj)
    {
        return obj is Connection connection && Equals(connection);
    }

    /// <summary>
    /// Equality and hashing use only Transport, so two devices on the same transport are one key.
    /// A null other is never equal.
    /// </summary>
    public bool Equals(Connection? other)
    {
        return other is not null && Transport == other.Transport;
    }

    public override int GetHashCode()
    {
        return Transport.GetHashCode();
    }

    /// <summary>
    /// Both operators call Equals on lhs when lhs is not null; two nulls are equal.
    /// </summary>
    public static bool operator ==(Connection lhs, Connection rhs) => lhs is null ? rhs is null : lhs.Equals(rhs);
    public static bool operator !=(Connection lhs, Connection rhs) => !(lhs == rhs);
}

/*
 * Holds a set of delegate type full names and keeps a delegate only when its runtime type is in
 * that set.
 */
namespace ELRETRA.DeviceCore.Transport.Protocol;

public class ProtocolCapabilities
{
    public HashSet<string> Capabilities { get; }

    public ProtocolCapabilities(string[] capabilities)
    {
        Capabilities = capabilities.ToHashSet();
    }

    public T? GetFilteredCapability<T>(T action)
        where T : Delegate
    {
        Type type = action.GetType();

        if(!Capabilities.Contains(type.FullName))
        {
            return default(T);
        }

        return action;
    }

    /// <summary>
    /// Nested type full names use '+', so this picks delegates whose nested name starts with Load.
    /// </summary>
    public string[] GetLoadCapabilities() => Capabilities.Where(c => c.Contains("+Load")).ToArray();
}

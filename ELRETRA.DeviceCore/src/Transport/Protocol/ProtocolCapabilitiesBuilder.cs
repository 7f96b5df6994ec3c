/*
 * Builds a ProtocolCapabilities from the delegate types nested in a command-definitions class,
 * starting with all of them or none, then removing or adding specific ones.
 */
namespace ELRETRA.DeviceCore.Transport.Protocol;

public class ProtocolCapabilitiesBuilder
{
    private readonly List<Type> _allCapabilities;
    private List<Type> _protocolCapabilities;

    public ProtocolCapabilitiesBuilder(Type commands, bool loadAll = true)
    {
        // Load all callbacks declared as nested delegate types.
        _allCapabilities = commands.GetNestedTypes().Where(t => typeof(Delegate).IsAssignableFrom(t)).ToList();

        // With loadAll both fields refer to one list; RemoveCapability swaps in a new list, so
        // removals never change _allCapabilities.
        _protocolCapabilities = loadAll ? _allCapabilities : new();
    }

    public ProtocolCapabilitiesBuilder RemoveCapability<T>()
        where T : Delegate
    {
        Type type = typeof(T);

        _protocolCapabilities = _protocolCapabilities.Where(t => t != type).ToList();

        return this;
    }

    public ProtocolCapabilitiesBuilder AddCapability<T>()
        where T : Delegate
    {
        Type type = typeof(T);

        if(_protocolCapabilities.Contains(type))
        {
            return this;
        }

        // Types not nested in the commands class are silently ignored, as are duplicates.
        if(!_allCapabilities.Contains(type))
        {
            return this;
        }

        _protocolCapabilities.Add(type);
        return this;
    }

    public ProtocolCapabilities Build() => new(_protocolCapabilities.Select(x => x.FullName!).ToArray());
}

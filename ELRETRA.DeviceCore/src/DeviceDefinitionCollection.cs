/*
 * Keeps a process-wide registry of device definitions keyed by DeviceType. The static constructor
 * fills it from the assembly that holds IGeneralDevicesMarker. Every LoadDevicesFromAssemblies
 * overload ends in the Assembly version, which creates each concrete DeviceDefinition subclass and
 * merges it into the registry.
 */
using System.Collections.Immutable;
using System.Reflection;
using ELRETRA.DeviceCore.Materials.QcMaterials;
using ELRETRA.DeviceCore.Operators;
using ELRETRA.DeviceCore.Units;

namespace ELRETRA.DeviceCore;

public static class DeviceDefinitionCollection
{
    public static IReadOnlyDictionary<DeviceType, DeviceDefinition> All { get; private set; } = new Dictionary<DeviceType, DeviceDefinition>();

    static DeviceDefinitionCollection()
    {
        LoadDevicesFromAssemblies<IGeneralDevicesMarker>();
    }

    public static void LoadDevicesFromAssemblies<TMarker>()
    {
        LoadDevicesFromAssemblies(typeof(TMarker));
    }

    public static void LoadDevicesFromAssemblies(params Type[] types)
    {
        LoadDevicesFromAssemblies(types.Select(x => x.Assembly).ToArray());
    }

    /// <summary>
    /// A later assembly replaces earlier entries that have the same DeviceType, but two classes in
    /// one assembly reporting the same DeviceType make ToDictionary throw. All is swapped only
    /// after every assembly has loaded, so a failure leaves it unchanged.
    /// </summary>
    public static void LoadDevicesFromAssemblies(params Assembly[] assemblies)
    {
        // Each assembly adds its definitions to those already in All.
        var merged = new Dictionary<DeviceType, DeviceDefinition>(All);
        foreach (var assembly in assemblies)
        {
            // Load all types which inherit DeviceDefinition.
            var loaded = assembly.DefinedTypes.Where(x => typeof(DeviceDefinition).IsAssignableFrom(x) && !x.IsInterface && !x.IsAbstract)
                .Select(Activator.CreateInstance)
                .Cast<DeviceDefinition>()
                .ToDictionary(x => x.DeviceType, x => x);
            foreach (var pair in loaded)
                merged[pair.Key] = pair.Value;
        }
        All = merged;
    }

    /// <summary>
    /// Filters out devices without results - Unusable for display.
    /// </summary>
    public static IReadOnlyDictionary<DeviceType, DeviceDefinition> FilterDevicesWithoutResults(this IReadOnlyDictionary<DeviceType, DeviceDefinition> devices)
    {
        // Entries whose PrimaryResults is null are dropped, and the result is an immutable
        // snapshot.
        return devices.Where(x => x.Value.PrimaryResults != null).ToImmutableDictionary();
    }
}

public class DeviceDefinitionTypes
{
    public DeviceType DeviceType { get; }

    public Unit Unit { get; }

    public QCMaterialLevel QcMaterialLevel { get; }

    public OperatorExtensionFieldType OperatorExtensionFieldType { get; }

    public OperatorExtensionFieldRequireRule OperatorExtensionFieldRequireRule { get; }

    public ELRETRA.DeviceCore.Results.Qualitative.QualitativeResultFlag QualitativeResultFlag { get; }
}

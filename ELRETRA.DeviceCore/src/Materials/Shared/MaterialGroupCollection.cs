/*
 * Maps each material group to its member device types in a static table that is built once and
 * only read, and answers lookups over it in both directions. GetGroup does the reverse lookup from
 * a device to its group, and GetGroupsFromDevices builds on it to turn a device list into distinct
 * groups.
 */
using System.Collections.Generic;
using System.Linq;

namespace ELRETRA.DeviceCore.Materials.Shared;

public static class MaterialGroupCollection
{
    /// <summary>
    /// Order inside each array matters because GetDefault returns the first entry, so
    /// DiaSpectFamily defaults to DiaSpect and HemoControlFamily defaults to HemoControl.
    /// </summary>
    private static readonly IReadOnlyDictionary<MaterialGroup, DeviceType[]> _materialGroupCollection =
        new Dictionary<MaterialGroup, DeviceType[]>
        {
            [MaterialGroup.DiaSpectFamily] = new[]
            {
                DeviceType.DiaSpect, DeviceType.DiaSpectEnhanced, DeviceType.Compolab, DeviceType.CompolabPlus,
                DeviceType.Consult
            },
            [MaterialGroup.HemoControlFamily] = new[]
            {
                DeviceType.HemoControl, DeviceType.HemoControlDM, DeviceType.HemoVet, DeviceType.HemoVetDM,
            },
            [MaterialGroup.QuoLab] = new[]
            {
                DeviceType.QuoLab
            },
            [MaterialGroup.QuoTest] = new[]
            {
                DeviceType.QuoTest
            },
            [MaterialGroup.MicroINRLink] = new[]
            {
                DeviceType.MicroINRLink
            },
            [MaterialGroup.MicroINRUS] = new[]
            {
                DeviceType.MicroINRUS
            },
            [MaterialGroup.BiosenCLine] = new[]
            {
                DeviceType.BiosenCLine
            },
            [MaterialGroup.MiraVo] = new[]
            {
                DeviceType.MiraVo
            },
            [MaterialGroup.TELROZOResponse] = new[]
            {
                DeviceType.TELROZOResponse
            },
            [MaterialGroup.Telrivel] = new[]
            {
                DeviceType.Telrivel
            },
            [MaterialGroup.PocH100i] = new[]
            {
                DeviceType.PocH100i
            },
            [MaterialGroup.XpreciaPrime] = new[]
            {
                DeviceType.XpreciaPrime
            }
        };

    /// <summary>
    /// Throws KeyNotFoundException both for a group absent from the table and for a group whose
    /// array is empty.
    /// </summary>
    public static DeviceType GetDefault(MaterialGroup group)
    {
        if (_materialGroupCollection.TryGetValue(group, out var types) && types.Length > 0)
        {
            return types[0];
        }

        throw new KeyNotFoundException($"Key with value {group} was not found in the dictionary");
    }

    /// <summary>
    /// Returns true only when every pair carries the same MaterialGroup and the first pair's device
    /// type belongs to the given group. An empty list gives a set count of 0, so the check returns
    /// false before matchingDevices[0] is read.
    /// </summary>
    public static bool IsDeviceTypesValidInGroup(List<(MaterialGroup, DeviceType)> matchingDevices,
        MaterialGroup group)
    {
        return matchingDevices.Select((d) => d.Item1).ToHashSet().Count == 1 &&
               IsInGroup(group, matchingDevices[0].Item2);
    }
    
    /// <summary>
    /// Returns the group's devices that also appear in availableDevices, in table order and with
    /// duplicates removed. An unknown group gives an empty array.
    /// </summary>
    public static DeviceType[] GetAvailableDevicesFromGroup(MaterialGroup group, DeviceType[] availableDevices)
    {
        var groupDevices = _materialGroupCollection.GetValueOrDefault(group);

        if (groupDevices == null)
        {
            return [];
        }
        
        return groupDevices.Intersect(availableDevices).ToArray();
    }

    /// <summary>
    /// Null or empty input gives an empty array. Otherwise each device is mapped through GetGroup
    /// and repeated groups are collapsed, keeping the order in which they were first seen.
    /// </summary>
    public static MaterialGroup[] GetGroupsFromDevices(DeviceType[] devices)
    {
        if (devices == null || devices.Length == 0)
        {
            return [];
        }
        
        return devices
            .Select(GetGroup)
            .Distinct()
            .ToArray();
    }

    public static bool IsInGroup(MaterialGroup group, DeviceType type)
    {
        var groupDevices = _materialGroupCollection.GetValueOrDefault(group);
        return groupDevices != null && groupDevices.Contains(type);
    }
    
    /// <summary>
    /// Validates if all device subset in predefined group constant is subset to the provided parameter
    /// return : true if device list is same as in predefine group or device list is any subset of  predefined group.
    /// </summary>
    public static bool AllDevices(MaterialGroup group, DeviceType[] compareList)
    {
        // Returns false for an unknown group. Otherwise returns true when every device of the
        // group appears in compareList, and compareList may also hold devices outside the group.
        return _materialGroupCollection.TryGetValue(group, out var definedDevices) && new HashSet<DeviceType>(definedDevices)
            .IsSubsetOf(compareList);
    }

    /// <summary>
    /// Scans the table for the first group whose array contains the type. A type that is in no
    /// group yields default(MaterialGroup), because FirstOrDefault returns a default pair.
    /// </summary>
    public static MaterialGroup GetGroup(DeviceType type)
        => _materialGroupCollection.FirstOrDefault(x => x.Value.Contains(type)).Key;
}

/*
 * Keeps, per device id, the set of test results already seen, so a caller can ask whether a test
 * was sent before. A device must first be registered with AddDeviceWithTests; until then AddTest
 * has no effect and every check returns false.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace ELRETRA.DeviceConnector.Core.Utils.TestComparer;

public class TestComparerCollection
{
    /// <summary>
    /// The dictionary is concurrent, but each HashSet inside it is not, so additions and lookups on
    /// one device's set run without synchronization.
    /// </summary>
    private readonly ConcurrentDictionary<int, HashSet<ComparableTest>> _comparisonLists = new();

    public bool ContainsDeviceId(int deviceId)
        => _comparisonLists.ContainsKey(deviceId);

    /// <summary>
    /// A null set is ignored, and a device that is already registered keeps its existing set. The
    /// given set is stored as the same object, so later changes through either reference are
    /// shared.
    /// </summary>
    public void AddDeviceWithTests(int deviceId, HashSet<ComparableTest>? tests)
    {
        if(tests is null)
            return;

        if (_comparisonLists.ContainsKey(deviceId))
            return;
        
        _comparisonLists.TryAdd(deviceId, tests);
    }
    
    /// <summary>
    /// Does nothing for an unregistered device. Duplicates are already rejected by HashSet.Add, so
    /// the Contains check only skips the add.
    /// </summary>
    public void AddTest(int deviceId, ComparableTest test)
    {
        if (_comparisonLists.TryGetValue(deviceId, out var tests) && !tests.Contains(test))
            tests.Add(test);
    }
    
    public void Remove(int deviceId)
    {
        _comparisonLists.TryRemove(deviceId, out _);
    }

    public bool TestWasSentByDevice(int deviceId, ComparableTest test) 
        => _comparisonLists.TryGetValue(deviceId, out var tests) && tests.Contains(test);
}

/*
 * Remembers at most one pending action name per device id and runs it through the command table
 * for that device's type. TryQueueAction stores or replaces the name. RunAction looks it up and
 * awaits the matching delegate. Running an action does not dequeue it; entries leave only by
 * replacement or ClearActions.
 */
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using ELRETRA.DeviceConnector.Core.Client;
using ELRETRA.DeviceConnector.Core.Commands;

namespace ELRETRA.DeviceConnector.Core.Utils;

public class ActionQueue
{
    private readonly ConcurrentDictionary<int, string> _actionsQueued = new();

    /// <summary>
    /// Returns false if the same action is already queued for the device; any other action is
    /// replaced. The remove and the add are separate steps, so a concurrent call landing between
    /// them can make TryAdd fail and return false.
    /// </summary>
    public bool TryQueueAction(int deviceId, string action)
    {
        if (_actionsQueued.TryGetValue(deviceId, out var command) && command == action)
            return false;

        _actionsQueued.TryRemove(deviceId, out _);
        return _actionsQueued.TryAdd(deviceId, action);
    }

    /// <summary>
    /// Returns null when nothing is queued, when the type has no command table, or when the name is
    /// not in the table. Otherwise it returns the delegate's result for the device id. The action
    /// stays queued afterwards.
    /// </summary>
    public async Task<object?> RunAction(int deviceId, DeviceType type)
    {
        if (_actionsQueued.TryGetValue(deviceId, out var cmd) &&
            TryGetActions(type, out var actionsDelegates) &&
            actionsDelegates.TryGetValue(cmd, out var func))
            return await func(deviceId);
            
        return null;
    }

    public void ClearActions()
    {
        _actionsQueued.Clear();
    }
    
    /// <summary>
    /// Only Telrivel, QuoTest, QuoLab and MiraVo get a table, the POCT1-A2 command actions. Every
    /// other type returns false.
    /// </summary>
    private static bool TryGetActions(
        DeviceType deviceType, 
        out ConcurrentDictionary<string, Func<int, Task<object?>>>? actionsDelegates)
    {
        actionsDelegates = null;
        if (deviceType is DeviceType.Telrivel or DeviceType.QuoTest or DeviceType.QuoLab or DeviceType.MiraVo)
        {
            actionsDelegates = Poct1A2CommandsMapper.CommandActions;
            return true;
        }
            
        return false;
    }
}

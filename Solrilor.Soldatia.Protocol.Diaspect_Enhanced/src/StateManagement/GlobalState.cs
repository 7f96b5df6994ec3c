/*
 * Immutable snapshot of the protocol flags; each transition builds a new instance, so older
 * references keep their values.
 */
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Commands.Models;

namespace Solrilor.Soldatia.Protocol.Diaspect_Enhanced.StateManagement;

internal class GlobalState
{
    /// <summary>
    /// The starting state is not event-ready, with no config pending.
    /// </summary>
    internal static GlobalState Idle { get; } = new(false, false, null);

    public bool NewConfigRequired { get; }

    public bool EventReady { get; }

    public Config? NewConfig { get; }
    
    private GlobalState(
        bool eventReady,
        bool newConfigRequired,
        Config? config)
    {
        NewConfigRequired = newConfigRequired;
        NewConfig = config;
        EventReady = eventReady;
    }

    internal static GlobalState GetNewConfig(
        GlobalState state,
        Config newConfig)
        => new(state.EventReady, true, newConfig);
    
    /// <summary>
    /// Clears both the pending flag and the stored config.
    /// </summary>
    internal static GlobalState NewConfigSent(GlobalState state)
        => new(state.EventReady, false, null);

    internal static GlobalState SetEventReady(GlobalState state) => new(true, state.NewConfigRequired, state.NewConfig);

    internal static GlobalState SetEventNotReady(GlobalState state) => new(false, state.NewConfigRequired, state.NewConfig);
}

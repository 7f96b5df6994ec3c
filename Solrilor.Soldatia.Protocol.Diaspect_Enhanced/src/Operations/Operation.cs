/*
 * Base for the protocol's states, each reached through one shared static instance, with the data
 * that changes passed in GlobalState on every call.
 */
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Commands;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.StateManagement;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.MessagesStructure;

namespace Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Operations;

internal abstract class Operation
{
    public static Operation Idle { get; } = new Idle();
    
    public static Operation Hello { get; } = new Hello();
    
    public static Operation GetInfo { get; } = new GetInfo();
    
    public static Operation SetLevel { get; } = new SetLevel();

    public static Operation SetConfig { get; } = new SetConfig();
    
    public static Operation GetCurrentData { get; } = new GetCurrentResult();
    
    public static Operation GetMemoryData { get; } = new GetMemoryResult();



    /// <summary>
    /// The result must not be null, because HandleMessage reads its output, next operation and next
    /// state.
    /// </summary>
    public abstract Task<ResponseResult> ReceiveMessage(Message message, GlobalState state, DiaspectEnhancedCommands commands);
}

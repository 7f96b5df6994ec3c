/*
 * Chooses what starts next from the received message: Noop begins reading device info, LoopRequest
 * begins reading memory, and NoMessage starts the seed exchange only while a new config is
 * pending.
 */
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Commands;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.StateManagement;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.MessagesStructure;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Messages;

namespace Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Operations;


internal class Idle : Operation
{
    public override Task<ResponseResult> ReceiveMessage(Message message, GlobalState state, DiaspectEnhancedCommands commands)
    {
        var configRequired = state.NewConfigRequired;
        
        ResponseResult result = message switch
        {
            
            Noop => new ResponseResult(new GetConfigRequest(Constants.ConfigId.SerialNumber), Operation.GetInfo, state),
            NoMessage when configRequired => new ResponseResult(new SeedRequest(), SetLevel, state),
            LoopRequest => new ResponseResult(new MemoryDataRequest(false), Operation.GetMemoryData, state),
            ClearMemory  => ResponseResult.Empty(GlobalState.SetEventReady(state)),
            _ => ResponseResult.Empty(state)
        };
        return Task.FromResult(result);
    }
}

/*
 * Gathers device info: a GetConfigResponse stores its serial number and sends InfoRequest(0) while
 * staying in GetInfo, and an InfoResponse sends SeedRequest and moves to SetLevel.
 */
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Commands;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.StateManagement;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.MessagesStructure;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Commands.Models;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Messages;

namespace Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Operations;

internal class GetInfo : Operation
{
    public override async Task<ResponseResult> ReceiveMessage(Message message, GlobalState state, DiaspectEnhancedCommands commands)
    {
        // An empty serial number is not saved, but the InfoRequest still follows.
        if (message is GetConfigResponse gcr && !string.IsNullOrEmpty(gcr.SerialNumber))
            await commands.SaveDeviceInfo.Run(new DeviceInfo(gcr.SerialNumber));
        
        return message switch
        {
            GetConfigResponse => new ResponseResult(new InfoRequest(0), GetInfo, state),
            InfoResponse => new ResponseResult(new SeedRequest(), SetLevel, state),
            _ => ResponseResult.Empty(state)
        };
    }
}

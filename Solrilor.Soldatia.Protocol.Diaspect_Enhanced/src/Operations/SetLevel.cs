/*
 * Runs the seed and key exchange, then starts the config write. A seed reply gets a KeyRequest and
 * stays here. A key reply sends the current time and moves to SetConfig with the loaded config put
 * into state. Any other message falls back to a current-data request handled by GetCurrentData.
 */
using System.Threading.Tasks;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Commands;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.MessagesStructure;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.StateManagement;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Messages;

namespace Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Operations;

internal class SetLevel : Operation
{
    public override async Task<ResponseResult> ReceiveMessage(Message message, GlobalState state, DiaspectEnhancedCommands commands)
    {
        // Time and config are loaded on every call, before the message is checked, even when the
        // chosen arm does not use them.
        var currentTime = commands.LoadCurrentDateTime();
        var config = await commands.LoadConfig.Run();
            
        return message switch
        {
            SeedResponse seed => new(new KeyRequest(seed.Seed), this, state),
            KeyResponse => new(SetConfigRequest.SetCurrentTime(currentTime.LocalDateTime), SetConfig, GlobalState.GetNewConfig(state, config)),
            _ => new(new CurrentDataRequest(), GetCurrentData, state)
        };
    }
}

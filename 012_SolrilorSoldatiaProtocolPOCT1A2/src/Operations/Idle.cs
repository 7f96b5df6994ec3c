using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData.Commands;
using Solrilor.Soldatia.Protocol.POCT1_A2.Messages;
using Solrilor.Soldatia.Protocol.POCT1_A2.StateManagement;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.Operations;

/// <summary>
/// Between topics: the step every topic returns to. Which topic starts next is the protocol
/// engine's choice (there is none yet), so Idle sends nothing and waits.
/// </summary>
internal class Idle : Poct1A2Operation
{
    public override Task<ResponseResult> ReceiveMessage(Poct1A2Message? message, GlobalState globalState, PoctCommands commands) =>
        new ResponseResult(Idle, Poct1A2Message.Empty, globalState).AsTask();
}

/*
 * Waits for the device to answer the greeting: a Noop reply is answered with a Noop, marks the
 * state event-ready and moves to Idle; anything else returns to Idle with no output.
 */
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Commands;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.StateManagement;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.MessagesStructure;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Messages;

namespace Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Operations;


internal class Hello : Operation
{
    public override Task<ResponseResult> ReceiveMessage(Message message, GlobalState state, DiaspectEnhancedCommands commands)
        => Task.FromResult(message is Noop ? new ResponseResult(new Noop(), Idle, GlobalState.SetEventReady(state)) : ResponseResult.Empty(state));
}

using Solrilor.Soldatia.Protocol.POCT1_A2.Messages;
using Solrilor.Soldatia.Protocol.POCT1_A2.Operations;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.StateManagement;

/// <summary>
/// What an operation decided: the message to send (Poct1A2Message.Empty for none), the operation
/// that takes the next message and the new state.
/// </summary>
internal class ResponseResult
{
    public Poct1A2Operation NextOperation { get; }
    public Poct1A2Message Response { get; }
    public GlobalState State { get; }

    public ResponseResult(Poct1A2Operation nextState, Poct1A2Message response, GlobalState state)
    {
        NextOperation = nextState;
        Response = response;
        State = state;
    }

    public Task<ResponseResult> AsTask() => Task.FromResult(this);
}

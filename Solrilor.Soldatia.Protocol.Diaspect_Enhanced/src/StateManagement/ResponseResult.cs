/*
 * Bundles an operation's reply: the output to send, the next operation and the next state.
 */
using Solrilor.Soldatia.Core.ProtocolManagement.Output;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.MessagesStructure;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Operations;
using Solrilor.Soldatia.Core.Exceptions;

namespace Solrilor.Soldatia.Protocol.Diaspect_Enhanced.StateManagement;

internal class ResponseResult
{
    public ProtocolOutput ProtocolOutput { get; }

    public Operation NextOperation { get; }

    public GlobalState NextState { get; }

    /// <summary>
    /// An empty result sends nothing and always returns to Idle while keeping the given state, so
    /// any unmatched message ends the current operation.
    /// </summary>
    public static ResponseResult Empty(GlobalState state) => new(state);
    
    private ResponseResult(GlobalState state)
    {
        ProtocolOutput = ProtocolOutput.Empty;
        NextOperation = Operation.Idle;
        NextState = state;
    }

    public ResponseResult(
        IRequestable request,
        Operation nextOperation,
        GlobalState nextState)
    {
        if (request == null) ThrowHelper.ThrowArgumentNullException(nameof(request));
        if (nextState == null) ThrowHelper.ThrowArgumentNullException(nameof(nextState));
        if (nextOperation == null) ThrowHelper.ThrowArgumentNullException(nameof(nextOperation));

        // After all three arguments pass the null checks, the output is taken from the request
        // once, here at construction.
        ProtocolOutput = request.GetOutput();
        NextOperation = nextOperation;
        NextState = nextState;
    }
}

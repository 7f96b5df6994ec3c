/*
 * Pairs the output an operation produces with the state to use for the next message;
 * HL7.ProcessMessage reads both. AsTask wraps it for operations that finish without awaiting, and
 * AbnormalTermination switches to that operation with no output.
 */
using Solrilor.Soldatia.Core.ProtocolManagement.Output;
using Solrilor.Soldatia.Protocol.HL7.Operations;

namespace Solrilor.Soldatia.Protocol.HL7.StateManagement
{
    internal class ResponseResult
    {
        public ProtocolOutput ProtocolOutput { get; }

        public HL7State NewGlobalState { get; }

        public ResponseResult(ProtocolOutput protocolOutput, HL7State nextState)
        {
            ProtocolOutput = protocolOutput;
            NewGlobalState = nextState;
        }

        public Task<ResponseResult> AsTask()
        {
            return Task.FromResult(this);
        }

        public static ResponseResult AbnormalTermination(HL7State globalState) =>
            new(ProtocolOutput.Empty,
                globalState.ChangeOperation(HL7Operation.AbnormalTermination));
    }
}

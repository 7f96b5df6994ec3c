using Solrilor.Soldatia.Core.ProtocolManagement;
using Solrilor.Soldatia.Core.ProtocolManagement.Output;
using Solrilor.Soldatia.Protocol.HL7.Commands;
using Solrilor.Soldatia.Protocol.HL7.Messages;
using Solrilor.Soldatia.Protocol.HL7.Messages.AbstractMessageEvents;
using Solrilor.Soldatia.Protocol.HL7.StateManagement;
using System.Threading.Channels;

namespace Solrilor.Soldatia.Protocol.HL7.Operations
{
    /// <summary>
    /// Answers the stored query (QRY^Q03) with DSR^Q03 messages: the loaded samples are queued, one
    /// DSR is sent, and each acknowledgment sends the next; the step returns to Idle when the queue
    /// is empty. Anything else is handled as in Idle.
    /// </summary>
    internal class SendSamples : HL7Operation
    {
        public override Task<ResponseResult> ReceiveMessage(HL7Message message, HL7State state, HL7Commands commands, ChannelWriter<ProtocolMessage> messagesChannel)
        {
            switch (message)
            {
                case SamplesLoaded samplesLoaded:
                    state.AddSamplesToSend(samplesLoaded.Samples);
                    return SendNext(state);
                case HL7AckMessage:
                    return SendNext(state);
                case Timeout:
                    return Idle.ReceiveMessage(message, state.ChangeOperation(Idle), commands, messagesChannel);
                default:
                    return Idle.ReceiveMessage(message, state, commands, messagesChannel);
            }
        }

        private static Task<ResponseResult> SendNext(HL7State state)
        {
            state.GetNextSampleToSend(out var sample);

            return (sample == null
                ? new ResponseResult(ProtocolOutput.Empty, state.ChangeOperation(Idle))
                : new ResponseResult(sample.GetOutput(), state)).AsTask();
        }
    }
}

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
    /// Steps entered once Idle has acknowledged and stored a received message and started the timer.
    /// Further messages are answered and stored as Idle does (restarting the timer); the timeout that
    /// follows five quiet seconds saves everything stored, clears it and returns to Idle.
    /// </summary>
    internal abstract class ReceiveAndSave : HL7Operation
    {
        public override async Task<ResponseResult> ReceiveMessage(HL7Message message, HL7State state, HL7Commands commands, ChannelWriter<ProtocolMessage> messagesChannel)
        {
            var result = await Idle.ReceiveMessage(message, state, commands, messagesChannel);

            return message is Timeout
                ? new ResponseResult(result.ProtocolOutput, result.NewGlobalState.StopTimer().ChangeOperation(Idle))
                : result;
        }
    }

    /// <summary>
    /// Unsolicited results (ORU^R01) are being received.
    /// </summary>
    internal class ReceiveResults : ReceiveAndSave { }

    /// <summary>
    /// Observations (OUL^R22) are being received.
    /// </summary>
    internal class ReceiveObservationMessage : ReceiveAndSave { }

    /// <summary>
    /// Laboratory orders (OML^O21) are being received.
    /// </summary>
    internal class ReceiveLaboratoryOrderMessage : ReceiveAndSave { }

    /// <summary>
    /// Financial transactions (DFT^P03) are being received.
    /// </summary>
    internal class ReceiveFinancialTransactionMessage : ReceiveAndSave { }

    /// <summary>
    /// Patients are being received: ADT events, or the reply to the patient query sent from Idle
    /// (ADR^A19 to a QRY^A19, RTB^Z76 to a QBP^Z75). A query reply is stored and restarts the timer.
    /// </summary>
    internal class ReceivePatients : ReceiveAndSave
    {
        public override Task<ResponseResult> ReceiveMessage(HL7Message message, HL7State state, HL7Commands commands, ChannelWriter<ProtocolMessage> messagesChannel)
            => message switch
            {
                HL7AdrMessage adrMessage =>
                    new ResponseResult(ProtocolOutput.Empty,
                        state.StartTimer(messagesChannel).AddPatients(adrMessage)).AsTask(),
                HL7RtbZ76Message rtbMessage =>
                    new ResponseResult(ProtocolOutput.Empty,
                        state.StartTimer(messagesChannel).AddPatients(rtbMessage)).AsTask(),
                _ => base.ReceiveMessage(message, state, commands, messagesChannel)
            };
    }
}

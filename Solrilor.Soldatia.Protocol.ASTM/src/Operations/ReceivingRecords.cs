/*
 * Handles each incoming message while a record sequence is being received. Header, patient, order
 * and result records are acknowledged, appended to the shared record queue and keep this operation
 * active. A termination record is acknowledged, appended and hands over to ReceiveMessage.
 * Anything that is not one of these records gets a NAK, empties the queue and returns to Idle,
 * discarding the records collected so far.
 */
using Solrilor.Soldatia.Core.ProtocolManagement;
using Solrilor.Soldatia.Core.ProtocolManagement.Output;

using Solrilor.Soldatia.Protocol.ASTM.Commands;
using Solrilor.Soldatia.Protocol.ASTM.Operations.Structure;

using Solrilor.Soldatia.Protocol.ASTM.Records;
using Solrilor.Soldatia.Protocol.ASTM.Utils;

using System.Text;

namespace Solrilor.Soldatia.Protocol.ASTM.Operations
{
    internal class ReceivingRecords : Structure.Operation
    {
        public override Task<OperationResult> Process(ProtocolMessage message, GlobalState globalState, AstmCommands commands)
        {
            OperationResult result;
            switch (message)
            {
                // The cases are tried in order, each calling IsRecord with the session's encoding,
                // so a message is tried as each record type until one matches.
                case { } when message.IsRecord(globalState.Encoding, out Header? header):
                    result = new(
                        new ProtocolOutput(ProtocolCommand.ACK),
                        globalState.EnqueueRecord(header!),
                        ReceivingRecords);
                    break;
                case { } when message.IsRecord(globalState.Encoding, out Patient? patient):
                    result = new(
                        new ProtocolOutput(ProtocolCommand.ACK),
                        globalState.EnqueueRecord(patient!),
                        ReceivingRecords);
                    break;
                case { } when message.IsRecord(globalState.Encoding, out Order? order):
                    result = new(
                        new ProtocolOutput(ProtocolCommand.ACK),
                        globalState.EnqueueRecord(order!),
                        ReceivingRecords);
                    break;
                case { } when message.IsRecord(globalState.Encoding, out Result? r):
                    result = new(
                        new ProtocolOutput(ProtocolCommand.ACK),
                        globalState.EnqueueRecord(r!),
                        ReceivingRecords);
                    break;
                // Only the termination record changes the next operation, so the queue handed on
                // holds the whole sequence up to and including it.
                case { } when message.IsRecord(globalState.Encoding, out Termination? termination):
                    result = new(
                        new ProtocolOutput(ProtocolCommand.ACK),
                        globalState.EnqueueRecord(termination!),
                        ReceiveMessage);
                    break;
                default:
                    result = new(
                        new ProtocolOutput(ProtocolCommand.NAK),
                        globalState.Clear(),
                        Idle);
                    break;
            }

            return Task.FromResult(result);

        }
    }
}

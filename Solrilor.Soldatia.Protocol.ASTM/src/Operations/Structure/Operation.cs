/*
 * Defines the state machine pieces for the ASTM protocol. Each Operation processes one message and
 * returns an OperationResult naming the output to send, the state to keep and the operation for
 * the next message. GlobalState carries the text encoding and the queue of records received so
 * far.
 */
using Solrilor.Soldatia.Core.ProtocolManagement;
using Solrilor.Soldatia.Core.ProtocolManagement.Output;
using Solrilor.Soldatia.Protocol.ASTM.Commands;
using Solrilor.Soldatia.Protocol.ASTM.Operations.Structure;
using System.Collections.Concurrent;
using System.Text;

namespace Solrilor.Soldatia.Protocol.ASTM.Operations.Structure
{
    internal class GlobalState
    {
        public Encoding Encoding { get; }

        public ConcurrentQueue<Records.AstmRecord> CurrentRecords { get; }

        public GlobalState(Encoding encoding, ConcurrentQueue<Records.AstmRecord> currentRecords)
        {
            Encoding = encoding;
            CurrentRecords = currentRecords;
        }

        public GlobalState EnqueueRecord(Records.AstmRecord record)
        {
            // The queue is changed in place, and the returned GlobalState wraps the same queue, so
            // the old and new states both see the added record. Clear behaves the same way.
            CurrentRecords.Enqueue(record);
            return new GlobalState(Encoding, CurrentRecords);
        }

        public GlobalState Clear()
        {
            CurrentRecords.Clear();
            return new GlobalState(Encoding, CurrentRecords);
        }
    }

    internal abstract class Operation
    {
        public abstract Task<OperationResult> Process(ProtocolMessage message, GlobalState globalState, AstmCommands commands);

        /// <summary>
        /// Shared single instances that operations name as their next step.
        /// </summary>
        public static Idle Idle { get; } = new();
        public static ReceivingRecords ReceivingRecords = new();
        public static ReceiveMessage ReceiveMessage = new();
    }

    internal class OperationResult
    {
        public ProtocolOutput Output { get; }

        public GlobalState NextState { get; }

        public Operation NextOperation { get; }

        public OperationResult(ProtocolOutput output, GlobalState nextState, Operation nextOperation)
        {
            Output = output;
            NextState = nextState;
            NextOperation = nextOperation;
        }
    }
}

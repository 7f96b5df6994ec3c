/*
 * Base for the operation objects that a protocol state switches between as HL7 messages arrive.
 * Each concrete operation is created once here and shared. Handlers move between operations by
 * passing one of these instances to ChangeOperation.
 */
using Solrilor.Soldatia.Core.ProtocolManagement;
using Solrilor.Soldatia.Core.ProtocolManagement.Output;
using Solrilor.Soldatia.Protocol.HL7.Commands;
using Solrilor.Soldatia.Protocol.HL7.Messages;
using Solrilor.Soldatia.Protocol.HL7.StateManagement;
using System.Threading.Channels;
using System.Threading.Tasks;

namespace Solrilor.Soldatia.Protocol.HL7.Operations
{
    internal abstract class HL7Operation
    {
        /// <summary>
        /// These singletons hold no fields of their own, so one instance of each can serve every
        /// state. They are compared and passed by reference.
        /// </summary>
        public static HL7Operation Idle { get; } = new Idle();
        public static HL7Operation ReceiveResults { get; } = new ReceiveResults();
        public static HL7Operation SendSamples { get; } = new SendSamples();
        public static HL7Operation AbnormalTermination { get; } = new AbnormalTermination();
        public static HL7Operation Hello { get; } = new Hello();
        public static HL7Operation ReceivePatients { get; } = new ReceivePatients();
        public static HL7Operation ReceiveObservationMessage { get; } = new ReceiveObservationMessage();
        public static HL7Operation ReceiveLaboratoryOrderMessage { get; } = new ReceiveLaboratoryOrderMessage();
        public static HL7Operation ReceiveFinancialTransactionMessage { get; } = new ReceiveFinancialTransactionMessage();

        /// <summary>
        /// Implementations return the output to emit together with the next state, rather than
        /// mutating the state they were given. The shown handlers complete synchronously through
        /// AsTask.
        /// </summary>
        public abstract Task<ResponseResult> ReceiveMessage(HL7Message message, HL7State state, HL7Commands commands, ChannelWriter<ProtocolMessage> messagesChannel);
    }
}

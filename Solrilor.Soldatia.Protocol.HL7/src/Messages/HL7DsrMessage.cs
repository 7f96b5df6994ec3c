/*
 * Holds a message that is either parsed from incoming segments or built as the answer to a
 * received query, and serializes it to a framed UTF-8 command. Parsing keeps the last segment of
 * each single kind and every DSP in order, and it requires a QRD. The build constructor copies the
 * query's QRD and QRF. It then fills in an accepting MSA, an empty ERR, a QAK and a DSC
 * continuation pointer around the supplied display lines.
 */
using Solrilor.Soldatia.Core.Exceptions;
using Solrilor.Soldatia.Core.ProtocolManagement.Output;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.Constants;
using Solrilor.Soldatia.Protocol.HL7.Segments;
using Solrilor.Soldatia.Protocol.HL7.Segments.DataSegment;
using Solrilor.Soldatia.Protocol.HL7.Segments.General;
using Solrilor.Soldatia.Protocol.HL7.Segments.Query;
using System.Text;
using MessageHeader = Solrilor.Soldatia.Protocol.HL7.Commands.Models.MessageHeader;

namespace Solrilor.Soldatia.Protocol.HL7.Messages
{
    internal class HL7DsrMessage : HL7Message
    {
        public HL7MsaSegment? Acknowledge { get; }
        public HL7ErrSegment? Error { get; }
        public HL7QakSegment? QueryAck { get; }
        public HL7QrdSegment Query { get; }
        public HL7QrfSegment? Filter { get; }
        public List<HL7DspSegment>? DataSegments { get; }
        public HL7DscSegment? DataContinue { get; }

        public HL7DsrMessage(in ReadOnlySpan<byte> header, IEnumerable<byte[]> segments)
            : base(in header)
        {
            // Each single-valued property takes the last matching segment, and segments of other
            // kinds are ignored.
            foreach (var segment in segments)
            {
                switch (HL7Segment.Create(segment.AsSpan()))
                {
                    case HL7MsaSegment msa:
                        Acknowledge = msa;
                        break;
                    case HL7ErrSegment err:
                        Error = err;
                        break;
                    case HL7QakSegment qak:
                        QueryAck = qak;
                        break;
                    case HL7QrdSegment qrd:
                        Query = qrd;
                        break;
                    case HL7QrfSegment qrf:
                        Filter = qrf;
                        break;
                    case HL7DspSegment dsp:
                        // DataSegments stays null when no DSP arrives, and GetBytes treats that as
                        // no data lines.
                        DataSegments ??= new List<HL7DspSegment>();
                        DataSegments.Add(dsp);
                        break;
                    case HL7DscSegment dsc:
                        DataContinue = dsc;
                        break;
                }
            }
            if (Header is null)
                ThrowHelper.ThrowArgumentException($"{nameof(Header)} cannot be null");
            if (Query is null)
                ThrowHelper.ThrowArgumentException($"{nameof(Query)} cannot be null");
        }

        public HL7DsrMessage(MessageHeader header, HL7QryMessage receivedQRY, int continuedNumber, List<Commands.Models.DisplayData> dataSegments)
            : base(header)
        {
            DataSegments = dataSegments.ConvertAll(ds => new HL7DspSegment(ds));
            // The acknowledgement echoes the received message control id, falling back to "1" when
            // that id is null.
            MessageAcknowledgment ackMessage = new MessageAcknowledgment(MessageStatus.Accepted, receivedQRY.Header.MessageControlId.Value ?? "1") { TextMessage = "Message Accepted", ErrorCondition = "0" };
            Acknowledge = new HL7MsaSegment(ackMessage);

            Error = new HL7ErrSegment(new Commands.Models.Error(new Commands.Models.CodedWithExceptions(), string.Empty));
            QueryAck = new HL7QakSegment("SR", QueryStatus.Ok);
            // Query and Filter take the received query's own segment objects, so its QRD and QRF
            // are written back unchanged.
            Query = receivedQRY.Query;
            Filter = receivedQRY.Filter;
            // The continuation number is written as its decimal text; for example, 3 becomes "3".
            DataContinue = new HL7DscSegment(new ContinuationPointer { ContinuationPointerValue = continuedNumber.ToString() });
        }

        public ProtocolOutput GetOutput() => new ProtocolOutput(new ProtocolCommand(GetBytes()));

        /// <summary>
        /// Parts are joined in the fixed order MSH, MSA, ERR, QAK, QRD, QRF, DSPs, DSC between STX
        /// and ETX, followed by CR. A null optional segment interpolates as empty text, so it is
        /// simply omitted.
        /// </summary>
        public byte[] GetBytes()
        {
            var msh = Header.GetStringFrame();
            var msa = Acknowledge?.GetStringFrame();
            var err = Error?.GetStringFrame();
            var qak = QueryAck?.GetStringFrame();
            var qrd = Query.GetStringFrame();
            var qrf = Filter?.GetStringFrame();
            var dsrs = DataSegments != null ? string.Join(string.Empty, DataSegments.Select(ds => ds.GetStringFrame())) : string.Empty;
            var dsc = DataContinue?.GetStringFrame();

            var value = $"{Delimiters.STX}{msh}{msa}{err}{qak}{qrd}{qrf}{dsrs}{dsc}{Delimiters.ETX}{Delimiters.CR}";
            return Encoding.UTF8.GetBytes(value);
        }
    }
}

/*
 * Holds a message that is either parsed from raw segments or assembled from parts, and writes it
 * back out as a framed byte command or as a string. Parsing keeps EVN, PID and PD1 directly and
 * splits everything else into groups. Each group is opened by a PV1, ORC or FT1 segment and holds
 * the segments that follow it until the next opener. Each closed group becomes a DftVisit, a
 * DftCommonOrder or a DftFinancial. Output always writes the parts in a fixed order, so a parsed
 * message may be re-emitted with its groups reordered.
 */
using Solrilor.Soldatia.Core.Exceptions;
using Solrilor.Soldatia.Core.ProtocolManagement.Output;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Dft;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Mappers.Dft;
using Solrilor.Soldatia.Protocol.HL7.Constants;
using Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Dft;
using Solrilor.Soldatia.Protocol.HL7.Segments;
using Solrilor.Soldatia.Protocol.HL7.Segments.General;
using Solrilor.Soldatia.Protocol.HL7.Segments.Patient;
using System.Text;
using MessageHeader = Solrilor.Soldatia.Protocol.HL7.Commands.Models.MessageHeader;

namespace Solrilor.Soldatia.Protocol.HL7.Messages
{
    internal class HL7DftMessage : HL7Message
    {
        public HL7EvnSegment EventType { get; }
        public HL7PidSegment PatientIdentification { get; }
        public HL7Pd1Segment? AdditionalDemographic { get; }
        public DftVisit? Visit { get; private set; }
        public List<DftCommonOrder>? CommonOrders { get; private set; }
        public List<DftFinancial> Financials { get; private set; }

        /// <summary>
        /// Both build constructors copy the sequences into lists. financials is required, while a
        /// null commonOrders leaves CommonOrders null, which the output methods skip.
        /// </summary>
        public HL7DftMessage(HL7MshSegment header, HL7EvnSegment eventType, HL7PidSegment patientIdentification, IEnumerable<DftFinancial> financials, HL7Pd1Segment? additionalDemographic = null, DftVisit? visit = null, IEnumerable<DftCommonOrder>? commonOrders = null)
            : base(header)
        {
            this.EventType = eventType;
            this.PatientIdentification = patientIdentification;
            this.AdditionalDemographic = additionalDemographic;
            this.Visit = visit;
            this.CommonOrders = commonOrders?.ToList();
            this.Financials = financials.ToList();
        }

        /// <summary>
        /// Same as the constructor above, except that the base class builds the MSH segment from
        /// the header model.
        /// </summary>
        public HL7DftMessage(MessageHeader header, HL7EvnSegment eventType, HL7PidSegment patientIdentification, IEnumerable<DftFinancial> financials, HL7Pd1Segment? additionalDemographic = null, DftVisit? visit = null, IEnumerable<DftCommonOrder>? commonOrders = null)
            : base(header)
        {
            this.EventType = eventType;
            this.PatientIdentification = patientIdentification;
            this.AdditionalDemographic = additionalDemographic;
            this.Visit = visit;
            this.CommonOrders = commonOrders?.ToList();
            this.Financials = financials.ToList();
        }

        public HL7DftMessage(in ReadOnlySpan<byte> header, IEnumerable<byte[]> segments)
            : base(in header)
        {
            // transaction collects the raw bytes of the current group, and flag records which
            // opener began it; Unknown means no group is open yet.
            var transaction = new List<byte[]>();
            MessageType flag = MessageType.Unknown;

            // For PID, PV1, X, FT1, Y, FT1 the groups are [PV1, X], [FT1, Y] and [FT1], which give
            // one Visit and two Financials.
            foreach (var segment in segments)
            {
                var record = HL7Segment.Create(segment.AsSpan());

                switch (record)
                {
                    case HL7EvnSegment evn:
                        EventType = evn;
                        break;
                    case HL7PidSegment pid:
                        PatientIdentification = pid;
                        break;
                    case HL7Pd1Segment pd1:
                        AdditionalDemographic = pd1;
                        break;
                    case HL7Pv1Segment pv1:
                        // Close the previous group before starting this one. CreateSegments reads
                        // transaction, so it must run before the Clear.
                        CreateSegments(flag, transaction);
                        flag = MessageType.PV1; // Set flag
                        transaction.Clear();

                        transaction.Add(segment);
                        break;
                    case HL7OrcSegment orc:
                        CreateSegments(flag, transaction);
                        flag = MessageType.ORC; // Set flag
                        transaction.Clear();

                        transaction.Add(segment);
                        break;
                    case HL7Ft1Segment ft1:
                        CreateSegments(flag, transaction);
                        flag = MessageType.FT1; // Set flag
                        transaction.Clear();

                        transaction.Add(segment);
                        break;
                    // Non-opening segments join the current group. Those seen before the first
                    // opener sit under Unknown and are dropped at the first flush.
                    default:
                        transaction.Add(segment);
                        break;
                }
            }
            // The last group has no following opener, so it is flushed here.
            CreateSegments(flag, transaction);

            if (Header == null)
                ThrowHelper.ThrowArgumentException($"{nameof(Header)} cannot be null");
            if (EventType == null)
                ThrowHelper.ThrowArgumentException($"{nameof(EventType)} cannot be null");
            if (PatientIdentification == null)
                ThrowHelper.ThrowArgumentException($"{nameof(PatientIdentification)} cannot be null");
            // Financials is only set by an FT1 flush, so a message with no FT1 segment fails here.
            if (Financials == null)
                ThrowHelper.ThrowArgumentException($"{nameof(Financials)} cannot be null");
        }

        /// <summary>
        /// The mapper works from this parsed message and may return null.
        /// </summary>
        public DetailFinancialTransaction? GetDeviceResults() => DetailFinancialTransactionMapper.Instance.Map(this);

        /// <summary>
        /// Segments are written in a fixed order (MSH, EVN, PID, optional PD1, visit, orders,
        /// financials) between STX and ETX, followed by a trailing CR, and the text is then encoded
        /// as UTF-8.
        /// </summary>
        public ProtocolOutput GetOutput()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(Delimiters.STX);
            sb.Append(Header.GetStringFrame());
            sb.Append(EventType.GetStringFrame());
            sb.Append(PatientIdentification.GetStringFrame());
            if (AdditionalDemographic != null)
                sb.Append(AdditionalDemographic.GetStringFrame());
            if (Visit != null)
            {
                sb.Append(Visit.GetStringFrames());
            }

            CommonOrders?.ForEach(s => sb.Append(s.GetStringFrames()));
            this.Financials.ForEach(f => sb.Append(f.GetStringFrames()));
            sb.Append(Delimiters.ETX);
            sb.Append(Delimiters.CR);
            return new ProtocolOutput(new ProtocolCommand(Encoding.UTF8.GetBytes(sb.ToString())));
        }

        /// <summary>
        /// Produces the same text as GetOutput up to the financials: it starts with STX but has no
        /// closing ETX or CR.
        /// </summary>
        public string GetStringFrames()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(Delimiters.STX);
            sb.Append(Header.GetStringFrame());
            sb.Append(EventType.GetStringFrame());
            sb.Append(PatientIdentification.GetStringFrame());
            if (AdditionalDemographic != null)
                sb.Append(AdditionalDemographic.GetStringFrame());
            if (Visit != null)
            {
                sb.Append(Visit.GetStringFrames());
            }

            CommonOrders?.ForEach(s => sb.Append(s.GetStringFrames()));
            this.Financials.ForEach(f => sb.Append(f.GetStringFrames()));
            return sb.ToString();
        }

        /// <summary>
        /// A second PV1 group replaces Visit, while ORC and FT1 groups accumulate in arrival order.
        /// An Unknown flag builds nothing.
        /// </summary>
        private void CreateSegments(MessageType flag, List<byte[]> segments)
        {
            switch (flag)
            {
                case MessageType.PV1:
                    this.Visit = new DftVisit(segments);
                    break;
                case MessageType.ORC:
                    this.CommonOrders ??= new List<DftCommonOrder>();
                    this.CommonOrders.Add(new DftCommonOrder(segments));
                    break;
                case MessageType.FT1:
                    this.Financials ??= new List<DftFinancial>();
                    this.Financials.Add(new DftFinancial(segments));
                    break;
            }
        }
    }
}

/*
 * Models a laboratory order message made of an optional patient, header-level notes, orders and
 * optional devices. Two constructors take these parts directly. The raw-segment constructor splits
 * the segments into sections: each PID, ORC or DEV starts a new section, the segments up to the
 * next such one are buffered, and CreateSegments turns each finished buffer into a patient, an
 * order or a device. GetOutput writes the parts back in a fixed order, and GetDeviceResults hands
 * the instance to a mapper.
 */
using Solrilor.Soldatia.Core.ProtocolManagement.Output;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Mappers.Oml;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Oml;
using Solrilor.Soldatia.Protocol.HL7.Constants;
using MessageType = Solrilor.Soldatia.Protocol.HL7.Constants.MessageType;
using Solrilor.Soldatia.Protocol.HL7.Messages.Helpers;
using Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Oml;
using Solrilor.Soldatia.Protocol.HL7.Segments;
using Solrilor.Soldatia.Protocol.HL7.Segments.General;
using Solrilor.Soldatia.Protocol.HL7.Segments.Patient;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Solrilor.Soldatia.Protocol.HL7.Messages
{
    internal class HL7OmlMessage : HL7Message
    {
        public OmlPatient? Patient { get; private set; }
        public List<HL7NteSegment>? NteSegments { get; private set; }
        public List<OmlOrder>? Orders { get; private set; }
        public List<OmlDevice>? Devices { get; private set; }


        public HL7OmlMessage(MessageHeader header,
        IEnumerable<OmlOrder> orders,
        List<HL7NteSegment>? nteSegments = default,
        OmlPatient? patient = default,
        IEnumerable<OmlDevice>? devices = default)
        : base(header)
        {
            // The orders are copied into a new list right away, so later changes to the caller's
            // sequence do not reach this message.
            Orders = orders.ToList();
            NteSegments = nteSegments;
            Patient = patient;
            Devices = (devices is not null) ? devices.ToList() : null;
        }

        /// <summary>
        /// This overload leaves NteSegments null, and GetOutput then writes no header notes.
        /// </summary>
        public HL7OmlMessage(HL7MshSegment header, IEnumerable<OmlOrder> orders, OmlPatient? patient = default, IEnumerable<OmlDevice>? devices = default) : base(header)
        {
            Patient = patient;
            Orders = orders.ToList();
            Devices = (devices is not null) ? devices.ToList() : null;
        }

        public HL7OmlMessage(in ReadOnlySpan<byte> header, List<byte[]> segments)
            : base(in header)
        {
            // A single buffer is reused for every section. After each section is handed to
            // CreateSegments, the buffer is cleared and starts over with the new boundary segment.
            List<byte[]> buffer = new();
            // The type stays Unknown until the first PID, ORC or DEV. While it does, NTEs become
            // header notes, and any other segment is buffered but later dropped, because
            // CreateSegments ignores Unknown.
            MessageType currentSectionType = MessageType.Unknown;
            NteSegments = new List<HL7NteSegment>();
            foreach (var segment in segments)
            {
                HL7Segment otherSegment = HL7Segment.Create(segment);

                switch (otherSegment)
                {
                    case HL7PidSegment:
                        // This flushes the previous section before a new one starts with this PID
                        // as its first segment. The ORC and DEV cases below do the same.
                        CreateSegments(currentSectionType, buffer);
                        currentSectionType = MessageType.PID;
                        buffer.Clear();
                        buffer.Add(segment);
                        continue;
                    case HL7OrcSegment:
                        CreateSegments(currentSectionType, buffer);
                        currentSectionType = MessageType.ORC;
                        buffer.Clear();
                        buffer.Add(segment);
                        continue;
                    case HL7DevSegment:
                        CreateSegments(currentSectionType, buffer);
                        currentSectionType = MessageType.DEV;
                        buffer.Clear();
                        buffer.Add(segment);
                        continue;
                    // Once a section has started, an NTE falls to default and stays with that
                    // section's segments.
                    case HL7NteSegment nte when currentSectionType is MessageType.Unknown:
                        NteSegments.Add(nte);
                        continue;
                    default:
                        // Any other segment, such as an OBR, joins the current section's buffer.
                        buffer.Add(segment);
                        continue;
                }
            }
            // This flushes the last section, because no later boundary segment closes it.
            CreateSegments(currentSectionType, buffer);
            // Orders is set only by an ORC section, so input with a patient or devices but no ORC
            // throws here.
            if (Orders is null)
            {
                Core.Exceptions.ThrowHelper.ThrowArgumentNullException(nameof(Orders));
            }
        }

        public ProtocolOutput GetOutput()
        {
            // Output order: start block, MSH, header notes, patient, orders, devices, then end
            // block and CR.
            StringBuilder builder = new();
            builder.Append(StaticFlags.Frame.MessageStartBlock);
            builder.Append(Header.GetStringFrame());
            NteSegments?.ForEach(nte => builder.Append(nte.GetStringFrame()));
            if (Patient is not null)
            {
                builder.Append(Patient.GetStringFrames());
            }
            // Every constructor either sets Orders or throws when it is null, which is what the
            // null-forgiving operator relies on.
            Orders!.ForEach(s => builder.Append(s.GetStringFrames()));
            Devices?.ForEach(d => builder.Append(d.GetStringFrames()));
            builder.Append(StaticFlags.Frame.MessageEndBlock).Append(Delimiters.CR);
            ReadOnlyMemory<byte> command = Encoding.UTF8.GetBytes(builder.ToString());
            return new(new(command));
        }

        public LaboratoryOrderMessage GetDeviceResults()
            => LaboratoryOrderMessageMapper.Instance.Map(this);

        void CreateSegments(MessageType flag, List<byte[]> segments)
        {
            switch (flag)
            {
                case MessageType.Unknown:
                    return;
                case MessageType.PID:
                    // A second PID section replaces the earlier patient.
                    Patient = new(segments);
                    break;
                case MessageType.ORC:
                    // The lists are created on first use, so Orders and Devices stay null until a
                    // section of that kind appears.
                    Orders ??= new();
                    Orders.Add(new(segments));
                    break;
                case MessageType.DEV:
                    Devices ??= new();
                    Devices.Add(new(segments));
                    break;
                default:
                    break;
            }
        }
    }
}

/*
 * Represents an OUL laboratory message as groups of segments: an optional patient, a list of
 * specimens, optional devices and an optional continuation pointer. Parsing from bytes splits the
 * segment stream at each PID, SPM, DEV or DSC segment and passes each collected group of raw bytes
 * to OulPatient, OulSpecimen or OulDevice. The message can also be built from models using either
 * header form. Output writes the header, then the patient, specimens, devices and DSC in that
 * fixed order, whatever order the segments arrived in. Only GetOutput adds ETX and CR and encodes
 * the result.
 */
using Solrilor.Soldatia.Core.ProtocolManagement.Output;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Oul;
using Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Oul;
using Solrilor.Soldatia.Protocol.HL7.Segments;
using Solrilor.Soldatia.Protocol.HL7.Segments.DataSegment;
using Solrilor.Soldatia.Protocol.HL7.Segments.Patient;
using Solrilor.Soldatia.Protocol.HL7.Segments.Specimen;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ProtocolMessageHeader = Solrilor.Soldatia.Protocol.HL7.Commands.Models.MessageHeader;
using Constants = Solrilor.Soldatia.Protocol.HL7.Constants;
using General = Solrilor.Soldatia.Protocol.HL7.Segments.General;

namespace Solrilor.Soldatia.Protocol.HL7.Messages
{
    internal class HL7OulMessage : HL7Message
    {
        public OulPatient? Patient { get; private set; }

        public List<OulSpecimen> Specimens { get; private set; }

        public List<OulDevice>? Devices { get; private set; }

        public HL7DscSegment? ContinuationPointer { get; }

        /// <summary>
        /// Specimens is enumerated at once with ToList. Devices stay null when none are given, and
        /// the output methods then skip them.
        /// </summary>
        public HL7OulMessage(ProtocolMessageHeader header, IEnumerable<OulSpecimen> specimens,
            OulPatient? patient = null, IEnumerable<OulDevice>? devices = null, HL7DscSegment? continuePointerSegment = null) : base(header)
        {
            Patient = patient;
            Specimens = specimens.ToList();
            Devices = devices?.ToList();
            ContinuationPointer = continuePointerSegment;
        }

        public HL7OulMessage(General.HL7MshSegment header, IEnumerable<OulSpecimen> specimens,
            OulPatient? patient = null, IEnumerable<OulDevice>? devices = null, HL7DscSegment? continuePointerSegment = null) : base(header)
        {
            Patient = patient;
            Specimens = specimens.ToList();
            Devices = devices?.ToList();
            ContinuationPointer = continuePointerSegment;
        }

        /// <summary>
        /// Works as a grouping state machine: messageType names the kind of group being collected,
        /// and collectedSegments holds that group's raw bytes, starting with the segment that
        /// opened it. For example, PID, PV1, SPM, OBX, OBX, DEV gives a patient group of PID and
        /// PV1, a specimen group of SPM and two OBX, and a device group holding DEV alone.
        /// </summary>
        public HL7OulMessage(in ReadOnlySpan<byte> header, IEnumerable<byte[]> segments) : base(in header)
        {
            Specimens = new List<OulSpecimen>();
            var collectedSegments = new List<byte[]>();
            // Unknown means no group is open, so any segments before the first PID, SPM or DEV are
            // collected and then thrown away at the first flush.
            var messageType = Constants.MessageType.Unknown;

            foreach (var segment in segments)
            {
                var hl7Segment = HL7Segment.Create(segment);
                switch (hl7Segment)
                {
                    case HL7PidSegment:
                        // The previous group is flushed before the list is cleared, so the group
                        // that is closing still receives its segments.
                        CreateSegments(messageType, collectedSegments);
                        messageType = Constants.MessageType.PID;
                        collectedSegments.Clear();
                        collectedSegments.Add(segment);
                        break;
                    case HL7SpmSegment:
                        CreateSegments(messageType, collectedSegments);
                        messageType = Constants.MessageType.SPM;
                        collectedSegments.Clear();
                        collectedSegments.Add(segment);
                        break;
                    case General.HL7DevSegment:
                        CreateSegments(messageType, collectedSegments);
                        messageType = Constants.MessageType.DEV;
                        collectedSegments.Clear();
                        collectedSegments.Add(segment);
                        break;
                    // A DSC closes the current group and resets the state to Unknown. Segments
                    // after it are collected but never built into a group unless a new PID, SPM or
                    // DEV opens one.
                    case HL7DscSegment dscSegment:
                        CreateSegments(messageType, collectedSegments);
                        messageType = Constants.MessageType.Unknown;
                        collectedSegments.Clear();
                        ContinuationPointer = dscSegment;
                        break;
                    default:
                        collectedSegments.Add(segment);
                        break;
                }
            }
            // Flushes the final group, since no later boundary segment closes it.
            CreateSegments(messageType, collectedSegments);
        }

        /// <summary>
        /// Like the other messages, this frame ends with ETX and CR.
        /// </summary>
        public ProtocolOutput GetOutput()
        {
            StringBuilder sb = new();

            sb.Append(Constants.Delimiters.STX);
            sb.Append(Header!.GetStringFrame());
            if (Patient != null)
            {
                sb.Append(Patient.GetStringFrames());
            }
            Specimens.ForEach(s => sb.Append(s.GetStringFrames()));
            Devices?.ForEach(d => sb.Append(d.GetStringFrames()));
            if (ContinuationPointer != null)
            {
                sb.Append(ContinuationPointer.GetStringFrame());
            }
            sb.Append(Constants.Delimiters.ETX);
            sb.Append(Constants.Delimiters.CR);
            return new ProtocolOutput(new ProtocolCommand(Encoding.UTF8.GetBytes(sb.ToString())));
        }

        /// <summary>
        /// Writes the same sequence as GetOutput but without ETX and CR, and returns it as a string
        /// rather than encoded bytes.
        /// </summary>
        public string GetStringFrames()
        {
            StringBuilder sb = new();

            sb.Append(Constants.Delimiters.STX);
            sb.Append(Header!.GetStringFrame());
            if (Patient != null)
            {
                sb.Append(Patient.GetStringFrames());
            }
            Specimens.ForEach(s => sb.Append(s.GetStringFrames()));
            Devices?.ForEach(d => sb.Append(d.GetStringFrames()));
            if (ContinuationPointer != null)
            {
                sb.Append(ContinuationPointer.GetStringFrame());
            }

            return sb.ToString();
        }

        /// <summary>
        /// Mapping to the observation model is handed to the shared mapper instance, which is given
        /// this message.
        /// </summary>
        public Commands.Models.Oul.ObservationMessage GetDeviceResults()
        {
            return Commands.Models.Mappers.Oul.ObservationMessageMapper.Instance.Map(this);
        }
        private void CreateSegments(Constants.MessageType flag, List<byte[]> segments)
        {
            // Unknown marks that no group is open, so flushing it builds nothing.
            if (flag == Constants.MessageType.Unknown)
            {
                return;
            }
            switch (flag)
            {
                case Constants.MessageType.PID:
                    // Patient is overwritten, so if several PID groups appear only the last one is
                    // kept.
                    Patient = new OulPatient(segments);
                    break;
                case Constants.MessageType.SPM:
                    // Specimens starts as an empty list in the byte constructor, so a message
                    // without SPM segments keeps an empty list.
                    Specimens.Add(new OulSpecimen(segments));
                    break;
                case Constants.MessageType.DEV:
                    // Devices stays null until the first DEV group, just as in the model
                    // constructors when no devices are given.
                    Devices ??= new List<OulDevice>();
                    Devices.Add(new OulDevice(segments));
                    break;
            }
        }
    }
}

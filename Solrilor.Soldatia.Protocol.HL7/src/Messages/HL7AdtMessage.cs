/*
 * Parses a message from its raw segments, keeping the EVN, PID and PV1 segments and ignoring every
 * other kind. After the scan, the parsed MSH and all three kept segments must carry values, or the
 * constructor throws. The trigger event from the MSH then picks which patient model is built from
 * those three values.
 */
using Solrilor.Soldatia.Core.Exceptions;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Adt;
using Solrilor.Soldatia.Protocol.HL7.Constants;
using Solrilor.Soldatia.Protocol.HL7.Segments;
using Solrilor.Soldatia.Protocol.HL7.Segments.General;
using Solrilor.Soldatia.Protocol.HL7.Segments.Patient;
using System.Collections.Generic;

namespace Solrilor.Soldatia.Protocol.HL7.Messages
{
    internal class HL7AdtMessage : HL7Message
    {
        public HL7EvnSegment Event { get; }
        public HL7PidSegment PatientIdentification { get; }
        public HL7Pv1Segment PatientVisit { get; }
        public RegisterPatient RegisterPatient { get; }
        public UpdatePatient UpdatePatient { get; }
        public TransferPatient TransferPatient { get; }
        public DischargePatient DischargePatient { get; }

        public HL7AdtMessage(in ReadOnlySpan<byte> header, IEnumerable<byte[]> segments)
            : base(in header)
        {
            // When a segment kind repeats, the last occurrence wins, so only one EVN, one PID and
            // one PV1 reach the models.
            foreach (var segment in segments)
            {
                // Segments of any other kind match no case and fall through untouched.
                switch (HL7Segment.Create(segment.AsSpan()))
                {
                    case HL7EvnSegment evn:
                        Event = evn;
                        break;
                    case HL7PidSegment pid:
                        PatientIdentification = pid;
                        break;
                    case HL7Pv1Segment pv1:
                        PatientVisit = pv1;
                        break;
                }
            }

            // These checks run after the loop because the segments may arrive in any order. A
            // message that lacks a PV1, for example, fails here even when its EVN and PID are
            // valid.
            if (Header is null || Header?.Value is null)
                ThrowHelper.ThrowArgumentException($"{nameof(Header)} cannot be null");
            if (Event is null || Event?.Value is null)
                ThrowHelper.ThrowArgumentException($"{nameof(Event)} cannot be null");
            if (PatientIdentification is null || PatientIdentification?.Value is null)
                ThrowHelper.ThrowArgumentException("Patient Identification cannot be null");
            if (PatientVisit is null || PatientVisit?.Value is null)
                ThrowHelper.ThrowArgumentException("Patient Visit cannot be null");

            // Only A01, A02, A03, A04 and A08 build a model, and each builds exactly one (an
            // admission registers the patient, as A04 does). Any other trigger event passes
            // validation but leaves all four model properties null.
            switch (Header.Value.MessageType.TriggerEvent)
            {
                case EventType.A02:
                    // Each model receives the already-checked Value of each segment, so it never
                    // sees a null segment value.
                    this.TransferPatient = new TransferPatient(Event.Value, PatientIdentification.Value, PatientVisit.Value);
                    break;
                case EventType.A03:
                    this.DischargePatient = new DischargePatient(Event.Value, PatientIdentification.Value, PatientVisit.Value);
                    break;
                case EventType.A01:
                case EventType.A04:
                    this.RegisterPatient = new RegisterPatient(Event.Value, PatientIdentification.Value, PatientVisit.Value);
                    break;
                case EventType.A08:
                    this.UpdatePatient = new UpdatePatient(Event.Value, PatientIdentification.Value, PatientVisit.Value);
                    break;
            }
        }
    }
}

/*
 * Builds an ORU observation message in two directions: from raw segment bytes it parses each
 * segment and nests patient, order, result and specimen data into an UnsolicitedObservation tree
 * while keeping a flat segment list, and from a ready tree it flattens the data back into PID,
 * OBR, OBX and SPM segments. Both paths fill Segments, which GetOutput writes after the header
 * between STX and ETX plus CR, encoded as UTF-8. Parsing tracks the current patient and order with
 * two indexes, so the order of the incoming segments decides where each OBX and SPM is attached.
 */
using Solrilor.Soldatia.Core.ProtocolManagement.Output;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Oru;
using Solrilor.Soldatia.Protocol.HL7.Segments;
using Solrilor.Soldatia.Protocol.HL7.Segments.General;
using Solrilor.Soldatia.Protocol.HL7.Segments.Patient;
using Solrilor.Soldatia.Protocol.HL7.Segments.Result;
using Solrilor.Soldatia.Protocol.HL7.Segments.Specimen;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Solrilor.Soldatia.Protocol.HL7.Messages
{
    internal class HL7OruMessage : HL7Message
    {
        /// <summary>
        /// Segments are read in order: each PID opens a new patient entry, each OBR a new order
        /// under the latest patient, and each OBX or SPM joins the latest order. For example, PID,
        /// OBR, OBX, OBX, PID, OBR, SPM gives two patients. The first has one order holding two
        /// results, and the second has one order holding one specimen.
        /// </summary>
        public HL7OruMessage(in ReadOnlySpan<byte> header, List<byte[]> segments) : base(in header)
        {
            var hl7Segments = new List<HL7Segment>(segments.Count);

            // Both indexes start at -1, meaning no parent has been seen yet, and each index counts
            // up as its parent segments arrive.
            var parentPoIndex = -1;
            var parentROIndex = -1;
            foreach (var segment in segments)
            {
                var hl7Segment = HL7Segment.Create(segment);
                switch (hl7Segment)
                {
                    case HL7PidSegment pidSegment:
                        // The container is created on the first PID, so a message with no PID
                        // leaves UnsolicitedObservation null.
                        UnsolicitedObservation ??= new UnsolicitedObservation(new List<PatientObservationRequestOru>());

                        UnsolicitedObservation.PatientObservationRequests.Add(new PatientObservationRequestOru(new List<PatientObservationResultOru>()) { PatientIdentification = pidSegment.Value });
                        parentPoIndex++;
                        parentROIndex = -1;
                        hl7Segments.Add(pidSegment);
                        break;
                    case HL7ObrSegment obrSegment:
                        // An OBR before any PID is skipped by continue, so it enters neither the
                        // tree nor Segments and does not appear in GetOutput.
                        if (UnsolicitedObservation == null || parentPoIndex == -1)
                        {
                            continue;
                        }

                        UnsolicitedObservation.PatientObservationRequests[parentPoIndex].PatientObservationResults.Add(new PatientObservationResultOru(obrSegment.Value!)
                        {
                            ObservationResults = new List<ObservationResult>(),
                            Specimens = new List<Specimen>()
                        });
                        // This index is reset on each new PID, so it always points at the
                        // current patient's last order.
                        parentROIndex++;
                        hl7Segments.Add(obrSegment);
                        break;
                    case HL7ObxSegment obxSegment:
                        // An OBX needs both a patient and an order. Because a PID resets the order
                        // index, an OBX that comes right after a PID and before any OBR is dropped
                        // rather than joined to the previous patient's order.
                        if (UnsolicitedObservation?.PatientObservationRequests == null ||
                            parentPoIndex == -1 || parentROIndex == -1 ||
                            obxSegment.Value == null)
                        {
                            continue;
                        }

                        UnsolicitedObservation.PatientObservationRequests[parentPoIndex].PatientObservationResults[parentROIndex].ObservationResults?
                            .Add(obxSegment.Value);

                        hl7Segments.Add(obxSegment);
                        break;
                    case HL7SpmSegment spmSegment:
                        if (UnsolicitedObservation?.PatientObservationRequests == null ||
                            parentPoIndex == -1 || parentROIndex == -1 ||
                            spmSegment.Value == null)
                        {
                            continue;
                        }

                        UnsolicitedObservation.PatientObservationRequests[parentPoIndex].PatientObservationResults[parentROIndex].Specimens?
                            .Add(spmSegment.Value);

                        hl7Segments.Add(spmSegment);
                        break;

                    // Other segment types keep their position in Segments but do not enter the
                    // observation tree.
                    default:
                        hl7Segments.Add(hl7Segment);
                        break;
                }
            }
            Segments = hl7Segments.ToList();
            
            // Header is set by the base constructor from the header span. This check runs only
            // after the loop, so all segments are parsed before a missing header throws.
            if (Header == null)
            {
                Core.Exceptions.ThrowHelper.ThrowArgumentException("Input segments contain no header information");
            }
        }

        /// <summary>
        /// Flattening visits each patient request and then each of its orders, writing an order's
        /// OBX segments before its SPM segments. A null result or specimen list is skipped, so an
        /// order can yield just an OBR.
        /// </summary>
        public HL7OruMessage(MessageHeader header, UnsolicitedObservation unsolicitedObservation) : base(header)
        {
            UnsolicitedObservation = unsolicitedObservation;
            var segments = new List<HL7Segment>();
            unsolicitedObservation.PatientObservationRequests.ForEach(pr =>
            {
                segments.Add(new HL7PidSegment(pr.PatientIdentification));
                pr.PatientObservationResults.ForEach(po =>
                {
                    segments.Add(new HL7ObrSegment(po.ObservationRequest));
                    po.ObservationResults?.ForEach(r =>
                    {
                        segments.Add(new HL7ObxSegment(r));
                    });
                    po.Specimens?.ForEach(s =>
                    {
                        segments.Add(new HL7SpmSegment(s));
                    });
                });
            });
            Segments = segments.ToList();
        }

        public List<HL7Segment> Segments { get; }

        public UnsolicitedObservation? UnsolicitedObservation { get; }

        /// <summary>
        /// The header is written separately, because Segments holds only the body segments.
        /// </summary>
        public ProtocolOutput GetOutput()
        {
            var sb = new StringBuilder();

            sb.Append(Constants.Delimiters.STX);
            sb.Append(Header.GetStringFrame());
            Segments.ForEach(s => sb.Append(s.GetStringFrame()));
            sb.Append(Constants.Delimiters.ETX);
            sb.Append(Constants.Delimiters.CR);

            return new ProtocolOutput(new ProtocolCommand(Encoding.UTF8.GetBytes(sb.ToString())));
        }
    }
}

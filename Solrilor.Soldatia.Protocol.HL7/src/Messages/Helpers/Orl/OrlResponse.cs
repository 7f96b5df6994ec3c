/*
 * Turns the flat list of raw segments of an ORL response into a nested tree and writes that tree
 * back out as one string. OrlResponse splits the list on ORC into orders. Each order splits its
 * segments on OBR into an observation request, which splits on SPM into specimens, and each
 * specimen keeps its SPM and SAC segments. Every level parses its segments again with
 * HL7Segment.Create. Each level requires one anchor segment and throws through ThrowHelper when it
 * is missing. GetStringFrames rebuilds the text from the top down in a fixed order, not in input
 * order.
 */
using Solrilor.Soldatia.Core.Exceptions;
using Solrilor.Soldatia.Protocol.HL7.Segments;
using Solrilor.Soldatia.Protocol.HL7.Segments.General;
using Solrilor.Soldatia.Protocol.HL7.Segments.Result;
using Solrilor.Soldatia.Protocol.HL7.Segments.Specimen;
using System.Text;

namespace Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Orl
{
    internal class OrlResponse
    {
        /// <summary>
        /// GetStringFrames reads this without a null check, and only the list constructor verifies
        /// it.
        /// </summary>
        public Segments.Patient.HL7PidSegment PatientIdentification { get; }
        /// <summary>
        /// Stays null, not empty, when no ORC is seen; GetStringFrames then writes only the PID.
        /// </summary>
        public List<OrlResponseOrder> Orders { get; init; }

        /// <summary>
        /// Builds a response with no orders unless Orders is set in an object initializer.
        /// </summary>
        public OrlResponse(Segments.Patient.HL7PidSegment patientIdentification)
        {
            this.PatientIdentification = patientIdentification;
        }

        /// <summary>
        /// A PID anywhere sets the patient; each ORC starts an order group holding everything up to
        /// the next ORC.
        /// </summary>
        public OrlResponse(List<byte[]> segments)
        {
            // Buffers the segments of the current ORC group; inGroup stays false until the first
            // ORC, so nothing buffered before it becomes an order.
            var groupSegments = new List<byte[]>();
            var inGroup = false;
            foreach (var segment in segments)
            {
                // Parsed here only to pick the branch; the raw bytes, not the parsed segment, are
                // passed down to the nested constructors.
                var hl7Segment = HL7Segment.Create(segment);
                if (hl7Segment is Segments.Patient.HL7PidSegment pidSegment)
                {
                    // A later PID replaces an earlier one, and no PID is added to an order group.
                    this.PatientIdentification = pidSegment;
                }
                else if (hl7Segment is HL7OrcSegment orcSegment)
                {
                    // Segments before the first ORC, other than the PID, are collected and then
                    // dropped.
                    if (inGroup)
                    {
                        (this.Orders ??= new List<OrlResponseOrder>()).Add(new OrlResponseOrder(groupSegments));
                    }

                    // The order built above has finished reading the buffer, so the buffer can be
                    // reused, starting with the new ORC.
                    groupSegments.Clear();
                    inGroup = true;
                    groupSegments.Add(segment);
                }
                else
                {
                    groupSegments.Add(segment);
                }
            }

            // Flushes the last order, which no later ORC closed; PID, ORC, OBR, ORC, OBR gives two
            // orders, the second built here.
            if (inGroup)
            {
                (this.Orders ??= new List<OrlResponseOrder>()).Add(new OrlResponseOrder(groupSegments));
            }

            // An ORC group is built, and may throw, before this check.
            if (this.PatientIdentification == null)
            {
                // Reached only when the list holds no PID at all, even if it produced orders.
                ThrowHelper.ThrowArgumentException("PatientIdentification cannot be null");
            }
        }

        /// <summary>
        /// PID first, then each order in the order its ORC appeared.
        /// </summary>
        public string GetStringFrames()
        {
            var sb = new StringBuilder();

            sb.Append(this.PatientIdentification.GetStringFrame());

            this.Orders?.ForEach(o =>
            {
                sb.Append(o.GetStringFrames());
            });

            return sb.ToString();
        }
    }

    /// <summary>
    /// One ORC with its TQ1 segments and at most one observation group.
    /// </summary>
    internal class OrlResponseOrder
    {
        /// <summary>
        /// The common order ORC segment
        /// </summary>
        public HL7OrcSegment CommonOrder { get; }

        /// <summary>
        /// The timing/quantity segments
        /// </summary>
        public List<HL7Tq1Segment> Timings { get; init; }
        /// <summary>
        /// Null when the group had no OBR; GetStringFrames then skips it.
        /// </summary>
        public OrlResponseOrderObservation ObservationRequest { get; init; }

        public OrlResponseOrder(HL7OrcSegment commonOrder)
        {
            this.CommonOrder = commonOrder;
        }

        /// <summary>
        /// TQ1 segments are kept at this level even when they come after the OBR.
        /// </summary>
        public OrlResponseOrder(List<byte[]> segments)
        {
            // Buffers the current OBR group; segments buffered before the first OBR are never
            // used.
            var groupSegments = new List<byte[]>();
            var inGroup = false;
            foreach (var segment in segments)
            {
                var hl7Segment = HL7Segment.Create(segment);


                if (hl7Segment is HL7OrcSegment orcSegment)
                {
                    // Groups built by OrlResponse hold exactly one ORC, so this is set once for
                    // them.
                    this.CommonOrder = orcSegment;
                }
                else if (hl7Segment is HL7Tq1Segment tq1Segment)
                {
                    (this.Timings ??= new List<HL7Tq1Segment>()).Add(tq1Segment);
                }
                else if (hl7Segment is HL7ObrSegment)
                {
                    // Each OBR starts a new observation group; with several, only the last is
                    // kept.
                    if (inGroup)
                    {
                        // Replaces, rather than appends to, the observation built from the
                        // previous OBR.
                        this.ObservationRequest = new OrlResponseOrderObservation(groupSegments);
                    }

                    // Segments before the first OBR other than ORC and TQ1 are dropped here.
                    groupSegments.Clear();
                    inGroup = true;
                    groupSegments.Add(segment);
                }
                else
                {
                    // SPM, SAC and any other segment join the open OBR group.
                    groupSegments.Add(segment);
                }
            }

            if (inGroup)
            {
                // Flushes the last OBR group, which no later OBR closed.
                this.ObservationRequest = new OrlResponseOrderObservation(groupSegments);
            }

            if (this.CommonOrder == null)
            {
                // Groups from OrlResponse begin with their ORC, so this fails only for lists from
                // other callers.
                ThrowHelper.ThrowArgumentException("CommonOrder cannot be null");
            }
        }

        public string GetStringFrames()
        {
            var sb = new StringBuilder();

            // Output runs ORC, then TQ1s, then the observation, so a TQ1 that followed the OBR in
            // the input is written before it.
            sb.Append(this.CommonOrder.GetStringFrame());

            this.Timings?.ForEach(t =>
            {
                sb.Append(t.GetStringFrame());
            });

            if (this.ObservationRequest != null)
            {
                sb.Append(this.ObservationRequest.GetStringFrames());
            }

            return sb.ToString();
        }
    }

    /// <summary>
    /// One OBR with the specimen groups that followed it.
    /// </summary>
    internal class OrlResponseOrderObservation
    {
        /// <summary>The order status</summary>
        public HL7ObrSegment ObservationRequest { get; }
        /// <summary>
        /// Null, not empty, when no SPM was seen.
        /// </summary>
        public List<OrlResponseOrderObservationSpecimen> Specimens { get; init; }

        public OrlResponseOrderObservation(HL7ObrSegment observationRequest)
        {
            this.ObservationRequest = observationRequest;
        }

        /// <summary>
        /// Each SPM starts a specimen group, and following SAC segments attach to that specimen
        /// until the next SPM.
        /// </summary>
        public OrlResponseOrderObservation(List<byte[]> segments)
        {
            // Buffers the current SPM group.
            var groupSegments = new List<byte[]>();
            var inGroup = false;
            foreach (var segment in segments)
            {
                var hl7Segment = HL7Segment.Create(segment);
                if (hl7Segment is HL7ObrSegment obrSegment)
                {
                    // The OBR is kept at this level and is never placed in a specimen group.
                    this.ObservationRequest = obrSegment;
                }
                else if (hl7Segment is HL7SpmSegment)
                {
                    // Segments before the first SPM other than the OBR are dropped.
                    if (inGroup)
                    {
                        (this.Specimens ??= new List<OrlResponseOrderObservationSpecimen>()).Add(new OrlResponseOrderObservationSpecimen(groupSegments));
                    }

                    // The specimen built above has already read the buffer, so it can be cleared
                    // and reused.
                    groupSegments.Clear();
                    inGroup = true;
                    groupSegments.Add(segment);
                }
                else
                {
                    // SAC and any other segment join the open SPM group.
                    groupSegments.Add(segment);
                }
            }

            // Flushes the last specimen, which no later SPM closed.
            if (inGroup)
            {
                (this.Specimens ??= new List<OrlResponseOrderObservationSpecimen>()).Add(new OrlResponseOrderObservationSpecimen(groupSegments));
            }

            if (this.ObservationRequest == null)
            {
                // Groups from OrlResponseOrder begin with their OBR, so this fails only for lists
                // from other callers.
                ThrowHelper.ThrowArgumentException("ObservationRequest cannot be null");
            }
        }

        public string GetStringFrames()
        {
            var sb = new StringBuilder();

            // OBR first, then each specimen in input order.
            sb.Append(this.ObservationRequest.GetStringFrame());

            this.Specimens?.ForEach(s =>
            {
                sb.Append(s.GetStringFrames());
            });

            return sb.ToString();
        }
    }

    /// <summary>
    /// One SPM with the SAC container segments that followed it.
    /// </summary>
    internal class OrlResponseOrderObservationSpecimen
    {
        public HL7SpmSegment Specimen { get; }
        /// <summary>
        /// Null when the group held no SAC.
        /// </summary>
        public List<HL7SacSegment> SpecimenContainerDetails { get; init; }

        public OrlResponseOrderObservationSpecimen(HL7SpmSegment specimen)
        {
            this.Specimen = specimen;
        }

        /// <summary>
        /// The last SPM wins; other segment types are ignored.
        /// </summary>
        public OrlResponseOrderObservationSpecimen(List<byte[]> segments)
        {
            foreach (var segment in segments)
            {
                var hl7Segment = HL7Segment.Create(segment);
                if (hl7Segment is HL7SpmSegment spmSegment)
                {
                    this.Specimen = spmSegment;
                    continue;
                }
                if (hl7Segment is HL7SacSegment sacSegment)
                {
                    (this.SpecimenContainerDetails ??= new List<HL7SacSegment>()).Add(sacSegment);
                    continue;
                }
            }

            if (this.Specimen == null)
            {
                // Groups from OrlResponseOrderObservation begin with an SPM, so this fails only
                // for lists from other callers.
                ThrowHelper.ThrowArgumentException("Specimen cannot be null");
            }
        }

        /// <summary>
        /// Return full HL7 frame string
        /// </summary>
        public string GetStringFrames()
        {
            var sb = new StringBuilder();

            // SPM first, then each SAC in input order.
            sb.Append(this.Specimen.GetStringFrame());
            this.SpecimenContainerDetails?.ForEach(s =>
            {
                sb.Append(s.GetStringFrame());
            });

            return sb.ToString();
        }
    }
}

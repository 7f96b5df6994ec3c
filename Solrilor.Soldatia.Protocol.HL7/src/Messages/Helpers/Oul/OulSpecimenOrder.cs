/*
 * Parses a flat run of raw HL7 segments into an OUL specimen order and writes it back as frames.
 * The main constructor reads the segments once, keeping the open group in a flag and its raw
 * segments in a buffer. When a new group or a standalone segment arrives, CreateSegments turns the
 * buffer into a common order (ORC with an optional OBX plus TXA document) or a result (OBX with
 * its NTEs). Each nested class has a matching constructor that picks its segments from such a
 * buffer, and a GetStringFrames that concatenates their frames.
 */
using Solrilor.Soldatia.Core.Exceptions;
using Solrilor.Soldatia.Protocol.HL7.Constants;
using Solrilor.Soldatia.Protocol.HL7.Segments;
using Solrilor.Soldatia.Protocol.HL7.Segments.General;
using Solrilor.Soldatia.Protocol.HL7.Segments.Result;
using System.Text;

namespace Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Oul
{
    internal class OulSpecimenOrder
    {
        public HL7ObrSegment ObservationOrder { get; }
        /// <summary>
        /// Set by CreateSegments; a later ORC group replaces an earlier one.
        /// </summary>
        public OulSpecimenOrderCommonOrder CommonOrder { get; private set; }
        /// <summary>
        /// Null until the first detail NTE arrives, then filled in input order.
        /// </summary>
        public List<HL7NteSegment> NotesAndCommentsForDetail { get; }
        public List<HL7Tq1Segment> TimingQuantity { get; }
        /// <summary>
        /// Null until the first OBX group is closed; holds one entry per such group in input order.
        /// </summary>
        public List<OulSpecimenOrderResult> Results { get; private set; }

        /// <summary>
        /// Builds the order from parts already parsed; each sequence is copied into a new list, and
        /// a null sequence leaves its list null.
        /// </summary>
        public OulSpecimenOrder(HL7ObrSegment observationOrder
            , OulSpecimenOrderCommonOrder commonOrder = null
            , IEnumerable<HL7NteSegment> notesAndCommentsForDetail = null
            , IEnumerable<HL7Tq1Segment> timingQuantity = null
            , IEnumerable<OulSpecimenOrderResult> results = null)
        {
            this.ObservationOrder = observationOrder;
            this.CommonOrder = commonOrder;
            this.NotesAndCommentsForDetail = notesAndCommentsForDetail?.ToList();
            this.TimingQuantity = timingQuantity?.ToList();
            this.Results = results?.ToList();
        }

        public OulSpecimenOrder(List<byte[]> segments)
        {
            // Raw segments of the group being collected; flag names that group, and Unknown means
            // no group is open.
            List<byte[]> groupSegments = new List<byte[]>();
            var flag = MessageType.Unknown;
            for (var i = 0; i < segments.Count; i++)
            {
                var segment = segments[i];
                var hl7Segment = HL7Segment.Create(segment);

                if (hl7Segment is HL7ObrSegment obrSegment)
                {
                    // The OBR neither closes nor joins the open group; if several appear, the last
                    // one is kept.
                    this.ObservationOrder = obrSegment;
                }
                else if (hl7Segment is HL7OrcSegment)
                {
                    // Closing the previous group first means a second ORC replaces CommonOrder
                    // instead of merging with it.
                    CreateSegments(flag, groupSegments);
                    // Clearing right after CreateSegments works because the group constructors
                    // keep the parsed segments, not this list.
                    groupSegments.Clear();

                    flag = MessageType.ORC;
                    groupSegments.Add(segment);
                }
                else if (hl7Segment is HL7NteSegment nteSegment)
                {
                    // An NTE after an OBX belongs to that result; anywhere else it closes the open
                    // group, an ORC group included, and becomes a detail note. For example OBR,
                    // NTE, OBX, NTE gives one detail note and one result carrying one note.
                    if (flag == MessageType.OBX)
                    {
                        groupSegments.Add(segment);
                    }
                    else
                    {
                        CreateSegments(flag, groupSegments);
                        groupSegments.Clear();

                        flag = MessageType.Unknown;
                        (this.NotesAndCommentsForDetail ??= new List<HL7NteSegment>()).Add(nteSegment);
                    }
                }
                else if (hl7Segment is HL7Tq1Segment tq1Segment)
                {
                    // TQ1 closes any open group, so an OBX result before it is finished and an NTE
                    // after it counts as a detail note again.
                    CreateSegments(flag, groupSegments);
                    groupSegments.Clear();

                    flag = MessageType.Unknown;
                    (this.TimingQuantity ??= new List<HL7Tq1Segment>()).Add(tq1Segment);
                }
                else if (hl7Segment is HL7ObxSegment)
                {
                    // An OBX directly followed by a TXA while the ORC group is open is the order
                    // document and stays in that group; otherwise each OBX starts its own result.
                    if (flag == MessageType.ORC
                        && i + 1 < segments.Count
                        && HL7Segment.Create(segments[i + 1]) is HL7TxaSegment)
                    {
                        // The TXA after this OBX is parsed again on the next pass, where it falls
                        // through to the last branch and joins this same ORC group.
                        groupSegments.Add(segment);
                    }
                    else
                    {
                        CreateSegments(flag, groupSegments);
                        groupSegments.Clear();

                        flag = MessageType.OBX;
                        groupSegments.Add(segment);
                    }
                }
                else
                {
                    // Other segments, such as the TXA, join whatever group is open; with no group
                    // open they are dropped at the next flush, because an Unknown flag builds
                    // nothing before the buffer is cleared.
                    groupSegments.Add(segment);
                }
            }

            // Closes the last group; without this a trailing ORC or OBX group would be lost.
            CreateSegments(flag, groupSegments);

            // Checked only after every segment is read, so the OBR may sit anywhere in the list.
            if (this.ObservationOrder == null)
            {
                ThrowHelper.ThrowArgumentException("ObservationOrder cannot be null");
            }
        }

        public string GetStringFrames()
        {
            var sb = new StringBuilder();

            // The output order is fixed and need not match the input; for example detail NTEs read
            // after a TQ1 are still written before it.
            sb.Append(this.ObservationOrder.GetStringFrame());
            if (this.CommonOrder != null)
            {
                sb.Append(this.CommonOrder.GetStringFrames());
            }

            this.NotesAndCommentsForDetail?.ForEach(n =>
            {
                sb.Append(n.GetStringFrame());
            });

            this.TimingQuantity?.ForEach(t =>
            {
                sb.Append(t.GetStringFrame());
            });

            this.Results?.ForEach(r =>
            {
                sb.Append(r.GetStringFrames());
            });

            return sb.ToString();
        }

        private void CreateSegments(MessageType flag, List<byte[]> segments)
        {
            // An Unknown flag matches no case, so flushing with no group open builds nothing.
            switch (flag)
            {
                case MessageType.ORC:
                    this.CommonOrder = new OulSpecimenOrderCommonOrder(segments);
                    break;
                case MessageType.OBX:
                    (this.Results ??= new List<OulSpecimenOrderResult>()).Add(new OulSpecimenOrderResult(segments));
                    break;
            }
        }
    }

    internal class OulSpecimenOrderCommonOrder
    {
        /// <summary>
        /// The common order ORC segment
        /// </summary>
        public HL7OrcSegment CommonOrder { get; }
        /// <summary>
        /// Only the last OBX plus TXA group read is kept; an earlier one is overwritten.
        /// </summary>
        public OulSpecimenOrderCommonOrderDocument OrderDocument { get; init; }

        public OulSpecimenOrderCommonOrder(HL7OrcSegment commonOrder)
        {
            this.CommonOrder = commonOrder;
        }

        /// <summary>
        /// Each OBX starts a document group that collects the segments after it until the next OBX.
        /// The ORC itself is not buffered, and other segments before the first OBX are dropped when
        /// that OBX clears the buffer.
        /// </summary>
        public OulSpecimenOrderCommonOrder(List<byte[]> segments)
        {
            var groupSegments = new List<byte[]>();
            var inGroup = false;
            foreach (var segment in segments)
            {
                var hl7Segment = HL7Segment.Create(segment);

                if (hl7Segment is HL7OrcSegment orcSegment)
                {
                    this.CommonOrder = orcSegment;
                }
                else if (hl7Segment is HL7ObxSegment)
                {
                    if (inGroup)
                    {
                        this.OrderDocument = new OulSpecimenOrderCommonOrderDocument(groupSegments);
                    }

                    // The previous document has been built from groupSegments, so it can be reused.
                    groupSegments.Clear();
                    inGroup = true;
                    groupSegments.Add(segment);
                }
                else
                {
                    groupSegments.Add(segment);
                }
            }

            // Builds the last open group; with no OBX seen there is no document.
            if (inGroup)
            {
                this.OrderDocument = new OulSpecimenOrderCommonOrderDocument(groupSegments);
            }

            // An ORC is required even when a document was found.
            if (this.CommonOrder == null)
            {
                ThrowHelper.ThrowArgumentException("CommonOrder cannot be null");
            }
        }

        /// <summary>
        /// Return full HL7 frame string
        /// </summary>
        public string GetStringFrames()
        {
            var sb = new StringBuilder();

            sb.Append(this.CommonOrder.GetStringFrame());

            if (this.OrderDocument != null)
            {
                sb.Append(this.OrderDocument.GetStringFrames());
            }

            return sb.ToString();
        }
    }

    internal class OulSpecimenOrderCommonOrderDocument
    {
        /// <summary>
        /// The summary details segments from the lab
        /// </summary>
        public HL7ObxSegment ObservationContainingDocument { get; }
        public HL7TxaSegment TranscriptionDocumentHeader { get; }

        public OulSpecimenOrderCommonOrderDocument(
            HL7ObxSegment observationContainingDocument
            , HL7TxaSegment transcriptionDocumentHeader)
        {
            this.ObservationContainingDocument = observationContainingDocument;
            this.TranscriptionDocumentHeader = transcriptionDocumentHeader;
        }

        /// <summary>
        /// Keeps the last OBX and the last TXA found and ignores other segment types; both are
        /// required, so a group holding only an OBX is rejected.
        /// </summary>
        public OulSpecimenOrderCommonOrderDocument(List<byte[]> segments)
        {
            foreach (var segment in segments)
            {
                var hl7Segment = HL7Segment.Create(segment);
                if (hl7Segment is HL7ObxSegment obxSegment)
                {
                    this.ObservationContainingDocument = obxSegment;
                    continue;
                }
                if (hl7Segment is HL7TxaSegment txaSegment)
                {
                    this.TranscriptionDocumentHeader = txaSegment;
                    continue;
                }
            }

            if (this.ObservationContainingDocument == null)
            {
                ThrowHelper.ThrowArgumentException("ObservationContainingDocument cannot be null");
            }
            if (this.TranscriptionDocumentHeader == null)
            {
                ThrowHelper.ThrowArgumentException("TranscriptionDocumentHeader cannot be null");
            }
        }

        /// <summary>
        /// Return full HL7 frame string
        /// </summary>
        public string GetStringFrames()
        {
            var sb = new StringBuilder();

            // The OBX frame is written before the TXA frame whatever their input order.
            sb.Append(this.ObservationContainingDocument.GetStringFrame());
            sb.Append(this.TranscriptionDocumentHeader.GetStringFrame());

            return sb.ToString();
        }
    }

    internal class OulSpecimenOrderResult
    {
        /// <summary>
        /// Observations made by the laboratory for the test specified in the OBR
        /// </summary>
        public HL7ObxSegment ObservationResult { get; }
        /// <summary>
        /// Comments from the laboratory to follow the results if any (optional)
        /// </summary>
        public List<HL7NteSegment> NotesAndComments { get; init; }

        public OulSpecimenOrderResult(HL7ObxSegment observationResult)
        {
            this.ObservationResult = observationResult;
        }

        /// <summary>
        /// The last OBX found becomes the result, every NTE is appended in input order, and other
        /// segment types are ignored.
        /// </summary>
        public OulSpecimenOrderResult(List<byte[]> segments)
        {
            foreach (var segment in segments)
            {
                var hl7Segment = HL7Segment.Create(segment);
                if (hl7Segment is HL7ObxSegment obxSegment)
                {
                    this.ObservationResult = obxSegment;
                    continue;
                }
                if (hl7Segment is HL7NteSegment nteSegment)
                {
                    (this.NotesAndComments ??= new List<HL7NteSegment>()).Add(nteSegment);
                    continue;
                }
            }

            // A buffer with NTEs but no OBX is rejected here.
            if (this.ObservationResult == null)
            {
                ThrowHelper.ThrowArgumentException("ObservationResult cannot be null");
            }
        }

        /// <summary>
        /// Return full HL7 frame string
        /// </summary>
        public string GetStringFrames()
        {
            var sb = new StringBuilder();

            sb.Append(this.ObservationResult.GetStringFrame());
            // NotesAndComments is null when the group had no NTE, so then only the OBX frame is
            // written.
            this.NotesAndComments?.ForEach(n =>
            {
                sb.Append(n.GetStringFrame());
            });

            return sb.ToString();
        }
    }
}

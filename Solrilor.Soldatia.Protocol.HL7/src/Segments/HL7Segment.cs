/*
 * Turns the bytes of one HL7 segment into a typed segment object and writes such objects back out
 * as pipe-delimited text. Create reads the three-byte segment ID and hands the bytes to the
 * matching subclass, which calls Parse to split the text on '|' and give each field string to the
 * data type with that sequence number. GetStringFrame goes the other way, joining the same data
 * types in order behind FrameShortName and dropping empty trailing fields.
 */
using Solrilor.Soldatia.Core.Exceptions;
using Solrilor.Soldatia.Core.ProtocolManagement.Frame;
using Solrilor.Soldatia.Protocol.HL7.Constants;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using Solrilor.Soldatia.Protocol.HL7.Segments.DataSegment;
using Solrilor.Soldatia.Protocol.HL7.Segments.General;
using Solrilor.Soldatia.Protocol.HL7.Segments.Patient;
using Solrilor.Soldatia.Protocol.HL7.Segments.Query;
using Solrilor.Soldatia.Protocol.HL7.Segments.Result;
using Solrilor.Soldatia.Protocol.HL7.Segments.Specimen;
using System.Text;

namespace Solrilor.Soldatia.Protocol.HL7.Segments
{
    public abstract class HL7Segment
    {
        /// <summary>
        /// Segment ID written at the front of the text that GetStringFrame builds.
        /// </summary>
        public abstract string FrameShortName { get; }

        /// <summary>
        /// Highest field position GetStringFrame checks, and the array size used when
        /// MessageProperties has no entry for the segment type.
        /// </summary>
        public abstract int MaxSequence { get; }

        /// <summary>
        /// Splits the segment on '|' into an array sized by the runtime type's entry in
        /// MessageProperties, or by MaxSequence when there is none. It throws when neither gives a
        /// size.
        /// </summary>
        protected string[] GetProperties<T>(T hl7Frame, ReadOnlySpan<byte> data)
            where T : HL7Segment
        {
            if (hl7Frame is null)
            {
                ThrowHelper.ThrowArgumentNullException(nameof(hl7Frame));
                return null;
            }
            else if (HL7Dictionaries.MessageProperties.TryGetValue(hl7Frame.GetType(), out int maxSequence))
            {
                // Two slots more than the highest sequence number, so a field's sequence number
                // can be used directly as its index.
                var properties = new string[maxSequence + 2];
                FrameParsing.GetDelimitedValues(ref data, (byte)'|', properties);

                return properties;
            }
            else if (MaxSequence > 0)
            {
                var properties = new string[MaxSequence + 2];
                FrameParsing.GetDelimitedValues(ref data, (byte)'|', properties);

                return properties;
            }

            ThrowHelper.ThrowArgumentOutOfRangeException(nameof(hl7Frame), "Message not found");
            return null;
        }

        /// <summary>
        /// Any data type whose sequence number lies past the end of the split array, or whose slot
        /// is null, is left unparsed.
        /// </summary>
        protected virtual void Parse(ReadOnlySpan<byte> data)
        {
            var properties = GetProperties(this, data).ToArray();

            foreach (var hl7Type in this.GetDataTypesOrderedBySeq())
            {
                // ElementAtOrDefault gives null for an index past the end instead of throwing.
                var property = properties.ElementAtOrDefault(hl7Type.Metadata.Seq);

                if (property != null)
                {
                    hl7Type.Parse(property);
                }
            }
        }

        /// <summary>
        /// Fields are built from MaxSequence down to 0 so that trailing fields with no value are
        /// left out. Empty fields between two filled fields stay as empty text between pipes.
        /// </summary>
        public virtual string GetStringFrame()
        {
            var details = new StringBuilder();
            var hl7types = this.GetDataTypesOrderedBySeq().ToArray();

            var foundValue = false;

            for (int i = MaxSequence; i >= 0; i--)
            {
                // The index is a position in the ordered list, not a sequence number; a position
                // past the list counts as having no value.
                var hasProperty = hl7types.ElementAtOrDefault(i)?.HasValue ?? false;

                if (!foundValue && !hasProperty)
                {
                    continue;
                }
                else if (!foundValue)
                {
                    foundValue = true;
                }

                details.Insert(0, '|');
                details.Insert(0, hl7types.ElementAtOrDefault(i)?.ToString() ?? string.Empty);
            }

            // A field list built as "a|b|" comes out as "PID|a|b|\r", with each segment closed by
            // a carriage return.
            details.Insert(0, FrameShortName + "|").Append('\r');

            return details.ToString();
        }

        /// <summary>
        /// Only the first three bytes choose the subclass. An unknown ID throws
        /// ArgumentOutOfRangeException, and a segment shorter than three bytes makes Slice throw.
        /// </summary>
        public static HL7Segment Create(in ReadOnlySpan<byte> segment)
        {
            var segmentIdString = Encoding.UTF8.GetString(segment.Slice(0, 3));

            return segmentIdString switch
            {
                "MSH" => new HL7MshSegment(segment),
                "PID" => new HL7PidSegment(segment),
                "PD1" => new HL7Pd1Segment(segment),
                "PV1" => new HL7Pv1Segment(segment),
                "PV2" => new HL7Pv2Segment(segment),
                "OBR" => new HL7ObrSegment(segment),
                "OBX" => new HL7ObxSegment(segment),
                "QRD" => new HL7QrdSegment(segment),
                "MSA" => new HL7MsaSegment(segment),
                "EVN" => new HL7EvnSegment(segment),
                "ORC" => new HL7OrcSegment(segment),
                "NTE" => new HL7NteSegment(segment),
                "DEV" => new HL7DevSegment(segment),
                "TXA" => new HL7TxaSegment(segment),
                "TQ1" => new HL7Tq1Segment(segment),
                "SPM" => new HL7SpmSegment(segment),
                "SAC" => new HL7SacSegment(segment),
                "DSC" => new HL7DscSegment(segment),
                "FT1" => new HL7Ft1Segment(segment),
                "BLG" => new HL7BlgSegment(segment),
                "QPD" => new HL7QpdSegment(segment),
                "RDF" => new HL7RdfSegment(segment),
                "RDT" => new HL7RdtSegment(segment),
                "RCP" => new HL7RcpSegment(segment),
                "QAK" => new HL7QakSegment(segment),
                "IN1" => new HL7In1Segment(segment),
                "ERR" => new HL7ErrSegment(segment),
                "QRF" => new HL7QrfSegment(segment),
                "DSP" => new HL7DspSegment(segment),
                "CON" => new HL7ConSegment(segment),
                _ => ThrowHelper.ThrowArgumentOutOfRangeException<HL7Segment>(nameof(segmentIdString))
            };
        }
    }
}

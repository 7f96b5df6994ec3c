/*
 * Groups one DEV segment with the OBX segments that follow it, either from an already parsed DEV
 * segment or by parsing a list of raw segments, and writes them back out as concatenated frames
 * with the DEV frame first.
 */
using Solrilor.Soldatia.Core.Exceptions;
using Solrilor.Soldatia.Protocol.HL7.Segments;
using Solrilor.Soldatia.Protocol.HL7.Segments.General;
using Solrilor.Soldatia.Protocol.HL7.Segments.Result;
using System.Text;

namespace Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Oml
{
    internal class OmlDevice
    {
        public HL7DevSegment Device { get; }
        public List<HL7ObxSegment> ObservationsResult { get; init; }

        public OmlDevice(HL7DevSegment device)
        {
            this.Device = device;
        }

        /// <summary>
        /// Parses each raw segment in turn: the last DEV found becomes Device, OBX segments are
        /// appended in input order, and any other segment type is ignored.
        /// </summary>
        public OmlDevice(List<byte[]> segments)
        {
            foreach (var segment in segments)
            {
                var hl7Segment = HL7Segment.Create(segment);
                if (hl7Segment is HL7DevSegment devSegment)
                {
                    this.Device = devSegment;
                    continue;
                }
                if (hl7Segment is HL7ObxSegment obxSegment)
                {
                    (this.ObservationsResult ??= new List<HL7ObxSegment>()).Add(obxSegment);
                    continue;
                }
            }

            if (this.Device == null)
            {
                ThrowHelper.ThrowArgumentException("Device cannot be null");
            }
        }

        public string GetStringFrames()
        {
            var sb = new StringBuilder();

            sb.Append(this.Device.GetStringFrame());
            // ObservationsResult stays null when no OBX was parsed, so the null-conditional call
            // then writes only the DEV frame.
            this.ObservationsResult?.ForEach(o =>
            {
                sb.Append(o.GetStringFrame());
            });

            return sb.ToString();
        }
    }
}

/*
 * Reads a query-response message into a PatientResponse. The MSA and QRD segments open the
 * response, and each PV1 that follows is paired with the latest accepted PID into a
 * QueryResponseAdr. A segment is accepted only once the segments it depends on have arrived with
 * values, and a rejected segment is also left out of Segments. The constructor throws if no QRD
 * was accepted.
 */
using Solrilor.Soldatia.Core.Exceptions;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Adr;
using Solrilor.Soldatia.Protocol.HL7.Segments;
using Solrilor.Soldatia.Protocol.HL7.Segments.General;
using Solrilor.Soldatia.Protocol.HL7.Segments.Patient;
using Solrilor.Soldatia.Protocol.HL7.Segments.Query;
using System.Collections.Generic;

namespace Solrilor.Soldatia.Protocol.HL7.Messages
{

    internal class HL7AdrMessage : HL7Message
    {
        public List<HL7Segment> Segments { get; }
        public PatientResponse PatientResponse { get; }

        public HL7AdrMessage(in ReadOnlySpan<byte> header, IEnumerable<byte[]> segments)
            : base(in header)
        {
            HL7MsaSegment? msa = null;
            HL7PidSegment? pid = null;

            foreach (var segment in segments)
            {
                var record = HL7Segment.Create(segment.AsSpan());

                switch (record)
                {
                    case HL7MsaSegment msaSegment:
                        msa = msaSegment;
                        break;
                    case HL7QrdSegment qrd:
                        if (msa?.Value == null || qrd.Value == null) continue;
                        // A later QRD replaces the whole response, which drops the entries
                        // gathered so far.
                        PatientResponse = new PatientResponse(msa.Value, qrd.Value, new List<QueryResponseAdr>());
                        break;
                    case HL7PidSegment pidSegment:
                        if (PatientResponse?.QueryResponses == null || msa?.Value == null || pidSegment.Value == null) continue;
                        pid = pidSegment;
                        break;
                    case HL7Pv1Segment pv1:
                        if (PatientResponse?.QueryResponses == null || msa?.Value == null || pid?.Value == null || pv1.Value == null) continue;
                        // For MSA, QRD, PID, PV1, PV1 this adds two entries that share the one
                        // PID.
                        PatientResponse.QueryResponses.Add(new QueryResponseAdr(pid.Value, pv1.Value));
                        break;
                }
                // Stays null when no segment is accepted.
                Segments ??= new List<HL7Segment>();
                Segments.Add(record);
            }

            if (PatientResponse is null)
                ThrowHelper.ThrowArgumentException($"{nameof(PatientResponse)} cannot be null");
        }
    }
}

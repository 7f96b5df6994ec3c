/*
 * Holds a QRY query made of a QRD definition and an optional QRF filter, and derives a
 * PatientQuery from the QRD value. Parsing reads segments until it has found both, then requires a
 * QRD that has a value. GetOutput writes the header, the QRD, and the QRF if present between STX
 * and ETX plus CR, encoded as UTF-8.
 */
using Solrilor.Soldatia.Core.Exceptions;
using Solrilor.Soldatia.Core.ProtocolManagement.Output;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Qry;
using Solrilor.Soldatia.Protocol.HL7.Segments;
using Solrilor.Soldatia.Protocol.HL7.Segments.Query;
using System;
using System.Collections.Generic;
using System.Text;

namespace Solrilor.Soldatia.Protocol.HL7.Messages
{
    internal class HL7QryMessage : HL7Message
    {
        public HL7QrdSegment? Query { get; }
        public HL7QrfSegment? Filter { get; }
        public PatientQuery? PatientQuery { get; }

        public HL7QryMessage(in ReadOnlySpan<byte> header, IEnumerable<byte[]> segments) : base(in header)
        {
            foreach (var segment in segments)
            {
                var hl7Segment = HL7Segment.Create(segment);
                switch (hl7Segment)
                {
                    case HL7QrdSegment qrdSegment:
                        Query = qrdSegment;
                        break;
                    case HL7QrfSegment qrfSegment:
                        Filter = qrfSegment;
                        break;
                }
                // Scanning stops once both segments are found, so later QRD or QRF segments are
                // ignored. Before that point, a repeated segment replaces the earlier one.
                if (Query != null && Filter != null)
                {
                    break;
                }
            }

            // A missing QRD and a QRD without a value both throw here.
            if (Query?.Value == null)
            {
                ThrowHelper.ThrowArgumentException("Query cannot be null");
            }

            PatientQuery = new PatientQuery(Query!.Value);
        }

        /// <summary>
        /// A message built this way has no filter, so GetOutput writes no QRF.
        /// </summary>
        public HL7QryMessage(MessageHeader header, QueryDefinition queryDefinition) : base(header)
        {
            Query = new HL7QrdSegment(queryDefinition);
            PatientQuery = new PatientQuery(queryDefinition);
        }

        public ProtocolOutput GetOutput()
        {
            var sb = new StringBuilder();

            sb.Append(Constants.Delimiters.STX);
            sb.Append(Header!.GetStringFrame());
            sb.Append(Query!.GetStringFrame());
            // Appending a null string adds nothing, so a message without a filter ends at the QRD.
            sb.Append(Filter?.GetStringFrame());
            sb.Append(Constants.Delimiters.ETX);
            sb.Append(Constants.Delimiters.CR);

            return new ProtocolOutput(new ProtocolCommand(Encoding.UTF8.GetBytes(sb.ToString())));
        }
    }
}

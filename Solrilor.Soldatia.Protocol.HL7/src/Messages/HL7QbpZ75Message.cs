/*
 * Holds a QBP query message made of query parameters (QPD), an optional row definition (RDF) and
 * response control parameters (RCP). Parsing keeps the last segment seen of each of these types,
 * ignores every other type, and then requires the header, QPD and RCP. Building from models wraps
 * each model in its segment. GetOutput frames the header, QPD, RDF if present, and RCP between STX
 * and ETX plus CR, encoded as UTF-8.
 */
using Solrilor.Soldatia.Core.ProtocolManagement.Output;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.Segments;
using Solrilor.Soldatia.Protocol.HL7.Segments.Query;
using System;
using System.Collections.Generic;
using System.Text;

namespace Solrilor.Soldatia.Protocol.HL7.Messages
{
    internal class HL7QbpZ75Message : HL7Message
    {
        public HL7QpdSegment? QueryParameterDefinition { get; }
        public HL7RdfSegment? TableRowDefinition { get; }
        public HL7RcpSegment? ResponseControlParameters { get; }

        public HL7QbpZ75Message(in ReadOnlySpan<byte> header, List<byte[]> segments) : base(in header)
        {
            // When a segment type appears more than once, the later segment replaces the earlier
            // one.
            foreach (var segment in segments)
            {
                var hl7Segment = HL7Segment.Create(segment);
                switch (hl7Segment)
                {
                    case HL7QpdSegment qpdSegment:
                        QueryParameterDefinition = qpdSegment;
                        break;
                    case HL7RdfSegment rdfSegment:
                        TableRowDefinition = rdfSegment;
                        break;
                    case HL7RcpSegment rcpSegment:
                        ResponseControlParameters = rcpSegment;
                        break;
                }
            }

            // The checks run in this order, so a message missing both the header and the QPD
            // reports the header.
            if (Header == null)
            {
                Core.Exceptions.ThrowHelper.ThrowArgumentException("Header cannot be null");
            }

            if (QueryParameterDefinition == null)
            {
                Core.Exceptions.ThrowHelper.ThrowArgumentException("Query Parameter Definition cannot be null");
            }

            if (ResponseControlParameters == null)
            {
                Core.Exceptions.ThrowHelper.ThrowArgumentException("Response Control Parameters cannot be null");
            }
        }

        public HL7QbpZ75Message(MessageHeader header, QueryParameterDefinition queryParameterDefinition,
            ResponseControlParameter responseControlParameters, TableRowDefinition? tableRowDefinition = null) :
            base(header)
        {
            QueryParameterDefinition = new HL7QpdSegment(queryParameterDefinition);
            ResponseControlParameters = new HL7RcpSegment(responseControlParameters);
            // Without a row definition, TableRowDefinition stays null and GetBytes leaves it out.
            if (tableRowDefinition == null)
            {
                return;
            }
            TableRowDefinition = new HL7RdfSegment(tableRowDefinition);
        }

        public ProtocolOutput GetOutput()
        {
            return new ProtocolOutput(new ProtocolCommand(GetBytes()));
        }

        private byte[] GetBytes()
        {
            var headerString = Header!.GetStringFrame();
            var queryDefinition = QueryParameterDefinition!.GetStringFrame();
            var rowDefinition = TableRowDefinition?.GetStringFrame();
            var controlParameters = ResponseControlParameters!.GetStringFrame();
            // A null rowDefinition is interpolated as an empty string, so RCP follows QPD
            // directly. The segment order is fixed here and is not taken from the parsed input.
            string frame = $"{Constants.Delimiters.STX}{headerString}{queryDefinition}{rowDefinition}{controlParameters}{Constants.Delimiters.ETX}{Constants.Delimiters.CR}";
            return Encoding.UTF8.GetBytes(frame);
        }
    }
}

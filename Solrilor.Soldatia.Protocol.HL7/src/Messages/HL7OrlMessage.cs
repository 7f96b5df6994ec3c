/*
 * Models an order acknowledgment message: an acknowledgment segment, optional error segments,
 * header notes and one response section. The raw-segment constructor sorts MSA, ERR and NTE
 * segments into their own members and collects the segments from a PID onward into a buffer that
 * becomes the response. The other constructors take the header and acknowledgment directly.
 * GetOutput and GetStringFrames build the same framed text, the first as UTF-8 command bytes and
 * the second as a string. GetDeviceResults passes the instance to a mapper.
 */
using Solrilor.Soldatia.Core.ProtocolManagement.Output;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Mappers.Orl;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Orl;
using Solrilor.Soldatia.Protocol.HL7.Constants;
using Solrilor.Soldatia.Protocol.HL7.Messages.Helpers;
using Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Orl;
using Solrilor.Soldatia.Protocol.HL7.Segments;
using Solrilor.Soldatia.Protocol.HL7.Segments.General;
using Solrilor.Soldatia.Protocol.HL7.Segments.Patient;
using System;
using System.Collections.Generic;
using System.Text;

namespace Solrilor.Soldatia.Protocol.HL7.Messages
{
    internal class HL7OrlMessage : HL7Message
    {
        public HL7MsaSegment MessageAcknowledgment { get; }
        public List<HL7ErrSegment>? Errors { get; init; }
        public List<HL7NteSegment> ? NotesAndCommentsForHeader { get; init; }
        public OrlResponse ? Response { get; init; }

        public HL7OrlMessage(MessageHeader header,
            HL7MsaSegment messageAcknowledgment) : base(header)
        {

            MessageAcknowledgment = messageAcknowledgment;
        }
        public HL7OrlMessage(MessageHeader header,
            HL7MsaSegment messageAcknowledgment, HL7OmlMessage? omlMessage = default) : base(header)
        {

            MessageAcknowledgment = messageAcknowledgment;
        }
        

        public HL7OrlMessage(HL7MshSegment header,
           HL7MsaSegment messageAcknowledgment) : base(header)
        {
            MessageAcknowledgment = messageAcknowledgment;
        }

        public HL7OrlMessage(in ReadOnlySpan<byte> header, IEnumerable<byte[]> segments)
            : base(in header)
        {
            // Holds the segments of the current response section, starting with its PID.
            List<byte[]> buffer = new();
            // This becomes true at the first PID. Before that, any segment other than MSA, ERR or
            // NTE is buffered, and the PID then clears it away.
            bool isInResponse = false;
            foreach (var segment in segments)
            {
                HL7Segment otherSegment = HL7Segment.Create(segment);
                switch (otherSegment)
                {
                    case HL7MsaSegment msa:
                        // A later MSA replaces an earlier one.
                        MessageAcknowledgment = msa;
                        break;
                    case HL7ErrSegment err:
                        Errors ??= new();
                        Errors.Add(err);
                        break;
                    // An NTE is taken as a header note wherever it appears, even after a PID, so
                    // it never reaches the buffer handed to OrlResponse.
                    case HL7NteSegment nte:
                        NotesAndCommentsForHeader ??= new();
                        NotesAndCommentsForHeader.Add(nte);
                        break;
                    // A later PID builds a response from the buffered section and then restarts
                    // the buffer. Because Response is overwritten, only the last section remains:
                    // for PID, OBR, PID, OBR, Response ends up built from the second PID and OBR.
                    case HL7PidSegment:
                        if (isInResponse)
                        {
                            Response = new OrlResponse(buffer);
                        }
                        buffer.Clear();
                        isInResponse = true;
                        buffer.Add(segment);
                        break;
                    default:
                        buffer.Add(segment);
                        break;
                }
            }
            // The final section is built here, because no later PID closes it. Without any PID,
            // Response stays null and GetOutput skips it.
            if (isInResponse)
            {
                Response = new OrlResponse(buffer);
            }
            // These checks follow the loop, so input without an MSA throws only after all segments
            // have been read.
            if (Header is null)
            {
                Core.Exceptions.ThrowHelper.ThrowArgumentException("Header cannot be null");
            }
            if (MessageAcknowledgment is null)
            {
                Core.Exceptions.ThrowHelper.ThrowArgumentException("MessageAcknowledgment cannot be null");
            }
        }

        /// <summary>
        /// Segment order: start block, MSH, MSA, errors, header notes, the response section, then the end block.
        /// </summary>
        public ProtocolOutput GetOutput()
        {
            StringBuilder builder = new();
            builder.Append(StaticFlags.Frame.MessageStartBlock);
            builder.Append(Header.GetStringFrame());
            builder.Append(MessageAcknowledgment.GetStringFrame());
            Errors?.ForEach(e => builder.Append(e.GetStringFrame()));
            NotesAndCommentsForHeader?.ForEach(n=> builder.Append(n.GetStringFrame()));
            if (Response is not null)
            {
                builder.Append(Response.GetStringFrames());
            }
            builder.Append(StaticFlags.Frame.MessageEndBlock).Append(Delimiters.CR);
            ReadOnlyMemory<byte> command = Encoding.UTF8.GetBytes(builder.ToString());
            return new(new(command));
        }

        /// <summary>
        /// This repeats GetOutput's sequence but returns the text without encoding it, so any
        /// change to the segment order has to be made in both methods.
        /// </summary>
        public string GetStringFrames()
        {
            StringBuilder builder = new();
            builder.Append(StaticFlags.Frame.MessageStartBlock);
            builder.Append(Header.GetStringFrame());
            builder.Append(MessageAcknowledgment.GetStringFrame());
            Errors?.ForEach(e => builder.Append(e.GetStringFrame()));
            NotesAndCommentsForHeader?.ForEach(n => builder.Append(n.GetStringFrame()));
            if (Response is not null)
            {
                builder.Append(Response.GetStringFrames());
            }
            builder.Append(StaticFlags.Frame.MessageEndBlock).Append(Delimiters.CR);
            return builder.ToString();
        }

        public LaboratoryOrderAcknowledgmentMessage GetDeviceResults()
            => LaboratoryOrderAcknowledgmentMessageMapper.Instance.Map(this);
    }
}

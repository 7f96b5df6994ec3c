/*
 * Parses or builds a general order message made of an optional patient segment, header-level notes
 * and a list of orders, each pairing an ORC with an OBR. The raw-segment constructor walks the
 * segments once and pairs each ORC with the first OBR after it. The other constructor takes
 * ready-made orders. Both constructors throw when they end up with no orders. GetOutput writes the
 * parts back in a fixed order, and GetGeneralClinicalOrder hands the whole instance to a mapper.
 */
using Solrilor.Soldatia.Core.ProtocolManagement.Output;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Mappers.Omg;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Omg;
using Solrilor.Soldatia.Protocol.HL7.Messages.Helpers;
using Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Omg;
using Solrilor.Soldatia.Protocol.HL7.Segments;
using Solrilor.Soldatia.Protocol.HL7.Segments.General;
using Solrilor.Soldatia.Protocol.HL7.Segments.Patient;
using Solrilor.Soldatia.Protocol.HL7.Segments.Result;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Solrilor.Soldatia.Protocol.HL7.Messages
{
    internal class HL7OmgMessage : HL7Message
    {
        public HL7PidSegment? PidSegment { get; init; }
        public List<HL7NteSegment>? NteSegments { get; init; }
        public List<OmgOrder> OmgOrders { get; }

        public HL7OmgMessage(in ReadOnlySpan<byte> header,
            IEnumerable<byte[]> otherSegments) : base(in header)
        {
            // NteSegments is created here, so a parsed message always has a list, possibly empty,
            // and never null.
            OmgOrders = new List<OmgOrder>();
            NteSegments = new List<HL7NteSegment>();
            // The value -1 means no ORC has been seen yet. Notes count as header notes only while
            // it stays -1.
            var orderIndex = -1;
            // Holds the most recent ORC until an OBR pairs with it.
            HL7OrcSegment? orderCommon = null;
            foreach (var segment in otherSegments)
            {
                // Segments of any type not matched below fall to default and are ignored.
                HL7Segment otherSegment = HL7Segment.Create(segment);
                switch (otherSegment)
                {
                    case HL7PidSegment pid:
                        // A later PID replaces an earlier one.
                        PidSegment = pid;
                        break;
                    case HL7OrcSegment common:
                        // Each ORC starts a new order at the next free index, so an ORC left
                        // without its OBR does not shift the orders after it.
                        orderIndex = OmgOrders.Count;
                        orderCommon = common;
                        break;
                    case HL7ObrSegment observationRequest:
                        // Only the first OBR after the latest ORC becomes an order. For ORC, OBR,
                        // OBR: orderIndex is 0, the first OBR adds order 0 and Count becomes 1,
                        // then the second OBR sees 1 != 0 and is skipped. An OBR that comes before
                        // any ORC is also skipped.
                        if (OmgOrders.Count != orderIndex || orderCommon is null)
                        {
                            break;
                        }
                        OmgOrders.Add(new OmgOrder(orderCommon, observationRequest));
                        break;
                    case HL7NteSegment note:
                        // Notes after the first ORC are not kept anywhere.
                        if (orderIndex == -1)
                        {
                            NteSegments.Add(note);
                        }
                        break;
                    default:
                        break;
                }
            }
            // These checks run after the loop, so every segment is parsed before a missing header
            // throws, or before input with no complete ORC/OBR pair throws.
            if (Header is null)
            {
                Core.Exceptions.ThrowHelper.ThrowArgumentNullException("Header");
            }
            if (OmgOrders.Count == 0)
            {
                Core.Exceptions.ThrowHelper.ThrowArgumentException(nameof(OmgOrders) + " cannot be empty");
            }
        }

        /// <summary>
        /// The caller's list becomes OmgOrders as is. NteSegments and PidSegment stay null unless
        /// they are set through their init accessors.
        /// </summary>
        public HL7OmgMessage(MessageHeader header, List<OmgOrder> Orders) : base(header)
        {
            if (Header is null)
            {
                Core.Exceptions.ThrowHelper.ThrowArgumentNullException(nameof(Header));
            }
            if (Orders is null)
            {
                Core.Exceptions.ThrowHelper.ThrowArgumentNullException(nameof(Orders));
            }
            if (Orders.Count == 0)
            {
                Core.Exceptions.ThrowHelper.ThrowArgumentException(nameof(Orders) + " cannot be empty");
            }
            OmgOrders = Orders;
        }

        /// <summary>
        /// Segment order is fixed: start block, MSH, PID, header notes, then ORC followed by its
        /// OBR for each order, then the end block.
        /// </summary>
        public ProtocolOutput GetOutput()
        {
            StringBuilder builder = new();
            builder.Append(StaticFlags.Frame.MessageStartBlock);
            builder.Append(Header.GetStringFrame());
            if (PidSegment is not null)
            {
                builder.Append(PidSegment.GetStringFrame());
            }
            // The null-conditional call covers messages from the second constructor, where notes
            // may be null.
            NteSegments?.ForEach(nte => builder.Append(nte.GetStringFrame()));
            OmgOrders.ForEach(order =>
            {
                builder.Append(order.CommonOrder.GetStringFrame());
                builder.Append(order.ObservationRequest.GetStringFrame());
            });
            builder.Append(StaticFlags.Frame.MessageEndBlock).Append(Constants.Delimiters.CR);
            // The whole framed text is encoded once as UTF-8, and the result is wrapped into the
            // command.
            ReadOnlyMemory<byte> command = Encoding.UTF8.GetBytes(builder.ToString());
            return new(new(command));
        }

        internal GeneralClinicalOrder GetGeneralClinicalOrder()
             => GeneralClinicalOrderMapper.Instance.Map(this);
    }
}

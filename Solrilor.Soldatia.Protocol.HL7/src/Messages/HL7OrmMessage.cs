/*
 * Models a general order message made of optional patient and visit segments, insurance segments,
 * header notes and a list of orders. Each order pairs an ORC with optional details that hold an
 * OBR and its comments. The raw-segment constructor walks the segments once: it pairs each ORC
 * with the first OBR after it and attaches later NTEs as comments to that order. The other
 * constructor takes prepared orders. GetOutput writes the parts in a fixed order, and
 * GetGeneralOrder passes the instance to a mapper.
 */
using Solrilor.Soldatia.Core.ProtocolManagement.Output;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Mappers.Orm;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Orm;
using Solrilor.Soldatia.Protocol.HL7.Messages.Helpers;
using Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Orm;
using Solrilor.Soldatia.Protocol.HL7.Segments;
using Solrilor.Soldatia.Protocol.HL7.Segments.General;
using Solrilor.Soldatia.Protocol.HL7.Segments.Patient;
using Solrilor.Soldatia.Protocol.HL7.Segments.Result;
using System;
using System.Collections.Generic;
using System.Text;

namespace Solrilor.Soldatia.Protocol.HL7.Messages
{
    [Obsolete("This field was retained for backward compatibility only as of v 2.4 and the detail was withdrawn and removed from the standard as of v 2.7")]
    internal class HL7OrmMessage : HL7Message
    {
        public HL7PidSegment? PidSegment { get; init; }
        public HL7Pv1Segment? Pv1Segment { get; init; }
        public List<HL7In1Segment>? In1Segments { get; init; }
        public List<HL7NteSegment>? NteSegments { get; init; }
        public List<OrmOrder> GeneralOrderOrders { get; }

        public HL7OrmMessage(MessageHeader header, List<OrmOrder> generalOrders) : base(header)
        {
            // A null list throws at once. An empty list is accepted, and the patient, visit,
            // insurance and note members stay null.
            GeneralOrderOrders = generalOrders ?? throw new ArgumentNullException(nameof(generalOrders));
        }

        public HL7OrmMessage(in ReadOnlySpan<byte> header, IEnumerable<byte[]> segments)
            : base(in header)
        {
            // All three lists are created before the loop, so the cases below can add to them
            // without null checks.
            In1Segments = new List<HL7In1Segment>();
            NteSegments = new List<HL7NteSegment>();
            GeneralOrderOrders = new List<OrmOrder>();
            // The value -1 holds until the first ORC. NTEs seen before then are header notes.
            var orderIndex = -1;
            HL7OrcSegment? orderCommon = null;
            foreach (var segment in segments)
            {
                HL7Segment otherSegment = HL7Segment.Create(segment);
                switch (otherSegment)
                {
                    case HL7PidSegment pid:
                        PidSegment = pid;
                        break;
                    case HL7Pv1Segment pv1:
                        Pv1Segment = pv1;
                        break;
                    case HL7In1Segment in1:
                        In1Segments.Add(in1);
                        break;
                    case HL7OrcSegment common:
                        // This points at the slot the next order will fill, so an ORC that never
                        // gets an OBR leaves no gap in the list.
                        orderIndex = GeneralOrderOrders.Count;
                        orderCommon = common;
                        break;
                    case HL7ObrSegment observationRequest:
                        // Only the first OBR after an ORC becomes an order. A further OBR under
                        // the same ORC, or an OBR before any ORC, is skipped.
                        if (GeneralOrderOrders.Count != orderIndex || orderCommon is null)
                        {
                            break;
                        }
                        GeneralOrderOrders.Add(new OrmOrder(orderCommon, new OrmOrderDetails(observationRequest)));
                        break;
                    case HL7NteSegment nte:
                        if (orderIndex == -1)
                        {
                            NteSegments.Add(nte);
                        }
                        else
                        {
                            // A note is attached only when the latest ORC has already produced an
                            // order, that is, when the last order sits at orderIndex. For ORC,
                            // OBR, NTE: orderIndex is 0 and Count is 1, so the NTE goes to order
                            // 0. For ORC, OBR, ORC, NTE: orderIndex is 1 and Count is 1, 0 != 1,
                            // so the NTE is dropped.
                            if (GeneralOrderOrders.Count - 1 == orderIndex && GeneralOrderOrders[orderIndex].OrderDetails is not null && orderCommon is not null)
                            {
                                GeneralOrderOrders[orderIndex].OrderDetails?.AddComment(nte);
                            }
                        }

                        break;
                    default:
                        break;
                }
            }
            // Only the header is checked. Input with no ORC/OBR pair still yields a message with
            // an empty order list.
            if (Header is null)
            {
                Core.Exceptions.ThrowHelper.ThrowArgumentException("Header cannot be null");
            }
        }

        public ProtocolOutput GetOutput()
        {
            // Output order: start block, MSH, PID, PV1, IN1 segments, header notes, then each
            // order's ORC, its OBR and comments, then end block and CR.
            StringBuilder builder = new();
            builder.Append(StaticFlags.Frame.MessageStartBlock);
            builder.Append(Header.GetStringFrame());
            if (PidSegment is not null)
            {
                builder.Append(PidSegment.GetStringFrame());
            }
            if (Pv1Segment is not null)
            {
                builder.Append(Pv1Segment.GetStringFrame());
            }
            In1Segments?.ForEach(in1seg => builder.Append(in1seg.GetStringFrame()));
            NteSegments?.ForEach(x => builder.Append(x.GetStringFrame()));
            GeneralOrderOrders.ForEach(goo =>
            {
                builder.Append(goo.CommonOrder.GetStringFrame());
                // An order without details is written as its ORC alone.
                if (goo.OrderDetails is not null)
                {
                    builder.Append(goo.OrderDetails.ObservationRequest.GetStringFrame());
                    goo.OrderDetails.Comments?.ForEach(nte => builder.Append(nte.GetStringFrame()));
                }
            });
            builder.Append(StaticFlags.Frame.MessageEndBlock).Append(Constants.Delimiters.CR);
            ReadOnlyMemory<byte> command = Encoding.UTF8.GetBytes(builder.ToString());
            return new(new(command));
        }

        public GeneralOrder GetGeneralOrder()
            => GeneralOrderMapper.Instance.Map(this);
    }
}

/*
 * Wraps an order detail, held as an ObservationRequest, with optional notes that only an object
 * initializer can assign.
 */
using System.Collections.Generic;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Dft;

public class CommonOrderOrderDft
{
    public ObservationRequest OrderDetailSegment { get; }
    public List<NotesAndComments>? NotesAndCommentsForOrder { get; init; }

    public CommonOrderOrderDft(ObservationRequest orderDetailSegment)
    {
        OrderDetailSegment = orderDetailSegment;
    }
}

/*
 * Holds one ORC and OBR pair as settable properties. The constructor checks both arguments for
 * null through ThrowHelper before storing them.
 */
using Solrilor.Soldatia.Core.Exceptions;
using Solrilor.Soldatia.Protocol.HL7.Segments.General;
using Solrilor.Soldatia.Protocol.HL7.Segments.Result;

namespace Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Omg;

internal class OmgOrder
{
    public HL7OrcSegment CommonOrder { get; set; }
    public HL7ObrSegment ObservationRequest { get; set; }

    public OmgOrder(HL7OrcSegment commonOrder, HL7ObrSegment observationRequest)
    {
        if(commonOrder is null) ThrowHelper.ThrowArgumentNullException("commonOrder");
        if(observationRequest is null) ThrowHelper.ThrowArgumentNullException("observationRequest");
        CommonOrder = commonOrder;
        ObservationRequest = observationRequest;
    }
}

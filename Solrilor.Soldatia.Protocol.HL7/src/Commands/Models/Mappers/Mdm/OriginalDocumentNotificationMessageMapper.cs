/*
 * Converts an MDM T01 original-document notification message to and from its command model. The
 * MSH, EVN, PID, PV1 and TXA segments are passed through the constructor in that order.
 * Common-order groups go through the MDM order mapper, and consent segments are wrapped or
 * unwrapped one at a time. An absent optional list stays null in both directions.
 */
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Mdm;
using Solrilor.Soldatia.Protocol.HL7.Messages.Mdm;
using Solrilor.Soldatia.Protocol.HL7.Segments.General;
using Solrilor.Soldatia.Protocol.HL7.Segments.Patient;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Mappers.Mdm;

internal class OriginalDocumentNotificationMessageMapper : IMap<OriginalDocumentNotificationMessage, HL7MdmT01Message>,
    IMap<HL7MdmT01Message, OriginalDocumentNotificationMessage>
{
    private static readonly Lazy<OriginalDocumentNotificationMessageMapper> _lazy =
        new Lazy<OriginalDocumentNotificationMessageMapper>(() => new OriginalDocumentNotificationMessageMapper());

    /// <summary>
    /// The order mapper is read once during static initialization and reused for every message this
    /// mapper converts.
    /// </summary>
    private static readonly CommonOrderMdmT01Mapper _orderMapper = CommonOrderMdmT01Mapper.Instance;

    public static OriginalDocumentNotificationMessageMapper Instance => _lazy.Value;

    public OriginalDocumentNotificationMessage Map(HL7MdmT01Message target)
    {
        // `!.Value!` asserts that both the header wrapper and its value are non-null, but neither
        // `!` adds a runtime check.
        return new OriginalDocumentNotificationMessage(target.Header!.Value!, target.EventType.Value!,
                target.PatientIdentification.Value!, target.PatientVisit.Value!, target.DocumentNotification.Value!)
        {
            CommonOrders = target.CommonOrders?.Select(c => _orderMapper.Map(c)).ToList(),
            ConsentSegments = target.ConsentSegments?.Select(c => c.Value!).ToList()
        };
    }

    public HL7MdmT01Message Map(OriginalDocumentNotificationMessage target)
    {
        return new HL7MdmT01Message(new HL7MshSegment(target.Header), new HL7EvnSegment(target.EventType),
            new HL7PidSegment(target.PatientIdentification), new HL7Pv1Segment(target.PatientVisit),
            new HL7TxaSegment(target.DocumentNotification))
        {
            CommonOrders = target.CommonOrders?.ConvertAll(c => _orderMapper.Map(c)),
            ConsentSegments = target.ConsentSegments?.ConvertAll(c => new HL7ConSegment(c))
        };
    }
}

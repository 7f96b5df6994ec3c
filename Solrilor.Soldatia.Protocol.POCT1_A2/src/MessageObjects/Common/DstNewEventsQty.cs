/*
 * Maps DST.new_events_qty onto St, the same base as the observation count.
 */
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.SimpleTypes;
using System.Xml.Serialization;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

[XmlRoot(ElementName = "DST.new_events_qty")]
public class DstNewEventsQty : St
{
}

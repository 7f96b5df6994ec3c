/*
 * Maps DST.new_observations_qty onto St, the same base as the event count.
 */
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.SimpleTypes;
using System.Xml.Serialization;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

[XmlRoot(ElementName = "DST.new_observations_qty")]
public class DstNewObservationsQty : St
{
}

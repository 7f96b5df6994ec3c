/*
 * Maps EVT.event_dttm onto Ts without adding any members.
 */
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.PointOfTime;
using System.Xml.Serialization;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

[XmlRoot(ElementName = "EVT.event_dttm")]
public class EvtEventDttm : Ts
{
}

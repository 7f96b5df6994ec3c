/*
 * Maps CFG.qclk_schedule_type onto St as a distinct type with an empty body.
 */
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.SimpleTypes;
using System.Xml.Serialization;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

[XmlRoot(ElementName = "CFG.qclk_schedule_type")]
public class CfgQclkScheduleType : St
{
}

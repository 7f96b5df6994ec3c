/*
 * Maps CFG.qclk_due_day_time onto St; all content is inherited from the base.
 */
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.SimpleTypes;
using System.Xml.Serialization;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

[XmlRoot(ElementName = "CFG.qclk_due_day_time")]
public class CfgQclkDueDayTime : St
{
}

/*
 * Maps DEV.sw_version onto St without adding any members.
 */
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.SimpleTypes;
using System.Xml.Serialization;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

[XmlRoot(ElementName = "DEV.sw_version")]
public class DevSwVersion : St
{
}

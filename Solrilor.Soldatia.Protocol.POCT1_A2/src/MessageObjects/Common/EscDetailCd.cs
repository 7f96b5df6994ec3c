/*
 * Maps ESC.detail_cd onto St without adding any members.
 */
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.SimpleTypes;
using System.Xml.Serialization;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

[XmlRoot(ElementName = "ESC.detail_cd")]
public class EscDetailCd : St
{
}

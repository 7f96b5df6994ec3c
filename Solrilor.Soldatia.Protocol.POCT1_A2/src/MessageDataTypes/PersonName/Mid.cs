/*
 * Names the root element MID and inherits only St's V attribute.
 */
using System.Xml.Serialization;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.SimpleTypes;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.PersonName;

[XmlRoot(ElementName = "MID")]
public class Mid :St
{
}

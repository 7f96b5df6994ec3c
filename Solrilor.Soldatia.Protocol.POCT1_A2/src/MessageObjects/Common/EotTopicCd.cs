/*
 * Maps EOT.topic_cd onto Cv; Eot's constructor sets its V from the topic string.
 */
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.CodeValue;
using System.Xml.Serialization;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

[XmlRoot(ElementName = "EOT.topic_cd")]
public class EotTopicCd : Cv
{
}

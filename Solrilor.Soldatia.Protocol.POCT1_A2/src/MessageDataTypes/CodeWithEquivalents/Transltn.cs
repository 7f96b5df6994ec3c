/*
 * Reuses every Cv attribute under the root element name TRANSLTN, adding nothing.
 */
using System.Xml.Serialization;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.CodeValue;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.CodeWithEquivalents;
[XmlRoot(ElementName="TRANSLTN")]
public class Transltn :Cv
{
}

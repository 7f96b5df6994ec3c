/*
 * Maps CMT.text onto St; Cmt holds one of these under the same element name.
 */
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.SimpleTypes;
using System.Xml.Serialization;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

[XmlRoot(ElementName = "CMT.text")]
public class CmtText : St
{
}

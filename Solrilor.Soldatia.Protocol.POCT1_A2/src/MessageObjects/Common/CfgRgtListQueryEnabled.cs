/*
 * Maps CFG.rgt_list_query_enabled onto St; all content is inherited from the base.
 */
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.SimpleTypes;
using System.Xml.Serialization;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

[XmlRoot(ElementName = "CFG.rgt_list_query_enabled")]
public class CfgRgtListQueryEnabled : St
{
}

/*
 * Maps CFG.pat_id_pattern_enabled onto St; the empty body only gives the element a distinct type.
 */
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.SimpleTypes;
using System.Xml.Serialization;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

[XmlRoot(ElementName = "CFG.pat_id_pattern_enabled")]
public class CfgPatIdPatternEnabled : St
{
}

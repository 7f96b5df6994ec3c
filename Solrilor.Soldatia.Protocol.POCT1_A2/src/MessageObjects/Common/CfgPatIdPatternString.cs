/*
 * Maps CFG.pat_id_pattern_string onto St as a distinct type whose body adds nothing.
 */
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.SimpleTypes;
using System.Xml.Serialization;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

[XmlRoot(ElementName = "CFG.pat_id_pattern_string")]
public class CfgPatIdPatternString : St
{
}

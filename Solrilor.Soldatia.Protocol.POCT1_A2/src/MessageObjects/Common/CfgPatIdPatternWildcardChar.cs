/*
 * Maps CFG.pat_id_pattern_wildcard_char onto St as a distinct type with an empty body.
 */
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.SimpleTypes;
using System.Xml.Serialization;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

[XmlRoot(ElementName = "CFG.pat_id_pattern_wildcard_char")]
public class CfgPatIdPatternWildcardChar : St
{
}

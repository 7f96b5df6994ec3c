/*
 * Gives the CFG.pat_id_pattern_check_char_case_enabled element its own type, deriving from St with
 * an empty body.
 */
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.SimpleTypes;
using System.Xml.Serialization;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

[XmlRoot(ElementName = "CFG.pat_id_pattern_check_char_case_enabled")]
public class CfgPatIdPatternCheckCharCaseEnabled : St
{
}

/*
 * Maps ESC.note_txt onto St without adding any members.
 */
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.SimpleTypes;
using System.Xml.Serialization;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

[XmlRoot(ElementName = "ESC.note_txt")]
public class EscNoteTxt : St
{
}

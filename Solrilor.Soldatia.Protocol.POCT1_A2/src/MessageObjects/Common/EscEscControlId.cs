/*
 * Maps ESC.esc_control_id onto St; the doubled Esc in the name follows the element name.
 */
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.SimpleTypes;
using System.Xml.Serialization;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

[XmlRoot(ElementName = "ESC.esc_control_id")]
public class EscEscControlId : St
{
}

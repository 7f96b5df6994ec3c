/*
 * Maps DSC.max_message_sz onto Int, the only DSC field on that base.
 */
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.SimpleTypes;
using System.Xml.Serialization;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

[XmlRoot(ElementName = "DSC.max_message_sz")]
public class DscMaxMessageSz : Int
{
}

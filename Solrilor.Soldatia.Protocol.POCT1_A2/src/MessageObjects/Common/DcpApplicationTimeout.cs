/*
 * Maps DCP.application_timeout onto Real rather than St, so its value follows the Real base.
 */
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.SimpleTypes;
using System.Xml.Serialization;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

[XmlRoot(ElementName = "DCP.application_timeout")]
public class DcpApplicationTimeout : Real
{
}

/*
 * Maps EOT.update_dttm onto Ts; Eot's constructor fills V with a formatted time.
 */
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.PointOfTime;
using System.Xml.Serialization;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

[XmlRoot(ElementName = "EOT.update_dttm")]
public class EotUpdateDttm : Ts
{
}

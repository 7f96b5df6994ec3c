/*
 * Maps DST.cfg_update_dttm onto Ts as its own element type.
 */
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.PointOfTime;
using System.Xml.Serialization;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

[XmlRoot(ElementName = "DST.cfg_update_dttm")]
public class DstCfgUpdateDttm : Ts
{
}

/*
 * Maps CFG.pat_required_data_fields onto St as a distinct type with an empty body.
 */
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.SimpleTypes;
using System.Xml.Serialization;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

[XmlRoot(ElementName = "CFG.pat_required_data_fields")]
public class CfgPatRequiredDataFields : St
{
}

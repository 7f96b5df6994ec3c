/*
 * Maps the CFG.logout_min element onto St without adding any members.
 */
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.SimpleTypes;
using System.Xml.Serialization;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

[XmlRoot(ElementName = "CFG.logout_min")]
public class CfgLogoutMin : St
{
}

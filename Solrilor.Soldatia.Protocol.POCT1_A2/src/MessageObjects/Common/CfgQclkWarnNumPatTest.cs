/*
 * Maps CFG.qclk_warn_num_pat_test onto St; all content is inherited from the base.
 */
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.SimpleTypes;
using System.Xml.Serialization;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

[XmlRoot(ElementName = "CFG.qclk_warn_num_pat_test")]
public class CfgQclkWarnNumPatTest : St
{
}

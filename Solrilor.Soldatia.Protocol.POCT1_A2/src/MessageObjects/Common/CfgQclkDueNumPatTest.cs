/*
 * Maps CFG.qclk_due_num_pat_test onto St as a distinct type with an empty body.
 */
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.SimpleTypes;
using System.Xml.Serialization;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

[XmlRoot(ElementName = "CFG.qclk_due_num_pat_test")]
public class CfgQclkDueNumPatTest : St
{
}

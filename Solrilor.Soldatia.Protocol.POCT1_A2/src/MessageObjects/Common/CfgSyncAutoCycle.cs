/*
 * Maps CFG.sync_auto_cycle onto St; all content is inherited from the base.
 */
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.SimpleTypes;
using System.Xml.Serialization;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

[XmlRoot(ElementName = "CFG.sync_auto_cycle")]
public class CfgSyncAutoCycle : St
{
}

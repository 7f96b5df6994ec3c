/*
 * Maps CFG.sync_after_test_enabled onto St as a distinct type with an empty body.
 */
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.SimpleTypes;
using System.Xml.Serialization;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

[XmlRoot(ElementName = "CFG.sync_after_test_enabled")]
public class CfgSyncAfterTestEnabled : St
{
}

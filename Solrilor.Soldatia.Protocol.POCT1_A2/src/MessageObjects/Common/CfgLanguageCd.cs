/*
 * Maps the CFG.language_cd element onto St, adding no members of its own.
 */
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.SimpleTypes;
using System.Xml.Serialization;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

[XmlRoot(ElementName = "CFG.language_cd")]
public class CfgLanguageCd : St
{
}

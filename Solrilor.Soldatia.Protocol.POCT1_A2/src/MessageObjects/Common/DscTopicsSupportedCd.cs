/*
 * Maps DSC.topics_supported_cd onto Cv; Dsc keeps these in a list.
 */
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.CodeValue;
using System.Xml.Serialization;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

[XmlRoot(ElementName = "DSC.topics_supported_cd")]
public class DscTopicsSupportedCd : Cv
{
}

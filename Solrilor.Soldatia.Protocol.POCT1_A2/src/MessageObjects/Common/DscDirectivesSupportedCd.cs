/*
 * Maps DSC.directives_supported_cd onto Cv; Dsc holds a list of these.
 */
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.CodeValue;
using System.Xml.Serialization;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

[XmlRoot(ElementName = "DSC.directives_supported_cd")]
public class DscDirectivesSupportedCd : Cv
{
}

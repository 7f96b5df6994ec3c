/*
 * Maps DSC.connection_profile_cd onto Cs, while the topic and directive codes use Cv.
 */
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.CodeSimpleValue;
using System.Xml.Serialization;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

[XmlRoot(ElementName = "DSC.connection_profile_cd")]
public class DscConnectionProfileCd : Cs
{
}

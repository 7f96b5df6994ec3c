using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.SimpleTypes;
using System.Xml.Serialization;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

/// <remarks>This field is typically either a pre-configured event code, or free text.</remarks>
[XmlRoot(ElementName = "EVT.description")]
public class EvtDescription : St
{
}

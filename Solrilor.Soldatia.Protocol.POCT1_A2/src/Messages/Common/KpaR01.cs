using System.Xml.Serialization;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Common;

/// <summary>
/// Keep paring notice
/// </summary>
[XmlRoot(ElementName = "KPA.R01")]
public class KpaR01 : Poct1A2Message
{
}

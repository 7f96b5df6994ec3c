using System.Xml.Serialization;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Common;

/// <summary>
/// Operators upload
/// </summary>
[XmlRoot(ElementName = "OPL.R01")]
public class OplR01: Poct1A2Message
{
    /// <summary>
    /// Certified operator profile
    /// </summary>
    [XmlElement(ElementName = "OPR")]
    public List<Opr>? Opr { get; init; }

}

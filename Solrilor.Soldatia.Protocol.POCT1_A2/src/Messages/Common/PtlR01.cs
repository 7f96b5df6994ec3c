using System.Xml.Serialization;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Common;

/// <summary>
/// Patients upload
/// </summary>
[XmlRoot(ElementName = "PTL.R01")]
public class PtlR01 : Poct1A2Message
{
    /// <summary>
    /// Patient demographics
    /// </summary>
    [XmlElement(ElementName = "PT")]
    public List<Pt>? Pt { get; init; }
}

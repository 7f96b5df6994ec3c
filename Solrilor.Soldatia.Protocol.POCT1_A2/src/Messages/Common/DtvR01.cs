using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Common;

/// <summary>
/// Device setup request
/// </summary>
[XmlRoot(ElementName = "DTV.R01")]
public class DtvR01: Poct1A2Message
{
    /// <summary>
    /// Details about the device, his state, his subscribers...
    /// </summary>
    [Required]
    [XmlElement(ElementName = "DTV")]
    public Dtv Dtv { get; init; }
}

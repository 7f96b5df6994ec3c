using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Telrivel;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Telrivel;

/// <summary>
/// Telrivel directive: a command with its parameter.
/// </summary>
[XmlRoot(ElementName = "DTV.R01")]
public class DtvTelrivelR01 : Poct1A2Message
{
    [Required]
    [XmlElement(ElementName = "DTV")]
    public DtvTelrivel? Dtv { get; init; }
}

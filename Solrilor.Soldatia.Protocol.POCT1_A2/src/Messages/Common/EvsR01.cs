using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Common;

/// <summary>
/// Events upload
/// </summary>
[XmlRoot(ElementName = "EVS.R01")]
public class EvsR01: Poct1A2Message
{
    /// <summary>
    /// Events detected on the device
    /// </summary>
    [Required]
    [XmlElement(ElementName = "EVT")]
    public List<Evt>? Evt { get; init; }
}

using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Common;

/// <summary>
/// Heartbeat
/// </summary>
[XmlRoot(ElementName = "HEL.R01")]
public class HelR01 : Poct1A2Message
{
    /// <summary>
    /// Minimal information about the device
    /// </summary>
    [Required]
    [XmlElement(ElementName = "DEV")]
    public Dev? Dev { get; init; }
}

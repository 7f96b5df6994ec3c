using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Common;

/// <summary>
/// End of transmission session
/// </summary>
[XmlRoot(ElementName = "END.R01")]
public class EndR01 : Poct1A2Message
{
    
    /// <summary>
    /// Details about the transmission
    /// </summary>
    [Required]
    [XmlElement(ElementName = "TRM")]
    public Trm? Trm { get; init; }

}

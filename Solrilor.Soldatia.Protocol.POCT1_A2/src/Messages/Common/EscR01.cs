using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Common;

/// <summary>
/// Escape sequence notice
/// </summary>
[XmlRoot(ElementName = "ESC.R01")]
public class EscR01 : Poct1A2Message
{
    /// <summary>
    /// Details about the escape notice
    /// </summary>
    [Required]
    [XmlElement(ElementName = "ESC")]
    public Esc Esc { get; init; }
}

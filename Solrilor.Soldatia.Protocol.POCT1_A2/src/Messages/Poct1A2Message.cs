using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageValidation;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.Messages;

/// <summary>
/// Base of every POCT1-A2 message. The header is written first; the markup and the validation
/// result are set when a message is read (see Poct1A2MessageSerializer).
/// </summary>
public class Poct1A2Message
{
    [Required]
    [XmlElement(ElementName = "HDR")]
    public Hdr? Hdr { get; init; }

    /// <summary>
    /// The root element name of a received message (e.g. "OBS.R01"), or null for one built here.
    /// </summary>
    [XmlIgnore]
    public string? MessageMarkup { get; internal set; }

    [XmlIgnore]
    public PoctMesssageValidationResult? ValidationResult { get; internal set; }

    /// <summary>
    /// "Send nothing": an operation returns it when no reply goes to the device.
    /// </summary>
    public static Poct1A2Message Empty { get; } = new();
}

/*
 * The acknowledgement a device sends; without its ACK object it fails validation with
 * RequiredFieldMissing.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Common;

/// <summary>
/// Acknowledgement
/// </summary>
[XmlRoot(ElementName = "ACK.R01")]
public class AckR01 : Poct1A2Message
{
    [Required]
    [XmlElement(ElementName = "ACK")]
    public Ack? Ack { get; init; }
}

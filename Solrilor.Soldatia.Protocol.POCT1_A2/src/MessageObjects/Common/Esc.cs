/*
 * Models ESC with a required control id and detail code plus an optional note.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml;
using System.Xml.Schema;


using System.Xml.Serialization;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

/// <summary>Application level acknowledgment. (response to "or")</summary>
[XmlRoot(ElementName = "ESC")]
public class Esc
{
    /// <summary>
    /// Required is only a DataAnnotations marker, so an ESC missing either element still
    /// deserializes and leaves that property null.
    /// </summary>
    [Required]
    [XmlElement(ElementName = "ESC.esc_control_id")]
    public EscEscControlId EscEscControlId { get; init; }

    [Required]
    [XmlElement(ElementName = "ESC.detail_cd")]
    public EscDetailCd EscDetailCd { get; init; }

    [XmlElement(ElementName = "ESC.note_txt")]
    public EscNoteTxt EscNoteTxt { get; init; }
}

/*
 * Maps a coded value to XML attributes V, DN, S, SN and SV; only V is marked Required, and
 * DataAnnotations validation enforces that, not XmlSerializer.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.CodeValue;

public class Cv
{
    [XmlAttribute(AttributeName = "V")]
    [Required]
    public string V { get; init; }

    [XmlAttribute(AttributeName = "DN")]
    public string? DN { get; init; }

    [XmlAttribute(AttributeName = "S")]
    public string? S { get; init; }

    [XmlAttribute(AttributeName = "SN")]
    public string? SN { get; init; }

    [XmlAttribute(AttributeName = "SV")]
    public string? SV { get; init; }
}

/*
 * Extends the coded-value attributes with a list of equivalent codes; the attribute names and the
 * Required mark on V match Cv.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.CodeWithEquivalents;

public class Ce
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

    /// <summary>
    /// XmlElement on a list writes each item as its own TRANSLTN element, with no wrapper element.
    /// </summary>
    [XmlElement(ElementName = "TRANSLTN")]
    public List<Transltn>? Transltns { get; init; }
}

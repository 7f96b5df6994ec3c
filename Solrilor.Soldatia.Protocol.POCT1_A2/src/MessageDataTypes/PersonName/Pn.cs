/*
 * Maps a person name to and from XML, with the whole name as text in a required V attribute and
 * each optional part as its own child element, which the serializer leaves out when null.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.CodeWithEquivalents;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.SimpleTypes;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.PersonName;

/// <summary>
/// Person name with a required "V" text and optional part elements.
/// </summary>
public class Pn
{
    /// <summary>
    /// Required is checked only by DataAnnotations validation; the XML serializer reads and writes
    /// V either way.
    /// </summary>
    [XmlAttribute(AttributeName = "V")]
    [Required]
    public string V { get; init; }

    [XmlElement(ElementName = "FAM")]
    public Fam? Fam { get; init; }

    [XmlElement(ElementName = "GIV")]
    public Giv? Giv { get; init; }

    [XmlElement(ElementName = "MID")]
    public Mid? Mid { get; init; }

    [XmlElement(ElementName = "PFX")]
    public Pfx? Pfx { get; init; }

    [XmlElement(ElementName = "SFX")]
    public Sfx? Sfx { get; init; }

    [XmlElement(ElementName = "DEL")]
    public Del? Del { get; init; }
}

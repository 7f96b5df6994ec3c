/*
 * Maps a code to XML attributes V and DN; V's Required mark is checked only by DataAnnotations
 * validation.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.CodeSimpleValue;

public class Cs
{
    [XmlAttribute(AttributeName = "V")]
    [Required]
    public string V { get; init; }

    [XmlAttribute(AttributeName = "DN")]
    public string? DN { get; init; }
}

/*
 * Holds a single required V attribute as text, with no parsing.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.SimpleTypes;

public class On
{
    [XmlAttribute(AttributeName = "V")]
    [Required]
    public string V { get; init; }
}

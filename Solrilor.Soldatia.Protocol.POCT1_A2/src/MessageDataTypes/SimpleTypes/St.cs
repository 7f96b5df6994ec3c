/*
 * Base text type with one V attribute, inherited by the person-name element classes.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.SimpleTypes;

public class St
{
    [XmlAttribute(AttributeName = "V")]
    [Required]
    public string V { get; init; }
}

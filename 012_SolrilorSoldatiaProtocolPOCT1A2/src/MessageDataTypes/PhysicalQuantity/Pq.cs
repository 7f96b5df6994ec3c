using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.PhysicalQuantity;

/// <summary>
/// All three attributes are marked required, including NULL.
/// </summary>
public class Pq
{
    [XmlAttribute(AttributeName = "V")]
    [Required]
    public string V { get; init; }

    [XmlAttribute(AttributeName = "U")]
    [Required]
    public string U { get; init; }

    [XmlAttribute(AttributeName = "NULL")]
    [Required]
    public string NULL { get; init; }
}

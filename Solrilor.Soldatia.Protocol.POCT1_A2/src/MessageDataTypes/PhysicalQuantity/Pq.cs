using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.PhysicalQuantity;

/// <summary>
/// Value and unit are required; NULL (the reason a value is missing) is optional.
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
    public string NULL { get; init; }
}

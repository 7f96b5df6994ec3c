/*
 * Holds a real number as raw attribute text V, or a NULL attribute instead, without parsing.
 */
using System.Xml.Serialization;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.SimpleTypes;

public class Real
{
    [XmlAttribute(AttributeName = "V")]
    public string? V { get; init; }

    [XmlAttribute(AttributeName = "NULL")]
    public string? NULL { get; init; }
}

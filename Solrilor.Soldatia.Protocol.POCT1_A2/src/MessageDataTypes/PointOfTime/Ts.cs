/*
 * Keeps a point in time as its raw V text and, when that text parses, also as a ZonedDateTime with
 * a fixed offset; NULL is stored separately.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using NodaTime;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.PointOfTime;

public class Ts
{
    [XmlIgnore]
    private string v;

    [XmlAttribute(AttributeName = "V")]
    public string? V
    {
        get => v;
        init
        {
            // Parsing uses the current culture; on failure DateTime stays null but the text is
            // kept.
            if (DateTimeOffset.TryParse(value, out var result))
            {
                DateTime = ZonedDateTime.FromDateTimeOffset(result);
            }

            v = value;
        }
    }

    [XmlAttribute(AttributeName = "NULL")]
    public string? NULL { get; init; }

    [XmlIgnore]
    public ZonedDateTime ? DateTime { get; private set; } = null;
}

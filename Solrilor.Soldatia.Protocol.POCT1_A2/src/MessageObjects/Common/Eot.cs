/*
 * Builds or reads an EOT element with a topic code and an update time. The two-argument
 * constructor fills both from a NodaTime time and a topic string.
 */
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Xml;
using System.Xml.Schema;
using NodaTime;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.CodeValue;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.PointOfTime;
using System.Xml.Serialization;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

/// <summary>End of topic/event notification.(EN:SR.event EN:SI.event)</summary>

[XmlRoot(ElementName = "EOT")]
public class Eot
{
    /// <summary>
    /// XmlSerializer needs this public parameterless constructor to create instances while reading.
    /// </summary>
    public Eot(){}
    
    public Eot(ZonedDateTime currentDateTime, string topic)
    {
        // Formats to whole seconds with the zone offset appended, so a time at offset +02:00 ends
        // in +02:00; InvariantCulture keeps the output independent of the current culture.
        EotUpdateDttm = new EotUpdateDttm() { V = currentDateTime.ToString("yyyy-MM-ddTHH:mm:sso<+HH:mm>", CultureInfo.InvariantCulture)};
        EotTopicCd = new EotTopicCd() { V = topic};
    }
    
    [Required]
    [XmlElement(ElementName = "EOT.topic_cd")]
    public EotTopicCd EotTopicCd { get; init; }

    [XmlElement(ElementName = "EOT.update_dttm")]
    public EotUpdateDttm EotUpdateDttm { get; init; }
}

/*
 * Models a POCT1-A2 TM element: a required TM.dttm timestamp and an optional TM.accy accuracy,
 * mapped for XmlSerializer. The ZonedDateTime constructor fills the timestamp text from a NodaTime
 * value.
 */
using System.Globalization;
using NodaTime;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.PointOfTime;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.SimpleTypes;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

/// <summary>
/// TM.dttm is Required; accuracy is optional.
/// </summary>
[XmlRoot(ElementName = "TM")]
public class Tm
{
    [XmlElement(ElementName = "TM.dttm"), Required]
    public TmDttm? TmDttm { get; init; }

    /// <summary>
    /// XmlSerializer needs a parameterless constructor to create the object when reading.
    /// </summary>
    public Tm()
    {
    }

    /// <summary>
    /// Time is formatted like the header time, e.g. 2024-03-05T14:07:09+01:00.
    /// </summary>
    public Tm(ZonedDateTime currentDateTime)
    {
        // The invariant culture keeps digits and separators fixed whatever the host's culture is.
        TmDttm = new TmDttm(){ V = currentDateTime.ToString("yyyy-MM-ddTHH:mm:sso<+HH:mm>", CultureInfo.InvariantCulture)};
    }

    [XmlElement(ElementName = "TM.accy")]
    public TmAccy? TmAccy { get; init; }
}

[XmlRoot(ElementName = "TM.dttm")]
public class TmDttm: Ts
{
}

[XmlRoot(ElementName = "TM.accy")]
public class TmAccy : Real
{
}

using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using static Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common.Dtv;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Common;

/// <summary>
/// Device setup accept
/// </summary>
[XmlRoot(ElementName = "DTV.R02")]
public class DtvR02 : Poct1A2Message
{
    /// <summary>
    /// Device identifier
    /// </summary>
    [Required]
    [XmlElement(ElementName = "DTV")]
    public Dtv? Dtv { get; init; }

    /// <summary>
    /// Time
    /// </summary>
    [Required]
    [XmlElement(ElementName = "TM")]
    public Tm? Tm { get; init; }

    /// <summary>
    /// Time zone
    /// </summary>
    [XmlElement(ElementName = "TZ")]
    public Tz? Tz { get; init; }

    /// <summary>
    /// Language and script codes
    /// </summary>
    [XmlElement(ElementName = "LS")]
    public Ls? Ls { get; init; }
}

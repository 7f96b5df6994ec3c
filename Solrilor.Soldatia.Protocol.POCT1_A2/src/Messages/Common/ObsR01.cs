using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Common;

/// <summary>
/// Observation upload
/// </summary>
[XmlRoot(ElementName = "OBS.R01")]
public class ObsR01 : Poct1A2Message
{
    /// <summary>
    /// Service group
    /// </summary>
    [Required]
    [XmlElement(ElementName = "SVC")]
    public List<Svc01>? Svc { get; init; }
}

using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Common;

/// <summary>
/// Observations upload with subject, material or physician confirmation
/// </summary>
[XmlRoot(ElementName = "OBS.R02")]
public class ObsR02 : Poct1A2Message
{
    /// <summary>
    /// Service group
    /// </summary>
    [Required]
    [XmlElement(ElementName = "SVC")]
    public List<Svc02>? Svc { get; init; } 
}

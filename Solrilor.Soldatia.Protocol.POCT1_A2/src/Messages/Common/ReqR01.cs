using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Common;

/// <summary>
/// Data download request for data available
/// </summary>
[XmlRoot(ElementName = "REQ.R01")]
public class ReqR01: Poct1A2Message
{
    /// <summary>
    /// Details about the data request
    /// </summary>
    [Required]
    [XmlElement(ElementName = "REQ")]
    public Req? Req { get; init; }
}

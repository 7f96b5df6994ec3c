using System.Xml.Serialization;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Common;

/// <summary>
/// Patient list updates
/// </summary>
[XmlRoot(ElementName = "PTL.R02")]
public class PtlR02 : Poct1A2Message
{
    /// <summary>
    /// General update control and identification information
    /// </summary>
    [XmlElement(ElementName = "UPD")]
    public Upd? Upd { get; init; }
}

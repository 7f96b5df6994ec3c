using System.Xml.Serialization;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Common;

/// <summary>
/// Data download request
/// </summary>
[XmlRoot(ElementName = "CMTL.R02")]
public class CmtlR02 : Poct1A2Message
{
    /// <summary>
    /// General update control and identification information
    /// </summary>
    [XmlElement(ElementName = "UPD")]
    public Upd? Upd { get; init; }
}

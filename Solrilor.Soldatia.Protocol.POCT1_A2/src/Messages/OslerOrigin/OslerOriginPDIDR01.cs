using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.Messages.OslerOrigin;

/// <summary>
/// The device's answer to REQ "RPDID": the patient whose demographics it wants.
/// </summary>
[XmlRoot(ElementName = "OSLER.ORIGIN.PDID.R01")]
public class OslerOriginPDIDR01 : Poct1A2Message
{
    [Required]
    [XmlElement(ElementName = "PT")]
    public Pt? Pt { get; init; }
}

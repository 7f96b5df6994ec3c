using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.Messages.OslerOrigin;

/// <summary>
/// The device's answer to REQ "ROLID": the patient whose order list it wants.
/// </summary>
[XmlRoot(ElementName = "OSLER.ORIGIN.OLID.R01")]
public class OslerOriginOLIDR01 : Poct1A2Message
{
    [Required]
    [XmlElement(ElementName = "PT")]
    public Pt? Pt { get; init; }
}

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

/// <summary>
/// Order list of one patient (topic OSLER.ORIGIN.OL_LST); R01 makes the device clear its list first,
/// R02 adds to it.
/// </summary>
[XmlRoot(ElementName = "OSLER.ORIGIN.OL_LST.R01")]
public class OslerOriginOLR01 : Poct1A2Message
{
    [XmlElement(ElementName = "PT")]
    public Pt? Pt { get; init; }

    [XmlElement(ElementName = "ORD")]
    public List<Ord>? Ord { get; init; }
}

[XmlRoot(ElementName = "OSLER.ORIGIN.OL_LST.R02")]
public class OslerOriginOLR02 : OslerOriginOLR01
{
}

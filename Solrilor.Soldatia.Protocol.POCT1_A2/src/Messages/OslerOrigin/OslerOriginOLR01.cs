using System.Xml.Serialization;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.Messages.OslerOrigin;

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

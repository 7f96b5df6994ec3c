using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.MiraVo;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.Messages.MiraVo;

/// <summary>
/// MiraVo vendor directive: the command and, depending on it, reference ranges, configuration,
/// unlock code, lock reason or QC lots.
/// </summary>
[XmlRoot(ElementName = "DTV.R01")]
public class DtvSight : Poct1A2Message
{
    [Required]
    [XmlElement(ElementName = "DTV")]
    public Dtv? Dtv { get; init; }

    [XmlElement(ElementName = "REF")]
    public List<RefSight>? Ref { get; init; }

    [XmlElement(ElementName = "CFG")]
    public Cfg? Cfg { get; init; }

    [XmlElement(ElementName = "ULC")]
    public UlcSight? Ulc { get; init; }

    [XmlElement(ElementName = "LCK")]
    public LckSight? Lck { get; init; }

    [XmlElement(ElementName = "QC")]
    public List<QCSight>? QC { get; init; }
}

/*
 * Models the SPC element for XmlSerializer: a required specimen date-time plus an optional type,
 * id, source, sample container id and cartridge id.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.CodeValue;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.CodeWithEquivalents;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.PointOfTime;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.SimpleTypes;
using St = Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.SimpleTypes.St;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

[XmlRoot(ElementName = "SPC")]
public class Spc
{
    [XmlElement(ElementName = "SPC.specimen_dttm"), Required]
    public SpcSpecimenDttm? SpcSpecimenDttm { get; init; }

    [XmlElement(ElementName = "SPC.type_cd")]
    public SpcTypeCd? SpcTypeCd { get; init; }

    [XmlElement(ElementName = "SPC.specimen_id")]
    public SpcId? SpcId { get; init; }

    [XmlElement(ElementName = "SPC.source_cd")]
    public SpcSource? SpcSource { get; init; }

    /// <summary>
    /// These two use St directly instead of a dedicated wrapper, so their element names come only
    /// from the XmlElement attributes. The file's using alias pins St to the SimpleTypes type, so
    /// the name cannot clash with a same-named type from the other imported namespaces.
    /// </summary>
    [XmlElement(ElementName = "SPC.sample_container_id")]
    public St? TelrivelSpcSampleContainerId { get; init; }

    [XmlElement(ElementName = "SPC.cartridge_id")]
    public St? TelrivelSpcCartridgeId { get; init; }
}

[XmlRoot(ElementName = "SPC.specimen_dttm")]
public class SpcSpecimenDttm : Ts
{
}
[XmlRoot(ElementName = "SPC.specimen_id")]
public class SpcId : Cv
{
}
[XmlRoot(ElementName = "SPC.source_cd")]
public class SpcSource : Ce
{
}

[XmlRoot(ElementName = "SPC.type_cd")]
public class SpcTypeCd : Ce
{
}

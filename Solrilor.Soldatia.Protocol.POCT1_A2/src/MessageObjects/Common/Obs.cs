/*
 * Models one OBS observation for XmlSerializer: a required observation id and method code, an
 * optional numeric or qualitative value, status and interpretation codes, normal and critical
 * ranges, and attached notes. Each child is an empty subclass of a shared data type, so it
 * serializes that type's content under the element name set on the property.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.CodeSimpleValue;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.CodeValue;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.CodeWithEquivalents;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.PhysicalQuantity;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.PhysicalQuantityWithInterval;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

[XmlRoot(ElementName = "OBS")]
public class Obs
{
    [XmlElement(ElementName = "OBS.observation_id"), Required]
    public ObsObservationId? ObsObservationId { get; init; }

    [XmlElement(ElementName = "OBS.value")]
    public ObsValue? ObsValue { get; init; }

    [XmlElement(ElementName = "OBS.qualitative_value")]
    public ObsQualitativeValue? ObsQualitativeValue { get; init; }

    [XmlElement(ElementName = "OBS.method_cd"), Required]
    public ObsMethodCd? ObsMethodCd { get; init; }

    [XmlElement(ElementName = "OBS.status_cd")]
    public ObsStatusCd? ObsStatusCd { get; init; }

    [XmlElement(ElementName = "OBS.interpretation_cd")]
    public ObsInterpretationCd? ObsInterpretationCd { get; init; }

    /// <summary>
    /// IsNullable makes XmlSerializer write a null range as an empty element marked xsi:nil="true"
    /// instead of leaving it out, unlike the other optional children.
    /// </summary>
    [XmlElement(ElementName = "OBS.normal_lo-hi_limit", IsNullable = true)]
    public ObsNormalLowHighLimit? ObsNormalLowHighLimit { get; init; }

    [XmlElement(ElementName = "OBS.critical_lo-hi_limit", IsNullable = true)]
    public ObsCriticalLowHighLimit? ObsCriticalLowHighLimit { get; init; }

    /// <summary>
    /// Each note is written as its own NTE sibling with no wrapper element, and a null list writes
    /// nothing.
    /// </summary>
    [XmlElement(ElementName = "NTE")]
    public List<Nte>? Nte { get; init; }
}

[XmlRoot(ElementName = "OBS.observation_id")]
public class ObsObservationId : Ce
{
}

[XmlRoot(ElementName = "OBS.value")]
public class ObsValue : Pq
{
}

/// <summary>
/// The element name used inside OBS comes from the XmlElement on ObsQualitativeValue. This XmlRoot
/// name applies only when the type is the serialization root.
/// </summary>
[XmlRoot(ElementName = "OBS.qulitative_value")]
public class ObsQualitativeValue : Cv
{
}

[XmlRoot(ElementName = "OBS.method_cd")]
public class ObsMethodCd : Cs
{
}

[XmlRoot(ElementName = "OBS.status_cd")]
public class ObsStatusCd : Cs
{
}

[XmlRoot(ElementName = "OBS.interpretation_cd")]
public class ObsInterpretationCd : Cs
{
}

[XmlRoot(ElementName = "OBS.normal_lo-hi_limit")]
public class ObsNormalLowHighLimit : IvlPq
{
}

[XmlRoot(ElementName = "OBS.critical_lo-hi_limit")]
public class ObsCriticalLowHighLimit : IvlPq
{
}

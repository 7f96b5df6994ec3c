using System.Xml.Serialization;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.PhysicalQuantityWithInterval;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.SimpleTypes;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.MiraVo;

/// <summary>
/// Reference range on sight
/// </summary>
[XmlRoot(ElementName = "REF")]
public class RefSight
{
    /// <summary>
    /// List of demographics
    /// </summary>
    [XmlElement(ElementName = "REF.demographics")]
    public RefDemographics? RefDemographics { get; init; }

    /// <summary>
    /// Type of reference 
    /// </summary>
    [XmlElement(ElementName = "REF.type_cd")]
    public RefTypeCd? RefTypeCd { get; init; }

    /// <summary>
    /// State of the reference range
    /// </summary>
    [XmlElement(ElementName = "REF.range_enabled")]
    public RefRangeEnabled? RefRangeEnabled { get; init; }

    /// <summary>
    /// Unit for the reference range
    /// </summary>
    [XmlElement(ElementName = "REF.units")]
    public RefUnits? RefUnits { get; init; }

    /// <summary>
    /// Reference range for Rbc
    /// </summary>
    [XmlElement(ElementName = "REF.rbc_reference_range")]
    public RefRbcReferenceRange? RefRbcReferenceRange { get; init; }

    /// <summary>
    /// Reference range for Wbc
    /// </summary>
    [XmlElement(ElementName = "REF.wbc_reference_range")]
    public RefWbcReferenceRange? RefWbcReferenceRange { get; init; }

    /// <summary>
    /// Reference range for Plt
    /// </summary>
    [XmlElement(ElementName = "REF.plt_reference_range")]
    public RefPltReferenceRange? RefPltReferenceRange { get; init; }

    /// <summary>
    /// Reference range for Hgb
    /// </summary>
    [XmlElement(ElementName = "REF.hgb_reference_range")]
    public RefHgbReferenceRange? RefHgbReferenceRange { get; init; }

    /// <summary>
    /// Reference range for Hct
    /// </summary>
    [XmlElement(ElementName = "REF.hct_reference_range")]
    public RefHctReferenceRange? RefHctReferenceRange { get; init; }

    /// <summary>
    /// Reference range for Mcv
    /// </summary>
    [XmlElement(ElementName = "REF.mcv_reference_range")]
    public RefMcvReferenceRange? RefMcvReferenceRange { get; init; }

    /// <summary>
    /// Reference range for Mch
    /// </summary>
    [XmlElement(ElementName = "REF.mch_reference_range")]
    public RefMchReferenceRange? RefMchReferenceRange { get; init; }

    /// <summary>
    /// Reference range for Mchc
    /// </summary>
    [XmlElement(ElementName = "REF.mchc_reference_range")]
    public RefMchcReferenceRange? RefMchcReferenceRange { get; init; }

    /// <summary>
    /// Reference range for Rdw
    /// </summary>
    [XmlElement(ElementName = "REF.rdw_reference_range")]
    public RefRdwReferenceRange? RefRdwReferenceRange { get; init; }

    /// <summary>
    /// Reference range for Neut
    /// </summary>
    [XmlElement(ElementName = "REF.neut_reference_range")]
    public RefNeutReferenceRange? RefNeutReferenceRange { get; init; }

    /// <summary>
    /// Reference range for Neut%
    /// </summary>
    [XmlElement(ElementName = "REF.neut_percent_reference_range")]
    public RefNeutPercentReferenceRange? RefNeutPercentReferenceRange { get; init; }

    /// <summary>
    /// Reference range for Lymph
    /// </summary>
    [XmlElement(ElementName = "REF.lymph_reference_range")]
    public RefLymphReferenceRange? RefLymphReferenceRange { get; init; }

    /// <summary>
    /// Reference range for Lymph%
    /// </summary>
    [XmlElement(ElementName = "REF.lymph_percent_reference_range")]
    public RefLymphPercentReferenceRange? RefLymphPercentReferenceRange { get; init; }

    /// <summary>
    /// Reference range for Mono
    /// </summary>
    [XmlElement(ElementName = "REF.mono_reference_range")]
    public RefMonoReferenceRange? RefMonoReferenceRange { get; init; }

    /// <summary>
    /// Reference range for Mono%
    /// </summary>
    [XmlElement(ElementName = "REF.mono_percent_reference_range")]
    public RefMonoPercentReferenceRange? RefMonoPercentReferenceRange { get; init; }

    /// <summary>
    /// Reference range for Eos
    /// </summary>
    [XmlElement(ElementName = "REF.eos_reference_range")]
    public RefEosReferenceRange? RefEosReferenceRange { get; init; }

    /// <summary>
    /// Reference range for Eos%
    /// </summary>
    [XmlElement(ElementName = "REF.eos_percent_reference_range")]
    public RefEosPercentReferenceRange? RefEosPercentReferenceRange { get; init; }

    /// <summary>
    /// Reference range for Baso
    /// </summary>
    [XmlElement(ElementName = "REF.baso_reference_range")]
    public RefBasoReferenceRange? RefBasoReferenceRange { get; init; }

    /// <summary>
    /// Reference range for Baso%
    /// </summary>
    [XmlElement(ElementName = "REF.baso_percent_reference_range")]
    public RefBasoPercentReferenceRange? RefBasoPercentReferenceRange { get; init; }
}

/// <summary>
/// List of demographics
/// </summary>
[XmlRoot(ElementName = "REF.demographics")]
public class RefDemographics : St { }

/// <summary>
/// Type of reference 
/// </summary>
[XmlRoot(ElementName = "REF.type_cd")]
public class RefTypeCd : St { }

/// <summary>
/// State of the reference range
/// </summary>
[XmlRoot(ElementName = "REF.range_enabled")]
public class RefRangeEnabled : St { }

/// <summary>
/// Unit for the reference range
/// </summary>
[XmlRoot(ElementName = "REF.units")]
public class RefUnits : St { }

/// <summary>
/// Reference range for Rbc
/// </summary>
[XmlRoot(ElementName = "REF.rbc_reference_range")]
public class RefRbcReferenceRange : IvlPq { }

/// <summary>
/// Reference range for Wbc
/// </summary>
[XmlRoot(ElementName = "REF.wbc_reference_range")]
public class RefWbcReferenceRange : IvlPq { }

/// <summary>
/// Reference range for Plt
/// </summary>
[XmlRoot(ElementName = "REF.plt_reference_range")]
public class RefPltReferenceRange : IvlPq { }

/// <summary>
/// Reference range for Hgb
/// </summary>
[XmlRoot(ElementName = "REF.hgb_reference_range")]
public class RefHgbReferenceRange : IvlPq { }

/// <summary>
/// Reference range for Hct
/// </summary>
[XmlRoot(ElementName = "REF.hct_reference_range")]
public class RefHctReferenceRange : IvlPq { }

/// <summary>
/// Reference range for Mcv
/// </summary>
[XmlRoot(ElementName = "REF.mcv_reference_range")]
public class RefMcvReferenceRange : IvlPq { }

/// <summary>
/// Reference range for Mch
/// </summary>
[XmlRoot(ElementName = "REF.mch_reference_range")]
public class RefMchReferenceRange : IvlPq { }

/// <summary>
/// Reference range for Mchc
/// </summary>
[XmlRoot(ElementName = "REF.mchc_reference_range")]
public class RefMchcReferenceRange : IvlPq { }

/// <summary>
/// Reference range for Rdw
/// </summary>
[XmlRoot(ElementName = "REF.rdw_reference_range")]
public class RefRdwReferenceRange : IvlPq { }

/// <summary>
/// Reference range for Neut
/// </summary>
[XmlRoot(ElementName = "REF.neut_reference_range")]
public class RefNeutReferenceRange : IvlPq { }

/// <summary>
/// Reference range for Neut%
/// </summary>
[XmlRoot(ElementName = "REF.neut_percent_reference_range")]
public class RefNeutPercentReferenceRange : IvlPq { }

/// <summary>
/// Reference range for Lymph
/// </summary>
[XmlRoot(ElementName = "REF.lymph_reference_range")]
public class RefLymphReferenceRange : IvlPq { }

/// <summary>
/// Reference range for Lymph%
/// </summary>
[XmlRoot(ElementName = "REF.lymph_percent_reference_range")]
public class RefLymphPercentReferenceRange : IvlPq { }

/// <summary>
/// Reference range for Mono
/// </summary>
[XmlRoot(ElementName = "REF.mono_reference_range")]
public class RefMonoReferenceRange : IvlPq { }

/// <summary>
/// Reference range for Mono%
/// </summary>
[XmlRoot(ElementName = "REF.mono_percent_reference_range")]
public class RefMonoPercentReferenceRange : IvlPq { }

/// <summary>
/// Reference range for Eos
/// </summary>
[XmlRoot(ElementName = "REF.eos_reference_range")]
public class RefEosReferenceRange : IvlPq { }

/// <summary>
/// Reference range for Eos%
/// </summary>
[XmlRoot(ElementName = "REF.eos_percent_reference_range")]
public class RefEosPercentReferenceRange : IvlPq { }

/// <summary>
/// Reference range for Baso
/// </summary>
[XmlRoot(ElementName = "REF.baso_reference_range")]
public class RefBasoReferenceRange : IvlPq { }

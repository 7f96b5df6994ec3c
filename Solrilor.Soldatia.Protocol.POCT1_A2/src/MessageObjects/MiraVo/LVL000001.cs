using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.SimpleTypes;
using System.Xml.Serialization;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.MiraVo;


/// <summary>
/// Level of the qc test
/// </summary>
[XmlRoot(ElementName = "LVL")]
public class LvlSight
{
    /// <summary>
    /// Qc level
    /// </summary>
    [XmlElement(ElementName = "LVL.level_cd")]
    public LvlLevelCd? LVLLevelCd { get; init; }

    /// <summary>
    /// Rbc
    /// </summary>
    [XmlElement(ElementName = "LVL.rbc_reference_value")]
    public LvlRbcReferenceValue? LVLRbcReferenceValue { get; init; }

    /// <summary>
    /// Wbc
    /// </summary>
    [XmlElement(ElementName = "LVL.wbc_reference_value")]
    public LvlWbcReferenceValue? LVLWbcReferenceValue { get; init; }

    /// <summary>
    /// Plt
    /// </summary>
    [XmlElement(ElementName = "LVL.plt_reference_value")]
    public LvlPltReferenceValue? LVLPltReferenceValue { get; init; }

    /// <summary>
    /// Hemoglobine
    /// </summary>
    [XmlElement(ElementName = "LVL.hgb_reference_value")]
    public LvlHgbReferenceValue? LVLHgbReferenceValue { get; init; }

    /// <summary>
    /// Hematocrite
    /// </summary>
    [XmlElement(ElementName = "LVL.hct_reference_value")]
    public LvlHctReferenceValue? LVLHctReferenceValue { get; init; }

    /// <summary>
    /// Mcv
    /// </summary>
    [XmlElement(ElementName = "LVL.mcv_reference_value")]
    public LvlMcvReferenceValue? LVLMcvReferenceValue { get; init; }

    /// <summary>
    /// Mch
    /// </summary>
    [XmlElement(ElementName = "LVL.mch_reference_value")]
    public LvlMchReferenceValue? LVLMchReferenceValue { get; init; }

    /// <summary>
    /// Mchc
    /// </summary>
    [XmlElement(ElementName = "LVL.mchc_reference_value")]
    public LvlMchcReferenceValue? LVLMchcReferenceValue { get; init; }

    /// <summary>
    /// Rdw
    /// </summary>
    [XmlElement(ElementName = "LVL.rdw_reference_value")]
    public LvlRdwReferenceValue? LVLRdwReferenceValue { get; init; }

    /// <summary>
    /// Neut
    /// </summary>
    [XmlElement(ElementName = "LVL.neut_reference_value")]
    public LvlNeutReferenceValue? LVLNeutReferenceValue { get; init; }

    /// <summary>
    /// Neut%
    /// </summary>
    [XmlElement(ElementName = "LVL.neut_percent_reference_value")]
    public LvlNeutPercentReferenceValue? LVLNeutPercentReferenceValue { get; init; }

    /// <summary>
    /// Lymph
    /// </summary>
    [XmlElement(ElementName = "LVL.lymph_reference_value")]
    public LvlLymphReferenceValue? LVLLymphReferenceValue { get; init; }

    /// <summary>
    /// Lymph%
    /// </summary>
    [XmlElement(ElementName = "LVL.lymph_percent_reference_value")]
    public LvlLymphPercentReferenceValue? LVLLymphPercentReferenceValue { get; init; }

    /// <summary>
    /// Mono
    /// </summary>
    [XmlElement(ElementName = "LVL.mono_reference_value")]
    public LvlMonoReferenceValue? LVLMonoReferenceValue { get; init; }

    /// <summary>
    /// Mono%
    /// </summary>
    [XmlElement(ElementName = "LVL.mono_percent_reference_value")]
    public LvlMonoPercentReferenceValue? LVLMonoPercentReferenceValue { get; init; }

    /// <summary>
    /// Eos
    /// </summary>
    [XmlElement(ElementName = "LVL.eos_reference_value")]
    public LvlEosReferenceValue? LVLEosReferenceValue { get; init; }

    /// <summary>
    /// Eos%
    /// </summary>
    [XmlElement(ElementName = "LVL.eos_percent_reference_value")]
    public LvlEosPercentReferenceValue? LVLEosPercentReferenceValue { get; init; }

    /// <summary>
    /// Baso
    /// </summary>
    [XmlElement(ElementName = "LVL.baso_reference_value")]
    public LvlBasoReferenceValue? LVLBasoReferenceValue { get; init; }

    /// <summary>
    /// Baso%
    /// </summary>
    [XmlElement(ElementName = "LVL.baso_percent_reference_value")]
    public LvlBasoPercentReferenceValue? LVLBasoPercentReferenceValue { get; init; }
}

/// <summary>
/// Qc level
/// </summary>
[XmlRoot(ElementName = "LVL.level_cd")]
public class LvlLevelCd : St {}

/// <summary>
/// Rbc
/// </summary>
[XmlRoot(ElementName = "LVL.rbc_reference_value")]
public class LvlRbcReferenceValue : St { }

/// <summary>
/// Wbc
/// </summary>
[XmlRoot(ElementName = "LVL.wbc_reference_value")]
public class LvlWbcReferenceValue : St { }

/// <summary>
/// Plt
/// </summary>
[XmlRoot(ElementName = "LVL.plt_reference_value")]
public class LvlPltReferenceValue : St { }

/// <summary>
/// Hemoglobine
/// </summary>
[XmlRoot(ElementName = "LVL.hgb_reference_value")]
public class LvlHgbReferenceValue : St { }

/// <summary>
/// Hematocrite
/// </summary>
[XmlRoot(ElementName = "LVL.hct_reference_value")]
public class LvlHctReferenceValue : St { }

/// <summary>
/// Mcv
/// </summary>
[XmlRoot(ElementName = "LVL.mcv_reference_value")]
public class LvlMcvReferenceValue : St { }

/// <summary>
/// Mch
/// </summary>
[XmlRoot(ElementName = "LVL.mch_reference_value")]
public class LvlMchReferenceValue : St { }

/// <summary>
/// Mchc
/// </summary>
[XmlRoot(ElementName = "LVL.mchc_reference_value")]
public class LvlMchcReferenceValue : St { }

/// <summary>
/// Rdw
/// </summary>
[XmlRoot(ElementName = "LVL.rdw_reference_value")]
public class LvlRdwReferenceValue : St { }

/// <summary>
/// Neut
/// </summary>
[XmlRoot(ElementName = "LVL.neut_reference_value")]
public class LvlNeutReferenceValue : St { }

/// <summary>
/// Neut%
/// </summary>
[XmlRoot(ElementName = "LVL.neut_percent_reference_value")]
public class LvlNeutPercentReferenceValue : St { }

/// <summary>
/// Lymph
/// </summary>
[XmlRoot(ElementName = "LVL.lymph_reference_value")]
public class LvlLymphReferenceValue : St { }

/// <summary>
/// Lymph%
/// </summary>
[XmlRoot(ElementName = "LVL.lymph_percent_reference_value")]
public class LvlLymphPercentReferenceValue : St { }

/// <summary>
/// Mono
/// </summary>
[XmlRoot(ElementName = "LVL.mono_reference_value")]
public class LvlMonoReferenceValue : St { }

/// <summary>
/// Mono%
/// </summary>
[XmlRoot(ElementName = "LVL.mono_percent_reference_value")]
public class LvlMonoPercentReferenceValue : St { }

/// <summary>
/// Eos
/// </summary>
[XmlRoot(ElementName = "LVL.eos_reference_value")]
public class LvlEosReferenceValue : St { }

/// <summary>
/// Eos%
/// </summary>
[XmlRoot(ElementName = "LVL.eos_percent_reference_value")]
public class LvlEosPercentReferenceValue : St { }

/// <summary>
/// Baso
/// </summary>
[XmlRoot(ElementName = "LVL.baso_reference_value")]
public class LvlBasoReferenceValue : St { }

/// <summary>
/// Baso%
/// </summary>
[XmlRoot(ElementName = "LVL.baso_percent_reference_value")]
public class LvlBasoPercentReferenceValue : St { }

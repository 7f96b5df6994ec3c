/*
 * Holds the DST.condition_cd attributes and decodes V into a PoctDeviceStatusCondition.
 */
using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData;
using System.Xml.Serialization;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

[XmlRoot(ElementName = "DST.condition_cd")]
public class DstConditionCd
{
    [XmlAttribute(AttributeName = "V")]
    public string V { get; init; }
    [XmlAttribute(AttributeName = "SN")]
    public string SN { get; init; }
    [XmlAttribute(AttributeName = "SV")]
    public string SV { get; init; }
    
    /// <summary>
    /// Matching is exact and case-sensitive: V "B" gives Busy, while "b", null or any other text
    /// gives Unknown. SN and SV play no part. The value is computed on each read and, having no
    /// setter, is not written by XmlSerializer.
    /// </summary>
    public PoctDeviceStatusCondition Condition => V switch
    {
        "R" =>PoctDeviceStatusCondition.Ready,
        "S" =>PoctDeviceStatusCondition.StandBy,
        "B" =>PoctDeviceStatusCondition.Busy,
        "L" =>PoctDeviceStatusCondition.Locked,
        "P" =>PoctDeviceStatusCondition.PartialLock,
        _ => PoctDeviceStatusCondition.Unknown
    };
}

using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.SimpleTypes;
using System.Xml.Serialization;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.MiraVo;

/// <summary>
/// Lock reason
/// </summary>
[XmlRoot(ElementName = "LCK")]
public class LckSight
{
    /// <summary>
    /// Reason of the lock
    /// </summary>
    [XmlElement(ElementName = "LCK.reason")]
    public LckReason? LckReason { get; init; }
}

/// <summary>
/// Lock reason
/// </summary>
[XmlRoot(ElementName = "LCK.reason")]
public class LckReason : St{}

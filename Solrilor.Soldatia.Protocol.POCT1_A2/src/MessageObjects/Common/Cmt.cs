using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

/// <summary>Optional comment by the device.(comments in sample message)</summary>
[XmlRoot(ElementName = "CMT")]
public class Cmt
{
    /// <summary>
    /// Optional in the serializer; a null CmtText means the element is simply omitted.
    /// </summary>
    [XmlElement(ElementName = "CMT.text")]
    public CmtText CmtText { get; init; }
}

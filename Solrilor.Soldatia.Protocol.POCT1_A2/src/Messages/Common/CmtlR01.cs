/*
 * The full comment list sent to a device, each Cmt written as a CMT element directly under the
 * root.
 */
using System.Xml.Serialization;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Common;

/// <summary>
/// Complete comment list download
/// </summary>
[XmlRoot(ElementName = "CMTL.R01")]
public class CmtlR01 : Poct1A2Message
{
    [XmlElement(ElementName = "CMT")]
    public List<Cmt>? Cmt { get; init; }
}

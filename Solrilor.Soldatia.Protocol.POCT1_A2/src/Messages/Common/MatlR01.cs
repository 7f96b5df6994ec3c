using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Common;

/// <summary>
/// Materials upload
/// </summary>
[XmlRoot(ElementName = "MATL.R01")]
public class MatlR01 : Poct1A2Message
{
    /// <summary>
    /// Material profile 
    /// </summary>
    [XmlElement(ElementName = "MAT")]
    public List<Mat> Mat { get; init; }
}

/*
 * Models a DCP element holding a required application timeout and a plain-string vendor field.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml;
using System.Xml.Schema;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.SimpleTypes;
using System.Xml.Serialization;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

[XmlRoot(ElementName = "DCP")]
public class Dcp
{
    /// <summary>
    /// Required is only a DataAnnotations marker; if the element is absent, deserialization leaves
    /// this property null.
    /// </summary>
    [Required]
    [XmlElement(ElementName = "DCP.application_timeout")]
    public DcpApplicationTimeout DcpApplicationTimeout { get; init; }

    /// <summary>Free format vendor defined data.</summary>
    [XmlElement(ElementName = "DCP.vendor_specific")]
    public string DcpVendorSpecific { get; init; }
}

/*
 * Models the DEV element: one required device id, optional identity fields each wrapped in their
 * own element class, and nested DCP, DSC and AP blocks. Deserializing fills only the properties
 * whose elements appear; the rest stay null.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

/// <summary>Identify device and basic connection capabilities. (RS:SI)</summary>
[XmlRoot(ElementName = "DEV")]
public class Dev
{
    /// <summary>
    /// Required is read by a DataAnnotations validator, not by XmlSerializer, so code reading a
    /// deserialized Dev must still allow a null device id.
    /// </summary>
    [Required]
    [XmlElement(ElementName = "DEV.device_id")]
    public DevDeviceId DevDeviceId { get; init; }

    [XmlElement(ElementName = "DEV.vendor_id")]
    public DevVendorId DevVendorId { get; init; }

    [XmlElement(ElementName = "DEV.model_id")]
    public DevModelId DevModelId { get; init; }

    [XmlElement(ElementName = "DEV.serial_id")]
    public DevSerialId DevSerialId { get; init; }

    /// <summary>
    /// Unlike the neighbouring identity fields, this type derives from On instead of St.
    /// </summary>
    [XmlElement(ElementName = "DEV.manufacturer_name")]
    public DevManufacturerName DevManufacturerName { get; init; }

    [XmlElement(ElementName = "DEV.hw_version")]
    public DevHwVersion DevHwVersion { get; init; }

    [XmlElement(ElementName = "DEV.sw_version")]
    public DevSwVersion DevSwVersion { get; init; }

    [XmlElement(ElementName = "DEV.vmd_name")]
    public DevVmdName DevVmdName { get; init; }

    [XmlElement(ElementName = "DEV.vmd_id")]
    public DevVmdId DevVmdId { get; init; }

    [XmlElement(ElementName = "DEV.device_name")]
    public DevDeviceName DevDeviceName { get; init; }

    /// <summary>
    /// DataAnnotations validation of Dev does not descend into nested objects, so the Required
    /// members inside Dcp and Dsc need their own checks.
    /// </summary>
    [XmlElement(ElementName = "DCP")]
    public Dcp Dcp { get; init; }

    [XmlElement(ElementName = "DSC")]
    public Dsc Dsc { get; init; }

    /// <summary>Additional device specific properties. (e.g. level to RS:SI elements).</summary>
    [XmlElement(ElementName = "AP")]
    public Ap Ap { get; init; }
}

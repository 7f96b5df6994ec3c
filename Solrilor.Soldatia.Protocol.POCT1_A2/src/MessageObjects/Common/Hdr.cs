/*
 * Models the HDR header element for XmlSerializer, with one wrapper class per child element, and
 * offers constructors that fill in the version, the creation time and, optionally, a control id.
 */
using System.Globalization;
using NodaTime;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.CodeValue;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.PointOfTime;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.SimpleTypes;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

[XmlRoot(ElementName = "HDR")]
public class Hdr
{
    [XmlElement(ElementName = "HDR.message_type")]
    public HdrMessageType? HdrMessageType { get; init; }

    /// <summary>
    /// Required is only a DataAnnotations rule. XmlSerializer ignores it and leaves a null control
    /// id out of the XML unless the object is validated.
    /// </summary>
    [XmlElement(ElementName = "HDR.control_id"), Required]
    public HdrControlId? HdrControlId { get; init; }

    [XmlElement(ElementName = "HDR.version_id"), Required]
    public HdrVersionId? HdrVersionId { get; init; }

    [XmlElement(ElementName = "HDR.creation_dttm"), Required]
    public HdrCreationDttm? HdrCreationDttm { get; init; }

    [XmlElement(ElementName = "HDR.encoding_chars")]
    public HdrEncodingChars? HdrEncodingChars { get; init; }

    /// <summary>
    /// XmlSerializer needs this public parameterless constructor to create instances when reading.
    /// </summary>
    public Hdr()
    {
    }

    public Hdr(ZonedDateTime creationDateTime)
    {
        // The message type and encoding chars stay null here, so they are left out of the XML.
        HdrVersionId = new HdrVersionId { V = "POCT01" };
        // Invariant culture keeps the separators and digits fixed. The offset part always carries
        // a sign, e.g. "+00:00" or "-05:00".
        HdrCreationDttm = new HdrCreationDttm
        {
            V = creationDateTime.ToString("yyyy-MM-ddTHH:mm:sso<+HH:mm>",
                CultureInfo.InvariantCulture)
        };
    }

    public Hdr(ZonedDateTime creationDateTime, int controlId) : this(creationDateTime)
    {
        // Pads to at least four digits: 7 becomes "0007", 12345 stays "12345", and -5 becomes
        // "-0005".
        HdrControlId = new HdrControlId { V = controlId.ToString("0000") };
    }
}

[XmlRoot(ElementName = "HDR.message_type")]
public class HdrMessageType : Cv
{
}

[XmlRoot(ElementName = "HDR.control_id")]
public class HdrControlId : St
{
}

[XmlRoot(ElementName = "HDR.version_id")]
public class HdrVersionId : St
{
}

[XmlRoot(ElementName = "HDR.creation_dttm")]
public class HdrCreationDttm : Ts
{
}

[XmlRoot(ElementName = "HDR.encoding_chars")]
public class HdrEncodingChars : St { }

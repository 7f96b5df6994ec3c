/*
 * Models DTV, which carries a single required command code.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

/// <summary>Request for device configuration data.(PR:TOPIC.config)</summary>
[XmlRoot(ElementName = "DTV")]
public class Dtv
{
    /// <summary>
    /// Required is checked only by DataAnnotations validation, not while deserializing.
    /// </summary>
    [Required]
    [XmlElement(ElementName = "DTV.command_cd")]
    public DtvCommandCd DtvCommandCd { get; init; }
}

/*
 * Extends Dtv with an optional DTV.command_param string element, which is left out of the XML when
 * null.
 */
using System.Xml.Serialization;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Telrivel;

[XmlRoot("DTV")]
public class DtvTelrivel : Dtv
{
    [XmlElement("DTV.command_param")] public string? DtvCommandParam { get; init; }
}

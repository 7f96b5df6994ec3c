/*
 * Models an EVT entry with a description, a time and a severity, all marked Required, plus an
 * optional nested OPR.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

/// <summary>Individual event in event log.(RS:SI)</summary>
[XmlRoot(ElementName = "EVT")]
public class Evt
{
    [Required]
    [XmlElement(ElementName = "EVT.description")]
    public EvtDescription EvtDescription { get; init; }

    [Required]
    [XmlElement(ElementName = "EVT.event_dttm")]
    public EvtEventDttm EvtEventDttm { get; init; }

    [Required]
    [XmlElement(ElementName = "EVT.severity_cd")]
    public EvtSeverityCd EvtSeverityCd { get; init; }

    /// <summary>
    /// Opr stays null unless an OPR child is present, and DataAnnotations validation of Evt does
    /// not look inside it.
    /// </summary>
    [XmlElement(ElementName = "OPR")]
    public Opr Opr { get; init; }
}

/*
 * Maps an UPD element for XmlSerializer into one action code and lists of PT, OPR, MAT and CMT
 * children; UpdAction reuses the Cs code type.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.CodeSimpleValue;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.CodeValue;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

/// <summary>
/// Action code is Required; PT, OPR, MAT and CMT each repeat without a wrapper.
/// </summary>
[XmlRoot(ElementName = "UPD")]
public class Upd
{
    /// <summary>
    /// XmlSerializer accepts a missing action element and leaves this null; Required is only
    /// checked by DataAnnotations validation.
    /// </summary>
    [XmlElement(ElementName = "UPD.action_cd"), Required]
    public UpdAction? UpdAction { get; init; }

    [XmlElement(ElementName = "PT")]
    public List<Pt>? Pt { get; init; }

    [XmlElement(ElementName = "OPR")]
    public List<Opr>? Opr { get; init; }

    [XmlElement(ElementName = "MAT")]
    public List<Mat>? Mat { get; init; }

    [XmlElement(ElementName = "CMT")]
    public List<Cmt>? Cmt { get; init; }
}

/// <summary>
/// This root name applies only when UpdAction is serialized on its own.
/// </summary>
[XmlRoot(ElementName = "UPD.action_cd")]
public class UpdAction : Cs
{
}

/*
 * Models an SVC element whose only required child is CTC, with optional role, observation time,
 * status, reason and sequence values, plus an operator, RGT and notes. It shares the SVC root name
 * and the Svc* wrapper classes with Svc01.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.CodeSimpleValue;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.PointOfTime;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

[XmlRoot(ElementName = "SVC")]
public class Svc02
{
    [XmlElement(ElementName = "SVC.role_cd")]
    public SvcRoleCd? SvcRoleCd { get; init; }

    [XmlElement(ElementName = "SVC.observation_dttm")]
    public SvcObservationDttm? SvcObservationDttm { get; init; }

    [XmlElement(ElementName = "SVC.status_cd")]
    public SvcStatusCd? SvcStatusCd { get; init; }

    [XmlElement(ElementName = "SVC.reason_cd")]
    public SvcReasonCd? SvcReasonCd { get; init; }

    [XmlElement(ElementName = "SVC.sequence_nbr")]
    public SvcSequenceNbr? SvcSequenceNbr { get; init; }

    /// <summary>
    /// Ctc is the only child marked Required here, and that rule is enforced only by
    /// DataAnnotations validation.
    /// </summary>
    [XmlElement(ElementName = "CTC"), Required]
    public Ctc? Ctc { get; init; }

    [XmlElement(ElementName = "OPR")]
    public Opr? Opr { get; init; }

    [XmlElement(ElementName = "RGT")]
    public Rgt? Rgt { get; init; }

    [XmlElement(ElementName = "NTE")]
    public List<Nte>? Nte { get; init; }
}

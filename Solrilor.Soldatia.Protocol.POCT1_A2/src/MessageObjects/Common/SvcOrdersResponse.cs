/*
 * Defines Svc01, an SVC element built around a required patient, together with the Svc* wrapper
 * classes that both Svc01 and Svc02 use. Svc01 requires a role code, an observation time and PT.
 * The operator, a single order, the specimen, RGT and the notes are optional.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.CodeSimpleValue;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.PointOfTime;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.SimpleTypes;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

[XmlRoot(ElementName = "SVC")]
public class Svc01
{
    [XmlElement(ElementName = "SVC.role_cd"), Required]
    public SvcRoleCd? SvcRoleCd { get; init; }

    [XmlElement(ElementName = "SVC.observation_dttm"), Required]
    public SvcObservationDttm? SvcObservationDttm { get; init; }

    [XmlElement(ElementName = "SVC.status_cd")]
    public SvcStatusCd? SvcStatusCd { get; init; }

    [XmlElement(ElementName = "SVC.sequence_nbr")]
    public SvcSequenceNbr? SvcSequenceNbr { get; init; }

    [XmlElement(ElementName = "SVC.reason_cd")]
    public SvcReasonCd? SvcReasonCd { get; init; }

    [XmlElement(ElementName = "PT"), Required]
    public Pt? Pt { get; init; }

    [XmlElement(ElementName = "OPR")]
    public Opr? Opr { get; init; }

    /// <summary>
    /// Here ORD is a single element, while Pt holds its orders as a list.
    /// </summary>
    [XmlElement(ElementName = "ORD")]
    public Ord? Ord { get; init; }

    [XmlElement(ElementName = "SPC")]
    public Spc? Spc { get; init; }

    [XmlElement(ElementName = "RGT")]
    public Rgt? Rgt { get; init; }

    /// <summary>
    /// Each note is written as a separate NTE sibling, and a null list writes nothing.
    /// </summary>
    [XmlElement(ElementName = "NTE")]
    public List<Nte>? Nte { get; init; }
}

[XmlRoot(ElementName = "SVC.role_cd")]
public class SvcRoleCd : Cs
{
}

/// <summary>
/// The sequence number derives from Int, while the other SVC wrappers derive from Cs or Ts.
/// </summary>
[XmlRoot(ElementName = "SVC.sequence_nbr")]
public class SvcSequenceNbr : Int
{
}

[XmlRoot(ElementName = "SVC.observation_dttm")]
public class SvcObservationDttm : Ts
{
}

[XmlRoot(ElementName = "SVC.status_cd")]
public class SvcStatusCd : Cs
{
}

[XmlRoot(ElementName = "SVC.reason_cd")]
public class SvcReasonCd : Cs
{
}

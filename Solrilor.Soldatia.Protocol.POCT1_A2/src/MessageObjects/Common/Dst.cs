/*
 * Models the DST status element: a status time, counts of new observations and events, a condition
 * code, and optional last-update times for several data areas. Each field is its own element
 * class, and the condition code also offers a decoded enum.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml;
using System.Xml.Schema;
using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData;
using System.Xml.Serialization;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

/// <summary>Device status dynamic data.(RS:SI)</summary>
[XmlRoot(ElementName = "DST")]
public class Dst
{
    /// <summary>
    /// Status time, new observation count and condition are marked Required, but only a
    /// DataAnnotations validation pass checks them.
    /// </summary>
    [Required]
    [XmlElement(ElementName = "DST.status_dttm")]
    public DstStatusDttm DstStatusDttm { get; init; }

    [Required]
    [XmlElement(ElementName = "DST.new_observations_qty")]
    public DstNewObservationsQty DstNewObservationsQty { get; init; }

    /// <summary>
    /// The event count carries no Required marker, unlike the observation count above.
    /// </summary>
    [XmlElement(ElementName = "DST.new_events_qty")]
    public DstNewEventsQty DstNewEventsQty { get; init; }

    [Required]
    [XmlElement(ElementName = "DST.condition_cd")]
    public DstConditionCd DstConditionCd { get; init; }

    /// <summary>
    /// Every update time from here down derives from Ts and may be absent, so a caller comparing
    /// them must handle null.
    /// </summary>
    [XmlElement(ElementName = "DST.observations_update_dttm")]
    public DstObservationsUpdateDttm DstObservationsUpdateDttm { get; init; }

    [XmlElement(ElementName = "DST.events_update_dttm")]
    public DstEventsUpdateDttm DstEventsUpdateDttm { get; init; }

    [XmlElement(ElementName = "DST.cfg_update_dttm")]
    public DstCfgUpdateDttm DstCfgUpdateDttm { get; init; }

    [XmlElement(ElementName = "DST.comments_update_dttm")]
    public DstCommentsUpdateDttm DstCommentsUpdateDttm { get; init; }

    [XmlElement(ElementName = "DST.materials_lqc_update_dttm")]
    public DstMaterialsLqcUpdateDttm DstMaterialsLqcUpdateDttm { get; init; }

    [XmlElement(ElementName = "DST.materials_rgt_update_dttm")]
    public DstMaterialsRgtUpdateDttm DstMaterialsRgtUpdateDttm { get; init; }

    [XmlElement(ElementName = "DST.operators_update_dttm")]
    public DstOperatorsUpdateDttm DstOperatorsUpdateDttm { get; init; }

    [XmlElement(ElementName = "DST.patients_update_dttm")]
    public DstPatientsUpdateDttm DstPatientsUpdateDttm { get; init; }
}

/*
 * Models a CTC element whose fields are each wrapped in their own element class, with OBS children
 * gathered into a list.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

/// <summary>Control trial content. Note: 'Result' simplified as child observations.</summary>
[XmlRoot(ElementName = "CTC")]
public class Ctc
{
    /// <summary>
    /// Only the name is marked Required, and XmlSerializer ignores DataAnnotations, so a missing
    /// CTC.name is caught only by a separate validation pass.
    /// </summary>
    [Required]
    [XmlElement(ElementName = "CTC.name")]
    public CtcName Name { get; init; }

    [XmlElement(ElementName = "CTC.lot_number")]
    public CtcLotNumber LotNumber { get; init; }

    [XmlElement(ElementName = "CTC.expiration_date")]
    public CtcExpirationDate ExpirationDate { get; init; }

    [XmlElement(ElementName = "CTC.cal_ver_repetition")]
    public CtcCalVerRepetition CalVerRepetition { get; init; }

    [XmlElement(ElementName = "CTC.level_cd")]
    public CtcLevelCd LevelCd { get; init; }

    /// <summary>
    /// XmlElement on a List makes each OBS child one item directly under CTC, with no wrapper
    /// element.
    /// </summary>
    [XmlElement(ElementName = "OBS")]
    public List<Obs> Obs { get; init; }
}

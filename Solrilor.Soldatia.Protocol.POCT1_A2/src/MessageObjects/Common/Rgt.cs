/*
 * Models the RGT element: name, lot number and expiration date, all marked Required for
 * DataAnnotations validation and otherwise omitted from the XML when null.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.CodeSimpleValue;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.PointOfTime;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.SimpleTypes;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

[XmlRoot(ElementName = "RGT")]
public class Rgt
{
    [XmlElement(ElementName = "RGT.name"), Required]
    public RgtName? RgtName { get; init; }

    /// <summary>
    /// This lot number derives from Cs, whereas MAT's lot number derives from St, so the two are
    /// not interchangeable.
    /// </summary>
    [XmlElement(ElementName = "RGT.lot_number"), Required]
    public RgtLotNumber? RgtLotNumber { get; init; }

    [XmlElement(ElementName = "RGT.expiration_date"), Required]
    public RgtExpirationDate? RgtExpirationDate { get; init; }
}

[XmlRoot(ElementName = "RGT.name")]
public class RgtName : St
{
}

[XmlRoot(ElementName = "RGT.lot_number")]
public class RgtLotNumber : Cs
{
}
[XmlRoot(ElementName = "RGT.expiration_date")]
public class RgtExpirationDate : Ts
{
}

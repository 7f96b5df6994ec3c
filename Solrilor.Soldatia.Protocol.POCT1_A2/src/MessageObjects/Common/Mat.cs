/*
 * Models the MAT element for XmlSerializer: an optional type and lot number, each in an empty
 * subclass whose XmlRoot name applies only when that subclass is serialized on its own.
 */
using System.Xml.Serialization;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.SimpleTypes;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

[XmlRoot(ElementName = "MAT")]
public class Mat
{
    [XmlElement(ElementName = "MAT.type")]
    public MatType? MatType { get; init; }

    [XmlElement(ElementName = "MAT.lot_number")]
    public MatLotNumber? MatLotNumber { get; init; }
}

[XmlRoot(ElementName = "MAT.type")]
public class MatType : St
{
}

[XmlRoot(ElementName = "MAT.lot_number")]
public class MatLotNumber : St
{
}

/*
 * Maps DEV.manufacturer_name onto On, unlike the other DEV fields built on St.
 */
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.SimpleTypes;
using System.Xml.Serialization;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

[XmlRoot(ElementName = "DEV.manufacturer_name")]
public class DevManufacturerName : On
{
}

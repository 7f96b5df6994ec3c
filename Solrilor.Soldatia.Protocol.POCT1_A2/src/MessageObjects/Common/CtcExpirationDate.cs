/*
 * Derives from Ts; nested in a CTC, Ctc's XmlElement sets the element name, not this XmlRoot.
 */
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.PointOfTime;
using System.Xml.Serialization;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

[XmlRoot(ElementName = "CTC.lot_number")]
public class CtcExpirationDate : Ts
{
}

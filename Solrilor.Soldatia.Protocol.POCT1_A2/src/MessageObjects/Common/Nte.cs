/*
 * Models a single NTE note holding one required text element. Other message objects embed it as
 * repeated NTE elements.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.SimpleTypes;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

[XmlRoot(ElementName = "NTE")]
public class Nte
{
    [XmlElement(ElementName = "NTE.text"), Required]
    public NteText? NteText { get; init; }
}

[XmlRoot(ElementName = "NTE.text")]
public class NteText : St
{
}

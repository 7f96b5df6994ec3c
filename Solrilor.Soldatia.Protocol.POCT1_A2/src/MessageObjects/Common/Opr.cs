/*
 * Models the OPR operator element: a required operator id, an optional name and an optional nested
 * ACC element.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.PersonName;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.SimpleTypes;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

[XmlRoot(ElementName = "OPR")]
public class Opr
{
    [XmlElement(ElementName = "OPR.operator_id"), Required]
    public OprOperatorId? OprOperatorId { get; init; }

    [XmlElement(ElementName = "OPR.name")]
    public OprName? OprName { get; init; }

    /// <summary>
    /// ACC is nested inside OPR and is written only when Acc is set.
    /// </summary>
    [XmlElement(ElementName = "ACC")]
    public Acc? Acc { get; init; }
}

[XmlRoot(ElementName = "OPR.operator_id")]
public class OprOperatorId : St
{
}

[XmlRoot(ElementName = "OPR.name")]
public class OprName : Pn
{
}

/*
 * Models the ORD order element: a required universal service id plus an optional ordering provider
 * and order id.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.CodeValue;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.CodeWithEquivalents;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.SimpleTypes;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

[XmlRoot(ElementName = "ORD")]
public class Ord
{
    /// <summary>
    /// Unlike most message objects here, ORD uses public setters, so its values can be changed
    /// after construction.
    /// </summary>
    [XmlElement(ElementName = "ORD.universal_service_id"), Required]
    public OrdUniversalServiceId? OrdUniversalServiceId { get; set; }

    [XmlElement(ElementName = "ORD.ordering_provider_id")]
    public OrdOrderingProviderId? OrdOrderingProviderId { get; set; }

    [XmlElement(ElementName = "ORD.order_id")]
    public OrdOrderId? OrdOrderId { get; set; }
}

[XmlRoot(ElementName = "ORD.universal_service_id")]
public class OrdUniversalServiceId : Ce
{
}

[XmlRoot(ElementName = "ORD.ordering_provider_id")]
public class OrdOrderingProviderId : St
{
}

/// <summary>
/// The order id derives from Cv, while the provider id derives from St.
/// </summary>
[XmlRoot(ElementName = "ORD.order_id")]
public class OrdOrderId : Cv
{
}

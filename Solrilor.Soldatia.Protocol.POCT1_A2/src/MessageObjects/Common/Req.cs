/*
 * Models the REQ element, which holds a single required request code serialized as REQ.request_cd.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.CodeValue;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

[XmlRoot(ElementName = "REQ")]
public class Req
{
    [XmlElement(ElementName = "REQ.request_cd"),Required]
    public ReqRequestCd? ReqRequestCd { get; init; }
}

[XmlRoot(ElementName = "REQ.request_cd")]
public class ReqRequestCd : Cv
{
}

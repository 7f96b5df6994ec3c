/*
 * Maps the AP XML element to a required application id and an optional port number.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.SimpleTypes;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common
{
    [XmlRoot("AP")]
    public class Ap
    {
        /// <summary>
        /// Required.
        /// </summary>
        [XmlElement("AP.ap_id")]
        [Required]
        public ApId ApId { get; init; } = default!;

        /// <summary>
        /// Optional.
        /// </summary>
        [XmlElement("AP.port_nbr")] public ApPortNbr? ApPortNbr { get; init; }
    }

    /// <summary>
    /// アプリケーション識別子。<br/>
    /// AP.id
    /// </summary>
    [XmlRoot("AP.ap_id")]
    public class ApId : St
    {
    }

    /// <summary>
    /// The root name applies only when this class is serialized on its own. As a property of Ap,
    /// the XmlElement name is used.
    /// </summary>
    [XmlRoot("AP.port_nbr")]
    public class ApPortNbr : Int
    {
    }
}

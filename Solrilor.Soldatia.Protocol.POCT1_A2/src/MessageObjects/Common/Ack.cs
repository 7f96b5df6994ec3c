/*
 * Maps the ACK XML element to a required type code and control id, plus optional note text and an
 * error detail code, each held in its own class.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.SimpleTypes;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common
{
    /// <summary>
    /// ACK型のModel.
    /// </summary>
    [XmlRoot("ACK")]
    public class Ack
    {
        /// <summary>
        /// Required.
        /// </summary>
        [XmlElement("ACK.type_cd")]
        [Required]
        public AckTypeCd AckTypeCd { get; init; } = default!;

        /// <summary>
        /// default! only silences nullable warnings. The property stays null until it is set, so a
        /// missing control id is caught only by Required validation.
        /// </summary>
        [XmlElement("ACK.ack_control_id")]
        [Required]
        public AckControlId AckControlId { get; init; } = default!;

        [XmlElement("ACK.note_txt")] public AckNoteTxt? AckNoteTxt { get; init; }
    
        /// <summary>
        /// Written as ACK.error_detail_cd, whatever the property is named.
        /// </summary>
        [XmlElement("ACK.error_detail_cd")] public AckErrorDetailedCd? AckErrorDetailedCd { get; init; }
    }

    /// <summary>
    /// ACK.type_cd.
    /// </summary>
    [XmlRoot("ACK.type_cd")]
    public class AckTypeCd : St
    {
    }

    [XmlRoot("ACK.ack_control_id")]
    public class AckControlId : St
    {
    }

    [XmlRoot("ACK.note_txt")]
    public class AckNoteTxt : St
    {
    }

    [XmlRoot("ACK.error_detail_cd")]
    public class AckErrorDetailedCd : St
    {
    }
}

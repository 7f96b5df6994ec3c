/*
 * Models the TRM element: a required reason code and an optional note text, each in its own
 * wrapper class.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.CodeValue;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.SimpleTypes;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

[XmlRoot(ElementName = "TRM")]
public class Trm
{
    /// <summary>
    /// Required marks the reason code for DataAnnotations validation only. XmlSerializer still
    /// leaves it out when it is null.
    /// </summary>
    [XmlElement(ElementName = "TRM.reason_cd"), Required]
    public TrmReasonCd? TrmReasonCd { get; init; }

    [XmlElement(ElementName = "TRM.note_txt")]
    public TrmNoteText? TrmNoteText { get; init; }
}

[XmlRoot(ElementName = "TRM.reason_cd")]
public class TrmReasonCd : Cv
{
}
[XmlRoot(ElementName = "TRM.note_txt")]
public class TrmNoteText : St
{
}

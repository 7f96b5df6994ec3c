/*
 * Models the TZ element: a required current offset with an optional label, plus an optional new
 * date-time, new offset and new label.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.PointOfTime;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.SimpleTypes;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

[XmlRoot(ElementName = "TZ")]
public class Tz
{
    /// <summary>
    /// Public setters let these values be changed after construction, unlike the init-only objects
    /// elsewhere here.
    /// </summary>
    [XmlElement(ElementName = "TZ.offset"), Required]
    public TZOffset? TzOffset { get; set; }

    [XmlElement(ElementName = "TZ.label")]
    public TZLabel? TzLabel { get; set; }

    [XmlElement(ElementName = "TZ.new_dttm")]
    public TZNewDttm? TzNewDttm { get; set; }

    [XmlElement(ElementName = "TZ.new_offset")]
    public TZNewOffset? TzNewOffset { get; set; }

    [XmlElement(ElementName = "TZ.new_label")]
    public TZNewLabel? TzNewLabel { get; set; }
}

[XmlRoot(ElementName = "TZ.label")]
public class TZLabel : St
{
}

[XmlRoot(ElementName = "TZ.new_label")]
public class TZNewLabel : St
{
}

[XmlRoot(ElementName = "TZ.offset")]
public class TZOffset : St
{

}

[XmlRoot(ElementName = "TZ.new_offset")]
public class TZNewOffset : St
{
}
/// <summary>
/// Only the new date-time derives from Ts. The offsets and labels all derive from St.
/// </summary>
[XmlRoot(ElementName = "TZ.new_dttm")]
public class TZNewDttm: Ts
{
}

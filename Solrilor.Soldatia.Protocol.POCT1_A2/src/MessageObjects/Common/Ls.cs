/*
 * Models the LS element for XmlSerializer: a required cumulative value plus an optional new
 * date-time and new cumulative value, each in its own wrapper class.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.SimpleTypes;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

[XmlRoot(ElementName = "LS")]
public class Ls
{
    [XmlElement(ElementName = "LS.cumulative"), Required]
    public LsCumulative? LsCumulative { get; set; }

    /// <summary>
    /// LsNewDttm derives from St, not from Ts as the other date-time wrappers do.
    /// </summary>
    [XmlElement(ElementName = "LS.new_dttm")]
    public LsNewDttm? LsNewDttm { get; set; }

    [XmlElement(ElementName = "LS.new_cumulative")]
    public LsNewCumulative? LsNewCumulative { get; set; }
}

[XmlRoot(ElementName = "LS.cumulative")]
public class LsCumulative : St
{
}

[XmlRoot(ElementName = "LS.new_dttm")]
public class LsNewDttm : St
{
}

[XmlRoot(ElementName = "LS.new_cumulative")]
public class LsNewCumulative : St
{
}

using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Common;

/// <summary>
/// Data upload ready notice
/// </summary>
[XmlRoot(ElementName = "DST.R01")]
public class DstR01 : Poct1A2Message
{
    /// <summary>
    /// Details of a device status report
    /// </summary>
    [Required]
    [XmlElement(ElementName = "DST")]
    public Dst? Dst { get; init; }

    /// <summary>
    /// Array of observations are ready for upload
    /// </summary>
    [XmlIgnore]
    public bool HasNewObservations
    {
        get
        {
            // A missing DST or quantity, a non-integer or overflowing value, and zero or negative
            // counts all give false, so only a parsed count above zero signals observations.
            return int.TryParse(Dst?.DstNewObservationsQty?.V, out int count) && count > 0;
        }
    }

    /// <summary>
    /// Array of events are ready for upload
    /// </summary>
    [XmlIgnore] 
    public bool HasNewEvents 
    { 
        get 
        {
            // Same rule as observations: "3" gives true, while "0", "-1", "abc" or a missing field
            // give false.
            return int.TryParse(Dst?.DstNewEventsQty?.V, out int count) && count > 0;
        } 
    }
}

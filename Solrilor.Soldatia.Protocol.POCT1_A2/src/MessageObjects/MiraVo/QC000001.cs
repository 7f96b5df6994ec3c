using System.Xml.Serialization;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.SimpleTypes;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.MiraVo;

/// <summary>
/// Qc detail on sight
/// </summary>
[XmlRoot(ElementName = "QC")]
public class QCSight
{
    
    /// <summary>
    /// Qc sample name
    /// </summary>
    [XmlElement(ElementName = "QC.name")]
    public QCName? QCName { get; set; }
    
    /// <summary>
    /// Lot number on the qc sample
    /// </summary>
    [XmlElement(ElementName = "QC.lot_number")]
    public QCLotNumber? QCLotNumber { get; set; }
    
    /// <summary>
    /// Expiration date of the qc
    /// </summary>
    [XmlElement(ElementName = "QC.expiration_date")]
    public QCExpirationDate? QCExpirationDate { get; set; }
    
    /// <summary>
    /// Level of the qc test
    /// </summary>
    [XmlElement(ElementName = "LVL")]
    public List<LvlSight>? Lvl { get; set; }
}

/// <summary>
/// Qc sample name
/// </summary>
[XmlRoot(ElementName = "QC.name")]
public class QCName : St
{}

/// <summary>
/// Lot number on the qc sample
/// </summary>
[XmlRoot(ElementName = "QC.lot_number")]
public class QCLotNumber : St
{}

/// <summary>
/// Expiration date of the qc
/// </summary>
[XmlRoot(ElementName = "QC.expiration_date")]
public class QCExpirationDate
{
    /// <summary>
    /// Value of the date
    /// </summary>
    [XmlAttribute(AttributeName = "V")]
    public string V { get; set; }
}

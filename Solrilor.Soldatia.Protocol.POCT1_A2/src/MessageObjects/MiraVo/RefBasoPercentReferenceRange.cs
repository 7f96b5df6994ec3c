using System.Xml.Serialization;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.PhysicalQuantityWithInterval;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.MiraVo
{
    // <!--Basophil reference range in % of total WBC.-->
    // <xs:element name="REF.baso_percent_reference_range" type="ivl.pq" substitutionGroup="REF.reference_ranges"/>
    [XmlRoot("REF.baso_percent_reference_range")]
    public class RefBasoPercentReferenceRange : IvlPq
    {
    }
}

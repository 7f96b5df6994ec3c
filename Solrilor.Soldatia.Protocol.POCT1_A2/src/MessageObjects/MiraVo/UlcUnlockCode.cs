using System.Xml.Serialization;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.SimpleTypes;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.MiraVo
{
    // <xs:element name="ULC.unlock_code" type="ULC.unlock_code" minOccurs="0"/>
    // <xs:complexType name="ULC.unlock_code">
    //     <xs:simpleContent>
    //         <xs:extension base="st">
    [XmlRoot("ULC.unlock_code")]
    public class UlcUnlockCode : St
    {
    }
}

using System.Xml.Serialization;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.MiraVo
{
    // <xs:complexType name="ULC">
    [XmlRoot("ULC")]
    public class UlcSight
    {
        // <xs:element name="ULC.unlock_code" type="ULC.unlock_code" minOccurs="0"/>
        [XmlElement("ULC.unlock_code")]
        public UlcUnlockCode? UlcUnlockCode { get; set; }
    }
}

/*
 * Derives from St; inside a CTC the element name comes from Ctc's XmlElement, not from this
 * XmlRoot.
 */
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.SimpleTypes;
using System.Xml.Serialization;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

    [XmlRoot(ElementName = "CTC.cel-ver_repetition")]
    public class CtcCalVerRepetition : St
    {
    }

/*
 * Models the DSC element: a connection profile code, lists of supported topic and directive codes,
 * and a maximum message size, all marked Required.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using System.Xml.Schema;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.CodeSimpleValue;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.CodeValue;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.SimpleTypes;
using System.Xml.Serialization;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

[XmlRoot(ElementName = "DSC")]
public class Dsc
{
    [Required]
    [XmlElement(ElementName = "DSC.connection_profile_cd")]
    public DscConnectionProfileCd DscConnectionProfileCd { get; init; }

    /// <summary>
    /// Each DSC.topics_supported_cd element becomes one list item with no wrapper, so several can
    /// follow each other; Required on a list passes for any non-null list, even an empty one.
    /// </summary>
    [Required]
    [XmlElement(ElementName = "DSC.topics_supported_cd")]
    public List<DscTopicsSupportedCd> DscTopicsSupportedCd { get; init; }

    [Required]
    [XmlElement(ElementName = "DSC.directives_supported_cd")]
    public List<DscDirectivesSupportedCd> DscDirectivesSupportedCd { get; init; }

    [Required]
    [XmlElement(ElementName = "DSC.max_message_sz")]
    public DscMaxMessageSz DscMaxMessageSz { get; init; }
}

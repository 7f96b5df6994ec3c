/*
 * Maps the ACC XML element to objects for XmlSerializer. It holds one required list of method
 * codes plus optional expiration and active dates, a password, a permission level and STAT and
 * webserver allow flags, and each of these sits in its own small class named after its element.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.PointOfTime;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.SimpleTypes;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common
{
    [XmlRoot("ACC")]
    public class Acc
    {
        /// <summary>
        /// Because XmlElement is on a list, each ACC.method_cd element sits directly under ACC with
        /// no wrapper element, and each one becomes one list entry. Required is checked only by
        /// DataAnnotations validation, not by the serializer.
        /// </summary>
        [XmlElement("ACC.method_cd")] [Required] public List<AccMethodCd> AccMethodCd { get; init; } = default!;

        [XmlElement("ACC.expiration_date")] public AccExpirationDate? AccExpirationDate { get; init; }

        [XmlElement("ACC.password")] public string? AccPassword { get; init; }

        [XmlElement("ACC.permission_level_cd")]
        public AccPermissionLevelCd? AccPermissionLevelCd { get; init; }

        [XmlElement("ACC.active_date")] public AccActiveDate? AccActiveDate { get; init; }

        [XmlElement("ACC.STAT_allowed")] public AccSTATAllowed? AccSTATAllowed { get; init; }

        [XmlElement("ACC.webserver_allowed")] public AccWebserverAllowed? AccWebserverAllowed { get; init; }
    }

    [XmlRoot("ACC.method_cd")]
    public class AccMethodCd : St
    {
    }

    [XmlRoot("ACC.expiration_date")]
    public class AccExpirationDate : Ts
    {
    }

    [XmlRoot("ACC.active_date")]
    public class AccActiveDate : Ts
    {
    }

    [XmlRoot("ACC.permission_level_cd")]
    public class AccPermissionLevelCd : St
    {
    }

    [XmlRoot("ACC.STAT_allowed")]
    public class AccSTATAllowed : St
    {
    }

    [XmlRoot("ACC.webserver_allowed")]
    public class AccWebserverAllowed : St
    {
    }
}

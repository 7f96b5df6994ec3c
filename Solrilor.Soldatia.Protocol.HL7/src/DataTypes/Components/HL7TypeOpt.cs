/*
 * Optionality codes for HL7 fields. EnumMember gives each member a short serialized form, so
 * serializers that honor it write Required as R.
 */
using System.Runtime.Serialization;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;

public enum HL7TypeOpt
{
    [EnumMember(Value = "R")]
    Required,
    [EnumMember(Value = "RE")]
    RequiredButMayBeEmpty,
    [EnumMember(Value = "O")]
    Optional,
    [EnumMember(Value = "C")]
    Conditional,
    [EnumMember(Value = "X")]
    NotUsed,
    [EnumMember(Value = "B")]
    BackwardsCompatibility,
    [EnumMember(Value = "W")]
    Withdrawn
}

/*
 * HL7 value type codes for numeric and string data; NM is the default.
 */
namespace Solrilor.Soldatia.Protocol.HL7.Constants;

public enum ValueType
{
    NM,
    ST
}

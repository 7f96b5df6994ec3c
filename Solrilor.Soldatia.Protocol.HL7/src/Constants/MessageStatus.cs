/*
 * Accepted is the first member, so it is the default value.
 */
namespace Solrilor.Soldatia.Protocol.HL7.Constants;

public enum MessageStatus
{
    Accepted,
    Error,
    Rejected
}

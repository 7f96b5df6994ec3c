/*
 * Eight result flags for a measured value; default(ResultFlag) is Normal, the first member.
 */
namespace Solrilor.Soldatia.Protocol.BiosenCLine.FrameStructure.Constants;

public enum ResultFlag
{
    Normal,
    AboveRangeLimit,
    BelowRangeLimit,
    Above,
    Below,
    Over,
    Under,
    Unavailable,
}

/*
 * Pairs a comment text with a flag saying whether it is to be removed; both are fixed at
 * construction.
 */
namespace Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData;

/// <summary>
/// Comment
/// </summary>
public class PoctComment
{
    public string Comment { get; }
    public bool IsRemoved { get; }

    public PoctComment(string comment, bool isRemoved)
    {
        Comment = comment;
        IsRemoved = isRemoved;
    }
}

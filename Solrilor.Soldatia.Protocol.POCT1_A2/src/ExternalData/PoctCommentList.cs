/*
 * Splits comments into a removal group and an insertion group, then hands them out in batches of
 * at most ten through repeated TakeNext calls, with all removals before any insertion. IsEmpty
 * turns true once both groups are drained, or at once for null or empty input; ClearListNeeded is
 * only stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Virtual;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData;

/// <summary>
/// Comments list
/// </summary>
public class PoctCommentList : EventAction
{
    private const int MAX_OBJECTS_PER_MESSAGE= 10; 
    private IEnumerable<PoctComment> _commentsToRemove { get;  set; }
    private IEnumerable<PoctComment> _commentsToInsert { get;  set; }
    public bool IsEmpty { get; private set; }
    public bool ClearListNeeded { get; }

    public PoctCommentList(IEnumerable<PoctComment> comments, bool clearListNeeded)
    {
        if (comments == null || !comments.Any())
        {
            IsEmpty = true;
        }
        else
        {
            // These are deferred queries over the caller's sequence, which is enumerated again on
            // each later Any or Take, so it must not change in the meantime.
            _commentsToRemove = comments.Where(c => c.IsRemoved);
            _commentsToInsert = comments.Where(c => !c.IsRemoved);
        }

        ClearListNeeded = clearListNeeded;
    }
    public static PoctCommentList Empty() => new PoctCommentList(null, false);

 
    public PoctComment[] TakeNext()
    {
        if (IsEmpty)
        {
            return Array.Empty<PoctComment>();
        }
        PoctComment[] returnComments;
        // Example: 12 removals and 3 insertions give batches of 10 removals, then 2 removals, then
        // the 3 insertions.
        if (_commentsToRemove.Any())
        {
            returnComments =_commentsToRemove.Take(MAX_OBJECTS_PER_MESSAGE).ToArray();
            _commentsToRemove = _commentsToRemove.Skip(MAX_OBJECTS_PER_MESSAGE);
        }
        else
        {
            returnComments=_commentsToInsert.Take(MAX_OBJECTS_PER_MESSAGE).ToArray();
            _commentsToInsert = _commentsToInsert.Skip(MAX_OBJECTS_PER_MESSAGE);
        }
        if (!_commentsToRemove.Any() && !_commentsToInsert.Any())
        {
            IsEmpty = true;
        }
        return returnComments;
    }
}

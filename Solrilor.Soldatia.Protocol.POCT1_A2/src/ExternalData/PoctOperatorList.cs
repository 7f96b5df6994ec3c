/*
 * Splits operators into fixed-size batches and hands them out one at a time through a cursor. The
 * first public constructor builds a complete list from one set of operators. The second builds an
 * incremental list of insert batches followed by delete batches. Only one of the two batch lists
 * is filled, and InternalTakeNextBatch reads whichever is non-null, advancing _currentBatchIndex
 * until it reaches _batchCount.
 */
#region using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData;

using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Solrilor.Soldatia.Core.Exceptions;
using Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Virtual;
#endregion

namespace Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData;

public class PoctOperatorList : EventAction
{
    #region Fields

    /// <summary>
    /// Complete or Incremental depending on the constructor; Empty leaves it at the enum's default
    /// value.
    /// </summary>
    public readonly PoctListType ListType;

    private int _batchCount;
    private int _currentBatchIndex;

    private IReadOnlyList<PoctOperator[]>? _operatorCompleteBatches;
    private IReadOnlyList<PoctUpdateOperators>? _operatorsIncrementalBatches;

    #endregion

    #region Public Properties

    /// <summary>
    /// True once every batch has been taken. A complete list built from no operators still holds
    /// one empty batch, so it starts out non-empty.
    /// </summary>
    public bool IsEmpty => _currentBatchIndex >= _batchCount;

    #endregion

    #region Constructors

    private PoctOperatorList()
    {
    }

    public PoctOperatorList(IEnumerable<PoctOperator> operatorsToInsert, int batchSize)
    {
        if (operatorsToInsert == null)
        {
            ThrowHelper.ThrowArgumentNullException(nameof(operatorsToInsert));
        }

        if (batchSize == 0)
        {
            ThrowHelper.ThrowArgumentOutOfRangeException(nameof(batchSize), "Batch count need to me more then 0");
        }

        if (!operatorsToInsert.Any())
        {
            // Stores one empty batch, so the first TakeNextBatch returns an empty list before
            // IsEmpty turns true.
            _operatorCompleteBatches = new List<PoctOperator[]> {Array.Empty<PoctOperator>()};
        }
        else
        {
            // Example: five operators with batchSize 2 give chunks of 2, 2 and 1, so _batchCount
            // is 3.
            _operatorCompleteBatches = operatorsToInsert.Chunk(batchSize).ToList();
        }

        _batchCount = _operatorCompleteBatches.Count;
        ListType = PoctListType.Complete;
    }

    public PoctOperatorList(IEnumerable<PoctOperator> operatorsToInsert, IEnumerable<PoctOperator> operatorsToDelete, int batchSize)
    {
        if (operatorsToInsert == null)
        {
            ThrowHelper.ThrowArgumentNullException(nameof(operatorsToInsert));
        }

        if (operatorsToDelete == null)
        {
            ThrowHelper.ThrowArgumentNullException(nameof(operatorsToDelete));
        }

        if (batchSize == 0)
        {
            ThrowHelper.ThrowArgumentOutOfRangeException(nameof(batchSize), "Batch count need to me more then 0");
        }

        var insertBatch = operatorsToInsert.Chunk(batchSize)
            .Select(r => new PoctUpdateOperators {
                UpdateAction = PoctUpdateActionCd.Insert,
                Operators = r.ToImmutableList()
            });

        var deleteBatch = operatorsToDelete.Chunk(batchSize)
            .Select(r => new PoctUpdateOperators {
                UpdateAction = PoctUpdateActionCd.Delete,
                Operators = r.ToImmutableList()
            });

        // Insert batches come before delete batches, and ToList runs the deferred Chunk and Select
        // once. Example: three inserts and one delete with batchSize 2 give Insert(2), Insert(1),
        // Delete(1). With both inputs empty the count is 0 and the list is empty at once.
        _operatorsIncrementalBatches = insertBatch.Concat(deleteBatch)
            .ToList();
        _batchCount = _operatorsIncrementalBatches.Count;
        ListType = PoctListType.Incremental;
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Each access builds a new instance with no batches, so IsEmpty is true and TakeNextBatch
    /// returns an empty list.
    /// </summary>
    public static PoctOperatorList Empty => new();

    public ImmutableList<PoctOperator> TakeNextBatch() => InternalTakeNextBatch().batch;

    public ImmutableList<PoctOperator> TakeNextBatch(out PoctUpdateActionCd action)
    {
        var (batch, actionCd) = InternalTakeNextBatch();
        // A complete list or an exhausted one yields no action, which is reported as Insert.
        action = actionCd ?? PoctUpdateActionCd.Insert;

        return batch;
    }

    private (ImmutableList<PoctOperator> batch, PoctUpdateActionCd? action) InternalTakeNextBatch()
    {
        if (IsEmpty)
        {
            return (new List<PoctOperator>().ToImmutableList(), null);
        }

        ImmutableList<PoctOperator> batch;
        PoctUpdateActionCd? updateActionCd;
        if (_operatorCompleteBatches is not null)
        {
            batch = _operatorCompleteBatches[_currentBatchIndex]
                .ToImmutableList();

            updateActionCd = null;
        }
        else
        {
            // Reached only when the incremental constructor filled this list, since Empty has a
            // zero count and returns earlier.
            var update = _operatorsIncrementalBatches![_currentBatchIndex];

            batch = update.Operators;
            updateActionCd = update.UpdateAction;
        }

        _currentBatchIndex += 1;

        return (batch, updateActionCd);
    }

    #endregion
}

/*
 * Splits patients into batches and hands them out one at a time, moving a cursor forward on each
 * take. A complete list holds plain patient arrays. An incremental list holds insert batches
 * followed by delete batches, each tagged with its action. The list type is decided by which
 * constructor runs, and only one of the two backing lists is ever non-null. The public take
 * methods share one private step that picks the batch from whichever list exists.
 */
using System.Diagnostics.CodeAnalysis;
using System.Collections.Immutable;
using Solrilor.Soldatia.Core.Exceptions;
using Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Virtual;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData;

public class PoctPatientList: EventAction
{
    /// <summary>
    /// Becomes true once the cursor has passed every batch. Nothing resets the cursor, so each
    /// batch can be taken only once.
    /// </summary>
    public bool IsEmpty => _currentBatchIndex >= _batchCount;
    public readonly PoctListType ListType;

    private int _batchCount;
    private int _currentBatchIndex;
    private IReadOnlyList<PoctPatient[]>? _patientCompleteBatches;
    private IReadOnlyList<PoctUpdatePatients>? _patientsIncrementalBatches;

    /// <summary>
    /// Used by Empty. Both batch lists stay null and _batchCount is 0, so the list is empty from
    /// the start.
    /// </summary>
    private PoctPatientList()
    {
    }

    public PoctPatientList(IEnumerable<PoctPatient> patientsToInsert, int batchSize)
    {
        if (patientsToInsert == null)  ThrowHelper.ThrowArgumentNullException(nameof(patientsToInsert));
        if (batchSize == 0) ThrowHelper.ThrowArgumentOutOfRangeException(nameof(batchSize), "Batch count need to me more then 0");

        // With no patients, one empty batch is stored, so a complete list still yields exactly one
        // empty batch before it reports IsEmpty.
        if (!patientsToInsert.Any())
        {
            _patientCompleteBatches = new List<PoctPatient[]> {Array.Empty<PoctPatient>()};
        }
        else
        {
            // Worked example: 5 patients with batchSize 2 give batches of 2, 2 and 1. A negative
            // size makes Chunk throw.
            _patientCompleteBatches = patientsToInsert.Chunk(batchSize).ToList();
        }
        _batchCount = _patientCompleteBatches.Count;
        ListType = PoctListType.Complete;
    }

    public PoctPatientList(IEnumerable<PoctPatient> patientsToInsert, IEnumerable<PoctPatient> patientsToDelete,
        int batchSize)
    {
        if (patientsToInsert == null)  ThrowHelper.ThrowArgumentNullException(nameof(patientsToInsert));
        if (patientsToDelete == null)  ThrowHelper.ThrowArgumentNullException(nameof(patientsToDelete));
        if (batchSize == 0) ThrowHelper.ThrowArgumentOutOfRangeException(nameof(batchSize), "Batch count need to me more then 0");

        // Insert and delete sets are chunked separately, so a batch never mixes actions.
        var insert = patientsToInsert.Chunk(batchSize).Select(r => new PoctUpdatePatients
        {
            UpdateAction = PoctUpdateActionCd.Insert,
            Patients = r.ToImmutableList()
        });
        var delete = patientsToDelete.Chunk(batchSize).Select(r => new PoctUpdatePatients
        {
            UpdateAction = PoctUpdateActionCd.Delete,
            Patients = r.ToImmutableList()
        });
        // Inserts come before deletes. Worked example: 5 inserts and 3 deletes with size 2 give
        // insert batches of 2, 2 and 1, then delete batches of 2 and 1, for 5 batches. If both
        // sets are empty there are no batches, unlike the complete case.
        _patientsIncrementalBatches = insert.Concat(delete).ToList();
        _batchCount = _patientsIncrementalBatches.Count;
        ListType = PoctListType.Incremental;
    }

    /// <summary>
    /// Builds a new instance on each access, so callers never share a cursor.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
    public static PoctPatientList Empty => new();

    public ImmutableList<PoctPatient> TakeNextBatch() => InternalTakeNextBatch().Item1;

    /// <summary>
    /// Complete lists carry no action of their own, so the out value falls back to Insert.
    /// </summary>
    public ImmutableList<PoctPatient> TakeNextBatch(out PoctUpdateActionCd action)
    {
        var (batch, batchAction) = InternalTakeNextBatch();
        action = batchAction ?? PoctUpdateActionCd.Insert;
        return batch;
    }

    /// <summary>
    /// Returns the next batch together with its action. The action is null for complete lists and
    /// for an exhausted list.
    /// </summary>
    private (ImmutableList<PoctPatient>, PoctUpdateActionCd?) InternalTakeNextBatch()
    {
        // Once exhausted, every further call returns an empty list and a null action, and the
        // cursor does not move.
        if (IsEmpty) return (ImmutableList.ToImmutableList(new List<PoctPatient>()), null);

        ImmutableList<PoctPatient> batch;
        PoctUpdateActionCd? action;
        // This branch is chosen by which backing list exists. The complete list is non-null only
        // when the first public constructor ran.
        if (_patientCompleteBatches != null)
        {
            batch = _patientCompleteBatches[_currentBatchIndex].ToImmutableList();
            action = null;
        }
        else
        {
            var update = _patientsIncrementalBatches![_currentBatchIndex];
            batch = update.Patients;
            action = update.UpdateAction;
        }

        // The cursor moves only after a real batch has been taken.
        _currentBatchIndex++;
        return (batch, action);
    }
}

/*
 * Holds one patient's orders and hands them out in fixed-size batches through repeated TakeNext
 * calls, keeping a cursor over the batches. A new list starts with a pending clear flag. The first
 * TakeNext drops that flag, so a list stays non-empty until it has been taken from at least once,
 * even when it has no orders.
 */
using System.Collections.Immutable;
using Solrilor.Soldatia.Core.Exceptions;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData.OslerOrigin;

public class PoctOslerOriginOrderList
{
    private readonly int _batchSize;
    private readonly int _batchCount;
    private int _batchCurrentIndex;
    public PoctPatient Patient { get; }
    public ImmutableList<PoctOrder> Orders { get; }
    public bool ClearListNeeded { get; private set; }
    /// <summary>
    /// Worked example: with zero orders, _batchCount is 0, but IsEmpty stays false until the first
    /// TakeNext clears ClearListNeeded.
    /// </summary>
    public bool IsEmpty => !ClearListNeeded && _batchCurrentIndex >= _batchCount;

    #pragma warning disable CS8618
    /// <summary>
    /// Backs Empty only. It leaves Patient and Orders null and the counts at 0, with
    /// ClearListNeeded false, so IsEmpty is true at once.
    /// </summary>
    private PoctOslerOriginOrderList()
   {
    }

    public PoctOslerOriginOrderList(PoctPatient patient, ImmutableList<PoctOrder> orders, int batchSize)
    {
        if (patient == null)  ThrowHelper.ThrowArgumentNullException(nameof(patient));
        if (orders == null)  ThrowHelper.ThrowArgumentNullException(nameof(orders));
        if (batchSize == 0) ThrowHelper.ThrowArgumentOutOfRangeException(nameof(batchSize), "Batch count need to me more then 0");

        Patient = patient;
        Orders = orders;
        _batchSize = batchSize;
        // Worked example: 5 orders with batchSize 2 chunk as 2, 2 and 1, giving 3 batches. A
        // negative batchSize makes Chunk throw.
        _batchCount = orders.Chunk(batchSize).Count();
        ClearListNeeded = true;
    }

    /// <summary>
    /// One shared instance. TakeNext on it only resets an already-false flag and returns an empty
    /// list.
    /// </summary>
    public static PoctOslerOriginOrderList Empty = new();

    public ImmutableList<PoctOrder> TakeNext()
    {
        // The clear flag is dropped before the empty check. This is what lets the first call on an
        // order-less list finish the list.
        ClearListNeeded = false;
        if (IsEmpty) return ImmutableList<PoctOrder>.Empty;

        // Batch i covers orders i*size up to (i+1)*size, and the last batch is the remainder. With
        // 5 orders and size 2, the calls return orders 0–1, then 2–3, then 4.
        var batch = Orders.Skip(_batchSize * _batchCurrentIndex)
            .Take(_batchSize).ToImmutableList();
        _batchCurrentIndex++;
        return batch;
    }
}

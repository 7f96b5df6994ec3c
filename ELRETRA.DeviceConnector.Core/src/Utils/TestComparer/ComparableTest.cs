/*
 * Base identity for a device test result, compared by its Instant only. Two results at the same
 * instant are equal and hash alike, which the HashSet lookups in TestComparerCollection depend on.
 */
using System;
using NodaTime;

namespace ELRETRA.DeviceConnector.Core.Utils.TestComparer;

public class ComparableTest
{
    public Instant TestTime { get; }

    public ComparableTest(Instant testTime)
    {
        TestTime = testTime;
    }

    public override bool Equals(object? obj)
    {
        return obj is ComparableTest other && TestTime.Equals(other.TestTime);
    }

    public override int GetHashCode()
        => HashCode.Combine(TestTime);
}

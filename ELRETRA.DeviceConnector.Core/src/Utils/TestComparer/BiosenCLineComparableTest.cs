/*
 * Identifies one Biosen C-Line result for duplicate detection. Two instances are equal when the
 * test time, position, glucose value, lactate value and specimen type all match, and the hash uses
 * the same five values.
 */
using System;
using ELRETRA.DeviceConnector.Core.Client;
using NodaTime;

namespace ELRETRA.DeviceConnector.Core.Utils.TestComparer;

public class BiosenCLineComparableTest : ComparableTest
{
    public string? Position { get; }
    public string? GlucoseValue { get; }
    public string? LactateValue { get; }
    public SpecimenType? SpecimenType { get; }
    
    public BiosenCLineComparableTest(Instant testTime, string? position, string? glucoseValue, string? lactateValue, SpecimenType? specimenType) : base(testTime)
    {
        Position = position;
        GlucoseValue = glucoseValue;
        LactateValue = lactateValue;
        SpecimenType = specimenType;
    }

    /// <summary>
    /// The strings compare ordinally and case-sensitively, and two nulls count as equal, so "5.1"
    /// and "5.10" are different results.
    /// </summary>
    public override bool Equals(object? obj)
    {
        return obj is BiosenCLineComparableTest other 
               && TestTime.Equals(other.TestTime) 
               && Position == other.Position 
               && GlucoseValue == other.GlucoseValue 
               && LactateValue == other.LactateValue
               && SpecimenType == other.SpecimenType;
    }

    /// <summary>
    /// Hashes the same five values that Equals compares, so equal results land in the same HashSet
    /// bucket.
    /// </summary>
    public override int GetHashCode()
        => HashCode.Combine(TestTime, Position, GlucoseValue, LactateValue, SpecimenType);
}

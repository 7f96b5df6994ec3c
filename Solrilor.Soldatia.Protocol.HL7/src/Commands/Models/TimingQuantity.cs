namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models;

/// <summary>
/// Timing and quantity details for an order. Every field is optional and init-only, so an instance
/// cannot change once its initializer has run.
/// </summary>
public class TimingQuantity
{
    public string? SetIdTq1 { get; init; }

    /// <summary>
    /// Quantity/Duration (CQ) '^' containing value, units and other information.
    /// walk/hr^one per two
    /// </summary>
    public CompositeQuantityWithUnits? Quantity { get; init; }

    /// <summary>
    /// Fields marked v2.6+ apply only from that version onwards.
    /// </summary>
    public RepeatPattern? RepeatPattern { get; init; }// v2.6+

    /// <summary>
    /// This field is limited to four occurrences. Each occurrence is of HL7 data type Time (‘TM’).
    /// Format: HHMM
    /// Z format is allowed
    /// </summary>
    public TM? ExplicitTime { get; init; }

    public CompositeQuantityWithUnits? RelativeTimeAndUnits { get; init; }

    public CompositeQuantityWithUnits? ServiceDuration { get; init; }

    public DTM? StartDateTime { get; init; }

    public DTM? EndDateTime { get; init; }
    
    public CodedWithExceptions? Priority { get; init; }

    public string? ConditionText { get; init; }

    public string? TextInstruction { get; init; }

    public string? Conjunction { get; init; }

    public CompositeQuantityWithUnits? OccurrenceDuration { get; init; }// v2.6+

    /// <summary>
    /// Nullable, so a missing count stays distinct from a count of zero.
    /// </summary>
    public double? TotalOccurrences { get; init; }// v2.6+
}

/*
 * Describes a repeat pattern whose code is required by the constructor and get-only. Alignment,
 * phase range, period, event offset and a general timing specification are optional init-only
 * values. Numeric parts are decimals held apart from their CodedWithExceptions units members, e.g.
 * PeriodQuantity with PeriodUnits.
 */
using Solrilor.Soldatia.Protocol.HL7.Tables;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models;

public class RepeatPattern
{
    public CodedWithExceptions RepeatPatternCode { get; }
    public string? CalendarAlignment { get; init; }
    public decimal? PhaseRangeBeginValue { get; init; }
    public decimal? PhaseRangeEndValue { get; init; }
    public decimal? PeriodQuantity { get; init; }
    public CodedWithExceptions? PeriodUnits { get; init; }
    public string? InstitutionSpecifiedTime { get; init; }
    public string? Event { get; init; }
    public decimal? EventOffsetQuantity { get; init; }
    public CodedWithExceptions? EventOffsetUnits { get; init; }
    public GeneralTimingSpecification? GeneralTimingSpecification { get; init; }

    public RepeatPattern(CodedWithExceptions repeatPatternCode)
    {
        RepeatPatternCode = repeatPatternCode;
    }
}

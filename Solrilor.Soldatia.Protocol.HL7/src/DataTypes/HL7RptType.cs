/*
 * Maps the RPT composite, a repeat pattern, between a RepeatPattern model and eleven nested
 * components covering a pattern code, calendar alignment, phase range, period, event offset and a
 * general timing specification. The constructor creates all components at fixed positions,
 * SetValue copies a model into them, and UpdateValue builds a new model back from them. Its
 * default validator is HL7RptValidator rather than HL7DefaultValidator. The validator parameter is
 * typed as HL7RptValidator, so only that class or a subclass can be passed in.
 */
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes;

public class HL7RptType : HL7Type, IHL7TypeValue<RepeatPattern>
{
    public override string Name => "RPT";

    /// <summary>
    /// Matches the eleven components set up in the constructor.
    /// </summary>
    public override int MaxSequence => 11;

    public HL7CweType RepeatPatternCode { get; }
    
    public HL7IdType CalendarAlignment { get; }
    
    public HL7NmType PhaseRangeBeginValue { get; }
    
    public HL7NmType PhaseRangeEndValue { get; }
    
    public HL7NmType PeriodQuantity { get; }
    
    public HL7CweType PeriodUnits { get; }
    
    public HL7IdType InstitutionSpecifiedTime{ get; }
    
    public HL7IdType Event { get; }
    
    public HL7NmType EventOffsetQuantity { get; }
    
    public HL7CweType EventOffsetUnits { get; }
    
    public HL7GtsType GeneralTimingSpecification { get; }

    public HL7RptType(int sequence, HL7TypeOpt opt = HL7TypeOpt.Optional, bool isNested = false, bool repeatable = false, Range? len = null, HL7TypeCLen? cLen = null, HL7RptValidator? validator = null)
        : base(sequence, opt, isNested, repeatable, len, cLen, validator ?? new HL7RptValidator())
    {
        // Every component is optional and nested, numbered 1 to 11. MaxSequence must match the
        // highest number.
        RepeatPatternCode = new(1, HL7TypeOpt.Optional, isNested: true);
        CalendarAlignment = new(2, HL7TypeOpt.Optional, isNested: true);
        PhaseRangeBeginValue = new(3, HL7TypeOpt.Optional, isNested: true);
        PhaseRangeEndValue = new(4, HL7TypeOpt.Optional, isNested: true);
        PeriodQuantity = new(5, HL7TypeOpt.Optional, isNested: true);
        PeriodUnits = new(6, HL7TypeOpt.Optional, isNested: true);
        InstitutionSpecifiedTime = new(7, HL7TypeOpt.Optional, isNested: true);
        Event = new(8, HL7TypeOpt.Optional, isNested: true);
        EventOffsetQuantity = new(9, HL7TypeOpt.Optional, isNested: true);
        EventOffsetUnits = new(10, HL7TypeOpt.Optional, isNested: true);
        GeneralTimingSpecification = new(11, HL7TypeOpt.Optional, isNested: true);
    }
    
    public override bool HasValue => Value is not null;
    
    public RepeatPattern? Value { get; set; }

    public static implicit operator RepeatPattern?(HL7RptType t)
        => t.Value;

    public void SetValue(RepeatPattern? value)
    {
        // A null model is ignored and nothing is cleared.
        if (value == null) return;
        Value = value;
        RepeatPatternCode.SetValue(value.RepeatPatternCode);
        CalendarAlignment.SetValue(value.CalendarAlignment);
        PhaseRangeBeginValue.SetValue(value.PhaseRangeBeginValue);
        PhaseRangeEndValue.SetValue(value.PhaseRangeEndValue);
        PeriodQuantity.SetValue(value.PeriodQuantity);
        PeriodUnits.SetValue(value.PeriodUnits);
        InstitutionSpecifiedTime.SetValue(value.InstitutionSpecifiedTime);
        Event.SetValue(value.Event);
        EventOffsetQuantity.SetValue(value.EventOffsetQuantity);
        EventOffsetUnits.SetValue(value.EventOffsetUnits);
        GeneralTimingSpecification.SetValue(value.GeneralTimingSpecification);
    }

    /// <summary>
    /// The RepeatPattern constructor requires the pattern code, so a CWE component with no value is
    /// replaced by a new empty instance. The numeric components (phase range begin and end, period
    /// quantity, event offset quantity) are read through Value. The others are assigned as
    /// component objects and rely on their implicit conversions. For example, if only
    /// PeriodQuantity holds a value, a model is still built, with an empty pattern code and that
    /// quantity.
    /// </summary>
    protected override void UpdateValue()
        => Value = new RepeatPattern(RepeatPatternCode.Value ?? new())
        {
            CalendarAlignment = CalendarAlignment,
            PhaseRangeBeginValue = PhaseRangeBeginValue.Value,
            PhaseRangeEndValue = PhaseRangeEndValue.Value,
            PeriodQuantity = PeriodQuantity.Value,
            PeriodUnits = PeriodUnits,
            InstitutionSpecifiedTime = InstitutionSpecifiedTime,
            Event = Event,
            EventOffsetQuantity = EventOffsetQuantity.Value,
            EventOffsetUnits = EventOffsetUnits,
            GeneralTimingSpecification = GeneralTimingSpecification
        };
}

/*
 * Parses and formats the HL7 DTM date-time. It takes a year, then an optional month, day, hour,
 * minute, second and a fraction of up to four digits, each needing the one before, plus an
 * optional signed HHMM offset. Parse resets Value and fills a DTM whose Date is a DT and whose
 * Time is a TM. ToString walks the same nesting, stops at the first missing part and appends the
 * offset last.
 */
using System.Text.RegularExpressions;
using Solrilor.Soldatia.Core.Exceptions;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes;

public class HL7DtmType : HL7Type, IHL7TypeValue<DTM>
{
    private const int MinLength = 4;
    private const int MaxLength = 24;
    private const int MaxPrecisionLength = 4;
    private const int MaxTimezoneLength = 4;
    /// <summary>
    /// Groups are 1 year, 2 month, 3 day, 4 hour 00–23, 5 minute, 6 second, 7 a fraction of 1–4
    /// digits with an optional leading dot, and 8 an offset such as +0130 or -0500.
    /// </summary>
    private static readonly Regex DtmRegex = new Regex(@"^([0-9]{4})(?:(1[0-2]|0[1-9])(?:(3[0-1]|[1-2][0-9]|0[1-9])(?:(2[0-3]|1[0-9]|0[0-9])(?:([0-5][0-9])(?:([0-5][0-9])(?:(\.?[0-9]{1,4}))?)?)?)?)?)?([+-](?:[0-1][0-9]|2[0-3])[0-5][0-9])?$");

    public override string Name => "DTM";
    public override int MaxSequence => 1;
    public override bool HasValue => Value is not null;
    public DTM? Value { get; set; }

    public static implicit operator DTM?(HL7DtmType t) => t.Value;

    public HL7DtmType(int sequence, HL7TypeOpt opt = HL7TypeOpt.Optional, bool isNested = false, bool repeatable = false, Range? len = null, HL7TypeCLen? cLen = null, HL7DtmValidator? validator = null) : base(sequence, opt, isNested, repeatable, len, cLen, validator ?? new HL7DtmValidator())
    {

    }

    public override void Parse(string? message)
    {
        RawMessage = message ?? "";
        // Value is cleared first, so a rejected or non-matching input leaves no value from an
        // earlier parse.
        Value = null;

        if (message is null || message.Length is < MinLength or > MaxLength) return;

        var matches = DtmRegex.Matches(message);

        if (matches.Count != 1 || matches.ElementAtOrDefault(0)?.Success != true) return;
        
        var groups = matches[0].Groups;

        if (groups.Values.All(x => !x.Success)) return;

        Value = new DTM
        {
            Date = new DT(
                groups.Values.ElementAtOrDefault(1)?.Success == true 
                    ? int.Parse(groups[1].Value) 
                    : ThrowHelper.ThrowArgumentException<int>("Year group was not matched successfully. This field is required!"))
            {
                Month = groups.Values.ElementAtOrDefault(2)?.Success == true ? int.Parse(groups[2].Value) : null,
                Day = groups.Values.ElementAtOrDefault(3)?.Success == true ? int.Parse(groups[3].Value) : null
            },
            Time = groups.Values.ElementAtOrDefault(4)?.Success == true ? new TM(int.Parse(groups[4].Value))
            {
                Minutes = groups.Values.ElementAtOrDefault(5)?.Success == true ? int.Parse(groups[5].Value) : null,
                Seconds = groups.Values.ElementAtOrDefault(6)?.Success == true ? int.Parse(groups[6].Value) : null,
                Milliseconds = groups.Values.ElementAtOrDefault(7)?.Success == true ? int.Parse(groups[7].Value.TrimStart('.').PadRight(MaxPrecisionLength, '0')) : null,
                Timezone = groups.Values.ElementAtOrDefault(8)?.Success == true ? int.Parse(groups[8].Value) : null
            } : null
        };
    }

    public override string? ToString()
    {
        if (Value?.Date?.Year is null) return "";
        var res = Value.Date.Year.ToString();

        if (Value.Date.Month.HasValue)
        {
            res += Value.Date.Month.Value.ToString("D2");

            if (Value.Date.Day.HasValue)
            {
                res += Value.Date.Day.Value.ToString("D2");

                if (Value.Time?.Hour is not null)
                {
                    res += Value.Time.Hour.ToString("D2");

                    if (Value.Time.Minutes.HasValue)
                    {
                        res += Value.Time.Minutes.Value.ToString("D2");

                        if (Value.Time.Seconds.HasValue)
                        {
                            res += Value.Time.Seconds.Value.ToString("D2");
                            
                            if (Value.Time.Milliseconds.HasValue)
                            {
                                // This undoes the padding from Parse. For 5000, "5000" loses its
                                // trailing zeros to give "5", and PadRight(1) turns an all-zero
                                // fraction into "0". The slice below caps the text at four digits,
                                // so 12345 is written as "1234".
                                var value = Value.Time.Milliseconds.Value.ToString("D4").TrimEnd('0').PadRight(1, '0');
                                value = value[..Math.Min(value.Length, MaxPrecisionLength)];
                                res += $".{value}";
                            }
                        }
                    }
                }
            }
        }

        // The offset goes after whatever date and time parts were written. For -500, the absolute
        // value gives "0500" and the sign gives "-", producing "-0500". Zero is written as
        // "+0000".
        if (Value?.Time?.Timezone.HasValue == true)
        {
            var tzValue = Value.Time.Timezone.Value;
            var value = Math.Abs(tzValue).ToString("D4");
            value = value[..Math.Min(value.Length, MaxTimezoneLength)];
            var tzSign = tzValue >= 0 ? "+" : "-";
            res += $"{tzSign}{value}";
        }

        return res ?? string.Empty;
    }

    public void SetValue(DTM? value) => Value = value;

    protected override void UpdateValue() { }
}

/*
 * Parses and formats the HL7 DT date: a four-digit year, optionally followed by a two-digit month
 * and then a two-digit day. Parse checks the length, matches one anchored pattern and builds a DT
 * from its groups. ToString writes the same digits back, so a parsed value formats to its original
 * text. SetValue assigns directly, and UpdateValue has nothing to rebuild because there are no
 * child components.
 */
using System.Text.RegularExpressions;
using Solrilor.Soldatia.Core.Exceptions;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes;

public class HL7DtType : HL7Type, IHL7TypeValue<DT>
{
    private const int MinLength = 4;
    private const int MaxLength = 8;
    
    /// <summary>
    /// Groups are 1 year, 2 month 01–12 and 3 day 01–31. A day can only follow a month, so a valid
    /// input is 4, 6 or 8 digits long.
    /// </summary>
    private static readonly Regex DtRegex = new Regex(@"^([0-9]{4})(?:(1[0-2]|0[1-9])(?:(3[0-1]|[1-2][0-9]|0[1-9]))?)?$", RegexOptions.Compiled);

    public override string Name => "DT";
    public override int MaxSequence => 1;
    public override bool HasValue => Value is not null;
    public DT? Value { get; set; }

    public static implicit operator DT?(HL7DtType t) => t.Value;

    public HL7DtType(int sequence, HL7TypeOpt opt = HL7TypeOpt.Optional, bool isNested = false, bool repeatable = false, Range? len = null, HL7TypeCLen? cLen = null, HL7DtValidator? validator = null) : base(sequence, opt, isNested, repeatable, len, cLen, validator ?? new HL7DtValidator())
    {

    }

    public override void Parse(string? message)
    {
        RawMessage = message ?? "";

        // Null input, input outside 4–8 characters and a non-matching string all return without
        // touching Value, so an earlier Value survives while RawMessage already holds the new
        // text.
        if (message is null || message.Length < MinLength || message.Length > MaxLength)
        {
            return;
        }

        var matches = DtRegex.Matches(message);

        if (matches.Count != 1 || matches.ElementAtOrDefault(0)?.Success != true) return;
        
        var groups = matches[0].Groups;

        if (groups.Values.All(x => !x.Success))
            ThrowHelper.ThrowInvalidOperationException("Could not parse data for the HL7DtType type");

        Value = new DT(
            groups.Values.ElementAtOrDefault(1)?.Success == true 
                ? int.Parse(groups[1].Value) 
                : ThrowHelper.ThrowArgumentException<int>("Year group was not matched successfully. This field is required!"))
        {
            Month = groups.Values.ElementAtOrDefault(2)?.Success == true ? int.Parse(groups[2].Value) : null,
            Day = groups.Values.ElementAtOrDefault(3)?.Success == true ? int.Parse(groups[3].Value) : null
        };
    }

    public override string? ToString()
    {
        if (Value is null) return "";
        var res = Value.Year.ToString();

        if (Value.Month.HasValue)
        {
            // Month and day are zero-padded, so a month parsed from "07" as 7 is written back as
            // "07". The day is written only inside the month branch, matching the pattern's
            // nesting.
            res += Value.Month.Value.ToString("D2");

            if (Value.Day.HasValue)
            {
                res += Value.Day.Value.ToString("D2");
            }
        }

        return res;
    }

    public void SetValue(DT? value) => Value = value;

    protected override void UpdateValue() { }
}

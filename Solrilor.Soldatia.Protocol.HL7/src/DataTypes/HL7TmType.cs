using System.Text.RegularExpressions;
using Solrilor.Soldatia.Core.Exceptions;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes;

/// <summary>
/// A class representing an HL7 Time field (Hmm, HmmSS, HmmSS.S, HmmSS-ZZOO, HmmSS.S-ZZOO, HmmSS+ZZOO or HmmSS.S+ZZOO)
/// </summary>
public class HL7TmType : HL7Type, IHL7TypeValue<TM>
{
	/// <summary>
	/// Two characters is the shortest valid TM: the hour digits alone.
	/// </summary>
	private const int MinLength = 2;

	/// <summary>
	/// Above sequence is the max allowed in TM string
	/// </summary>
	private const int MaxLength = 16;

	/// <summary>
	/// Fractional seconds are written with at most four digits, the same limit as the {1,4} in
	/// TmRegex.
	/// </summary>
	private const int MaxPrecisionLength = 4;

	/// <summary>
	/// The offset is written as four digits after its sign, so -500 is written as "-0500".
	/// </summary>
	private const int MaxTimezoneLength = 4;

	/// <summary>
	/// Regex to match the TM field format.
	/// <para>Note: Decimals began appearing in files verison 2.6 and up.
	/// </para>
	/// </summary>
	private static readonly Regex TmRegex = new(@"^(2[0-3]|1[0-9]|0[0-9])(?:([0-5][0-9])(?:([0-5][0-9])(?:(\.?[0-9]{1,4}))?)?)?([+-](?:[0-1][0-9]|2[0-3])[0-5][0-9])?$", RegexOptions.Compiled);

	public sealed override string Name => "TM";

	public sealed override int MaxSequence => 1;

	public sealed override bool HasValue => Value != null;

	public TM? Value { get; set; }

	public static implicit operator TM?(HL7TmType t) => t.Value;

	public HL7TmType(int sequence,
		HL7TypeOpt opt,
		bool isNested = default,
		bool repeatable = default,
		Range? len = default,
		HL7TypeCLen cLen = default,
    // ReSharper disable once ConditionalAccessQualifierIsNonNullableAccordingToAPIContract
    HL7TmValidator? validator = null) : base(sequence, opt, isNested, repeatable, len, cLen, validator ?? new HL7TmValidator())
	{
	}

	/// <summary>
	/// Parses into Value. Null or empty input, input outside MinLength..MaxLength, or input that
	/// does not match TmRegex returns early and leaves Value as it was. RawMessage is always set,
	/// and null becomes empty.
	/// </summary>
	public override void Parse(string? message)
	{
		RawMessage = message ?? "";

		if (message is not { Length: >= MinLength and <= MaxLength }) return;

		var matches = TmRegex.Matches(message);

		// TmRegex is anchored at both ends, so a match covers the whole input.
		if (matches.Count != 1 || matches.ElementAtOrDefault(0)?.Success != true) return;

		var groups = matches[0].Groups;

		if (groups.Values.All(x => !x.Success)) return;

		// Example: "123045.5-0500" gives Hour 12, Minutes 30, Seconds 45, Milliseconds 5000 and
		// Timezone -500. The optional dot is trimmed before the fraction is parsed.
		Value = new TM(groups.Values.ElementAtOrDefault(1)?.Success ?? false
			? int.Parse(groups[1].Value)
			: ThrowHelper.ThrowArgumentException<int>("Hour group was not matched successfully. This field is required!"))
		{
			Minutes = groups.Values.ElementAtOrDefault(2)?.Success ?? false
				? int.Parse(groups[2].Value)
				: null,
			Seconds = groups.Values.ElementAtOrDefault(3)?.Success ?? false
				? int.Parse(groups[3].Value)
				: null,
			Milliseconds = groups.Values.ElementAtOrDefault(4)?.Success ?? false
				? int.Parse(groups[4].Value.TrimStart('.').PadRight(MaxPrecisionLength, '0'))
				: null,
			Timezone = groups.Values.ElementAtOrDefault(5)?.Success ?? false
				? int.Parse(groups[5].Value)
				: null
		};
	}

	/// <summary>
	/// Converts the value in <see cref="Value"/> to a string
	/// </summary>
	/// <returns>
	/// The string HL7 representation of the value
	/// </returns>
	public override string ToString()
	{
		if (Value == null) return "";

		var result = Value.Hour.ToString("D2");

		// A part is written only when the coarser part before it is present, following the nesting
		// in TmRegex. For example, Hour 9 and Minutes 5 give "0905".
		if (Value?.Minutes is not null)
		{
			result += Value.Minutes.Value.ToString("D2");
			if (Value.Seconds is not null)
			{
				result += Value.Seconds.Value.ToString("D2");
				if (Value.Milliseconds is not null)
				{
					var fraction = Value.Milliseconds.Value.ToString("D4").TrimEnd('0').PadRight(1, '0');
					fraction = fraction[..Math.Min(fraction.Length, MaxPrecisionLength)];
					result += "." + fraction;
				}
			}
		}

		if (Value?.Timezone is not null)
		{
			// The sign is written apart from the magnitude, so -500 becomes "-0500" and 530
			// becomes "+0530".
			var tz = Math.Abs(Value.Timezone.Value).ToString("D4");
			tz = tz[..Math.Min(tz.Length, MaxTimezoneLength)];
			var sign = Value.Timezone.Value >= 0 ? "+" : "-";
			result += sign + tz;
		}

		return result;
	}

	public void SetValue(TM? value) => Value = value;

	protected override void UpdateValue() => Value = this;
}

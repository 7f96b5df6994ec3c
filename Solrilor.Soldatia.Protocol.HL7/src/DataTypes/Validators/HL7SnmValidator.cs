/*
 * Adds two rules for HL7SnmType, and a null Value passes both of them.
 */
using System.Text.RegularExpressions;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators;

public class HL7SnmValidator : HL7TypeValidator, IValidator
{
	/// <summary>
	/// Only an empty string fails the first rule, because a null length compares as false. The
	/// second rule allows an optional leading '+' followed by digits, so "+123" passes and "12-3"
	/// fails.
	/// </summary>
	protected static readonly Func<HL7SnmType, string>[] Rules =
	{
		x => !(x.Value?.Length < 1)
			? ""
			: "Minimal length not reached",
		x => x.Value is not null && !Regex.IsMatch(x.Value, "^(\\+)?\\d+$")
			? "Value characters are limited to '+' and/or the decimal digits 0 through 9"
			: ""
	};

	public string[] Validate<T>(T type) where T : HL7Type
	{
		return type is HL7SnmType snm ? Validate(snm, Rules) : Validate(type);
	}
}

/*
 * Adds two rules for HL7SnType: a populated Comparator must match one of six comparison symbols,
 * and a populated SeparatorSuffix must match one of four characters.
 */
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators;

public class HL7SnValidator : HL7TypeValidator, IValidator
{
	/// <summary>
	/// The comparison uses Value's members, so when Value is null nothing matches and a populated
	/// Comparator is reported.
	/// </summary>
	protected static readonly Func<HL7SnType, string>[] Rules =
	{
		x => x.Comparator.HasValue && new []{ ">", "<", ">=", "<=", "=", "<>" }.All(s => s != x.Value?.Comparator)
			? "Comparator is defined as greater than, less than, greater than or equal, less than or equal, equal, and not equal"
			: "",
		x => x.SeparatorSuffix.HasValue && new []{ "-", "+", "/", ":" }.All(s => s != x.Value?.SeparatorSuffix)
			? "SeparatorSuffix must be '-' or '+' or '/' or ':'"
			: ""
	};

	public string[] Validate<T>(T type) where T : HL7Type
	{
		return type is HL7SnType sn ? Validate(sn, Rules) : Validate(type);
	}
}

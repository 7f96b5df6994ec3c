/*
 * An HL7NmType gets the shared checks plus a length rule on its rendered Value, and any other type
 * gets the shared checks only.
 */
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators;

public class HL7NmValidator : HL7TypeValidator, IValidator
{
	/// <summary>
	/// A null Value gives no message, so an empty numeric passes this rule.
	/// </summary>
	protected static readonly Func<HL7NmType, string>[] Rules =
	{
		x => x.Value?.ToString().Length is >= 1 and >= 16
			? "Incorrect characters count"
			: ""
	};

	public string[] Validate<T>(T type) where T : HL7Type
	{
		return type is HL7NmType nm ? Validate(nm, Rules) : Validate(type);
	}
}

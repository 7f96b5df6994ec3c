/*
 * For an HL7SiType, Id must be one to four digits, so "0123" passes and "12345" fails; a null Id
 * counts as empty and fails.
 */
using System.Text.RegularExpressions;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators;

public class HL7SiValidator : HL7TypeValidator, IValidator
{
	private static readonly Func<HL7SiType, string>[] _rules =
	{
		x => Regex.IsMatch(x.Id.Value ??  string.Empty, @"^\d{1,4}$")
			? ""
			: "error"
	};

	public string[] Validate<T>(T type) where T : HL7Type
	{
		return type is HL7SiType siType ? Validate(siType, _rules) : Validate(type);
	}
}

using System.Reflection;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators;

public class HL7XadValidator : HL7TypeValidator, IValidator
{
	/// <summary>
	/// Reflection reads every public property except AddressType. If any of them is non-null,
	/// AddressType must be populated for the rule to pass.
	/// </summary>
	protected static readonly Func<HL7XadType, string>[] Rules =
	{
		x => typeof(HL7XadType)
			     .GetProperties()
			     .Where(y => y.Name != nameof(x.AddressType))
			     .All(y => y.GetValue(x) == null)
		     || (x.AddressType.HasValue)
			? ""
			: $"{x.AddressType.GetIdentifier(x.Name)} is required if there are multiple occurrences of XAD in a field."
	};

	public string[] Validate<T>(T type) where T : HL7Type
	{
		return type is HL7XadType xdType ? Validate(xdType, Rules) : Validate(type);
	}
}

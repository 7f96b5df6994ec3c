using System.Reflection;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators;

public class HL7XadValidator : HL7TypeValidator, IValidator
{
	/// <summary>
	/// A field that cannot repeat holds a single occurrence and needs no address type. In a
	/// repeatable field, reflection reads every public property except AddressType: if any
	/// component among them has a value, AddressType must be populated for the rule to pass.
	/// </summary>
	protected static readonly Func<HL7XadType, string>[] Rules =
	{
		x => !x.Metadata.Repeatable
		     || typeof(HL7XadType)
			     .GetProperties()
			     .Where(y => y.Name != nameof(x.AddressType))
			     .All(y => y.GetValue(x) is not HL7Type { HasValue: true })
		     || (x.AddressType.HasValue)
			? ""
			: $"{x.AddressType.GetIdentifier(x.Name)} is required if there are multiple occurrences of XAD in a field."
	};

	public string[] Validate<T>(T type) where T : HL7Type
	{
		return type is HL7XadType xdType ? Validate(xdType, Rules) : Validate(type);
	}
}

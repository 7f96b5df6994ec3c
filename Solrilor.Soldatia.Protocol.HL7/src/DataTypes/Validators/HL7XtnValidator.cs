using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators;

public class HL7XtnValidator : HL7TypeValidator, IValidator
{
	/// <summary>
	/// Reports when the unformatted number is populated while communication address or local number
	/// is populated; every other combination passes.
	/// </summary>
	protected static readonly Func<HL7XtnType, string>[] Rules =
	{
		x => x.UnformattedTelephoneNumber.HasValue && (x.CommunicationAddress.HasValue || x.LocalNumber.HasValue)
			? $"{x.UnformattedTelephoneNumber.GetIdentifier(x.Name)} is required when, and allowed only if, XTN.4 and XTN.7 are not populated."
			: ""
	};

	public string[] Validate<T>(T type) where T : HL7Type
	{
		return type is HL7XtnType xtnType ? Validate(xtnType, Rules) : Validate(type);
	}
}

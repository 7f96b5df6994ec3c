/*
 * For HL7XpnType, reports when FamilyName is empty while NameTypeCode's Code is exactly "MSK." or
 * "NAV"; every other case passes, including an empty NameTypeCode.
 */
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators;

public class HL7XpnValidator : HL7TypeValidator, IValidator
{
	private static readonly Func<HL7XpnType, string>[] _rules =
	{
		x => !x.FamilyName.HasValue && x.NameTypeCode.HasValue && x.NameTypeCode.Code.Value is "MSK." or "NAV"
			? "XPN.1 will be empty when XPN.7 is MSK. It MAY be empty when XPN.7 is NAV."
			: ""
	};

	public string[] Validate<T>(T type) where T : HL7Type
	{
		return type is HL7XpnType xpn ? Validate(xpn, _rules) : Validate(type);
	}
}

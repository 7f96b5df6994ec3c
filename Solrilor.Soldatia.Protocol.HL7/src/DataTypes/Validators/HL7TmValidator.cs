/*
 * For HL7TmType, the hour must be present and 0 to 23, minutes absent or 0 to 59, and seconds
 * absent or 0 to 59 with minutes present; 23:59:59 passes and 24:00 fails.
 */
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators;

public class HL7TmValidator : HL7TypeValidator, IValidator
{
	protected static readonly Func<HL7TmType, string>[] Rules =
	{
		x => x.Value?.Hour is <= 23 and >= 0
		     && x.Value.Minutes is not (> 59 or < 0)
		     && (x.Value.Seconds is null || x.Value is { Minutes: not null, Seconds: <= 59 and >= 0 })
			? ""
			: "TM is not valid"
	};

	public string[] Validate<T>(T type) where T : HL7Type
	{
		return type is HL7TmType siType ? Validate(siType, Rules) : Validate(type);
	}
}

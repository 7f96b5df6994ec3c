/*
 * Reports a missing RepeatPatternCode for an HL7RptType, on top of the shared checks; any other
 * type gets the shared checks only.
 */
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators;

public class HL7RptValidator : HL7TypeValidator, IValidator
{
	protected static readonly Func<HL7RptType, string>[] Rules =
	{
		x => !x.RepeatPatternCode.HasValue ? "Repeat Pattern Code is required" : ""
	};

	public string[] Validate<T>(T type) where T : HL7Type
	{
		return type is HL7RptType rpt ? Validate(rpt, Rules) : Validate(type);
	}
}

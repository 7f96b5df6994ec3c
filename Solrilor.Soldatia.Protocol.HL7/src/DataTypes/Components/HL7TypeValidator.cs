/*
 * Shared checks for data types: required children, the raw text length against each child's Len,
 * then any type-specific rules, with empty messages removed.
 */
namespace Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;

public abstract class HL7TypeValidator
{
	protected static string[] Validate<T>(T type, Func<T, string>[]? rules = null) where T : HL7Type
	{
		// A type with no value returns only this message, and no child or rule checks run.
		if (!type.HasValue) return new[] { "Type has no value" };

		var hl7Types = type.GetDataTypesOrderedBySeq().ToArray();
		var requiredErrors = hl7Types
			.Select(x =>
				x is { Metadata.Opt: HL7TypeOpt.Required, HasValue: false }
					? $"{x.GetIdentifier(type.Name)} is required"
					: null
			)
			.ToArray();
		// Len is read with Start inclusive and End exclusive, so with 1..5 a length of 5 is
		// reported as too long.
		var lengthValidation = hl7Types
			.Select(x =>
				x.Metadata.Len is not { } len ||
				(x.RawMessage.Length >= len.Start.Value && x.RawMessage.Length < len.End.Value)
					? null
					: x.RawMessage.Length < len.Start.Value
						? $"{x.Name}-{x.Metadata.Seq} message is shorter than allowed len"
						: $"{x.Name}-{x.Metadata.Seq} message is longer than allowed len")
			.ToArray();
		var validationErrors = rules?.Select(x => x(type)).ToArray() ?? Array.Empty<string>();
		
		
		return requiredErrors.Concat(lengthValidation).Concat(validationErrors).Where(e => !string.IsNullOrEmpty(e)).Cast<string>().ToArray();
	}
}

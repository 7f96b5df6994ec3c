/*
 * Base for data types whose child components are found by reflection. Parse splits the raw text on
 * '^', or on '&' when nested, and gives each piece to the child at that position in Seq order,
 * then calls UpdateValue. Validate checks the children before this type, and ToString rebuilds the
 * text from them.
 */
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;

public abstract class HL7Type
{
	public string RawMessage { get; private protected set; } = string.Empty;
	public abstract string Name { get; }
	public abstract int MaxSequence { get; }
	public HL7TypeMeta Metadata { get; } = new();
	public abstract bool HasValue { get; }

	private IValidator? Validator { get; }

	protected HL7Type(int seq, HL7TypeOpt opt, bool isNested = false, bool repeatable = false,
		Range? len = null, HL7TypeCLen? cLen = null, IValidator? validator = null)
	{
		Metadata.Seq = seq;
		Metadata.Opt = opt;
		Metadata.Len = len;
		Metadata.CLen = cLen;
		Metadata.IsNested = isNested;
		Metadata.Repeatable = repeatable;

		Validator = validator;
	}

	public string GetIdentifier(string parentName)
	{
		return $"{parentName}.{Metadata.Seq}";
	}

	public virtual void Parse(string? message)
	{
		RawMessage = message ?? string.Empty;
		if (string.IsNullOrEmpty(RawMessage)) return;

		var separator = Metadata.IsNested ? '&' : '^';
		var values = RawMessage.Contains(separator) ? RawMessage.Split(separator) : new[] { RawMessage };
		var components = this.GetDataTypesOrderedBySeq().ToArray();

		// For "Smith^John" and three children, the third child is parsed with null.
		for (var i = 0; i < components.Length; i++)
		{
			var field = components.ElementAtOrDefault(i);
			field?
				.GetType()
				.GetMethod(nameof(Parse))?
				.Invoke(field, new object[] { values.ElementAtOrDefault(i) });
		}

		UpdateValue();
	}

	protected abstract void UpdateValue();

	public bool Validate()
	{
		ValidateChildComponents();
		// With no validator the result is empty and Validate returns true; each child's errors
		// stay in that child's own Metadata and not in this result.
		Metadata.ValidationErrors = Validator?.Validate(this) ?? Array.Empty<string>();
		return Metadata.ValidationErrors.Length == 0;
	}

	private void ValidateChildComponents()
	{
		// The children are validated concurrently, and each writes only to its own Metadata.
		Parallel.ForEach(this.GetDataTypesOrderedBySeq(), field => field.Validate());
	}

	public override string ToString()
	{
		var hl7Types = this.GetDataTypesOrderedBySeq().ToArray();
		var separator = Metadata.IsNested ? '&' : '^';
		var index = MaxSequence - 1;
		var startAppendString = false;
		var sb = new System.Text.StringBuilder();
		while (index >= 0)
		{
			try
			{
				var value = hl7Types.ElementAtOrDefault(index);
				switch (startAppendString)
				{
					case false when value == null:
						// The continue still runs the finally block, so index keeps falling past
						// positions that have no child.
						continue;
					case false:
						startAppendString = true;
						break;
				}

				if (startAppendString && value != null)
				{
					// A separator is added only once there is text, so children "A","","C" give
					// "A^^C" while "A","B","" give "A^B".
					if (sb.Length != 0) sb.Insert(0, separator);
					sb.Insert(0, value.ToString());
				}
			}
			finally
			{
				index--;
			}
		}

		return sb.ToString();
	}
}

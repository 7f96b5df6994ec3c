/*
 * Holds a repeated field: Parse splits the text on '~' and parses each piece into a new instance
 * from the builder, and ToString joins them back with '~'.
 */
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;

internal class HL7RepeatType<T> : HL7Type where T : HL7Type
{
	private readonly Func<T> _builder;
	private int _sequence;
	public override string Name => "Repeat";
	public override int MaxSequence => _sequence;
	public override bool HasValue => Values is { Count: > 0 };
	public List<T>? Values { get; private set; }

	public HL7RepeatType(Func<T> builder, int seq, HL7TypeOpt opt, bool isNested = false)
		: base(seq, opt, isNested, true, null, null, new HL7DefaultValidator())
	{
		_builder = builder;
	}

	public override void Parse(string? message)
	{
		// A null message leaves earlier Values and the count as they were; an empty string still
		// gives one element, so HasValue becomes true.
		if (message == null) return;
		var values = message.Split('~');
		_sequence = values.Length;
		Values = new List<T>(values.Length);
		foreach (var value in values)
		{
			var t = _builder();
			t.Parse(value);
			Values.Add(t);
		}
	}

	public override string ToString()
	{
		if (Values == null) return string.Empty;
		var strings = Values.ConvertAll(dt => dt.ToString());
		return string.Join('~', strings);
	}

	/// <summary>
	/// Replaces the list but leaves MaxSequence at the count from the last Parse.
	/// </summary>
	public void SetValue(List<T>? values)
	{
		Values = values;
	}

	protected override void UpdateValue()
	{
	}
}

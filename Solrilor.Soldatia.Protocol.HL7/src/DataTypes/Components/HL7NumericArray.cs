/*
 * Wraps an optional decimal array, converts implicitly to and from decimal[] with null passed
 * through, and renders the values caret-separated in invariant culture.
 */
using System.Globalization;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;

public class HL7NumericArray
{
	private readonly decimal[]? _value;
	public int Length { get; }

	public static implicit operator HL7NumericArray(decimal[]? array)
	{
		return array == null ? null : new HL7NumericArray(array);
	}

	public static implicit operator decimal[]?(HL7NumericArray? array)
	{
		return array == null ? null : array._value;
	}

	public HL7NumericArray(decimal[]? array)
	{
		_value = array;
		// Length is captured once at construction; a null array gives 0.
		Length = array?.Length ?? 0;
	}

	public override string ToString()
	{
		// For example, {1.5m, 2m} gives "1.5^2", and a null array gives an empty string.
		return _value == null ? string.Empty : string.Join("^", _value.Select(v => v.ToString(CultureInfo.InvariantCulture)));
	}
}

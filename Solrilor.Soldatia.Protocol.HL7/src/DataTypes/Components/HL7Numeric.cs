/*
 * Wraps a nullable decimal so HL7 numeric values convert implicitly to and from decimal, double
 * and int, and prints the value in en-US format, or an empty string when there is no value.
 */
using System.Globalization;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;

public class HL7Numeric
{
	private readonly decimal? _value;

	/// <summary>
	/// A null input converts to a null reference, not to an instance holding null.
	/// </summary>
	public static implicit operator HL7Numeric(decimal? number)
	{
		return number == null ? null : new HL7Numeric(number);
	}

	public static implicit operator HL7Numeric(double? number)
	{
		return number == null ? null : new HL7Numeric(number);
	}

	public static implicit operator HL7Numeric(int? number)
	{
		return number == null ? null : new HL7Numeric(number);
	}

	public static implicit operator decimal?(HL7Numeric? number)
	{
		return number?._value;
	}

	public static implicit operator double?(HL7Numeric? number)
	{
		var value = number?._value;
		return value == null ? null : (double?)value;
	}

	public static implicit operator int?(HL7Numeric? number)
	{
		var value = number?._value;
		// The cast from decimal to int drops the fraction, so 12.7 becomes 12, and it throws
		// OverflowException when the value is outside the int range.
		return value == null ? null : (int?)value;
	}

	public HL7Numeric(decimal? value)
	{
		_value = value;
	}

	public HL7Numeric(double? value) : this(Convert.ToDecimal(value))
	{
	}

	public HL7Numeric(int? value) : this(Convert.ToDecimal(value))
	{
	}

	public override string ToString()
	{
		return _value?.ToString(CultureInfo.GetCultureInfo("en-US"))
		       ?? string.Empty;
	}
}

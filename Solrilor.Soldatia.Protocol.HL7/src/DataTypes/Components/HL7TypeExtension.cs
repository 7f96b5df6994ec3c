/*
 * Finds the component properties of a type or segment by reflection, reads their current values,
 * drops nulls and sorts the rest by Metadata.Seq; the lookup is done again on every call.
 */
using System.Reflection;
using Solrilor.Soldatia.Protocol.HL7.Segments;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;

internal static class HL7TypeExtension
{
	internal static IOrderedEnumerable<HL7Type> GetDataTypesOrderedBySeq(this HL7Type parent)
	{
		return InternalCastAndOrderType(InternalGetDataTypes(parent.GetType())
			.Select(x => x.GetMethod?.Invoke(parent, null)));
	}

	internal static IOrderedEnumerable<HL7Type> GetDataTypesOrderedBySeq(this HL7Segment parent)
	{
		return InternalCastAndOrderType(InternalGetDataTypes(parent.GetType())
			.Select(x => x.GetMethod?.Invoke(parent, null)));
	}

	private static IEnumerable<PropertyInfo> InternalGetDataTypes(this Type type)
	{
		// A property qualifies only if its declared type derives directly from HL7Type, so a type
		// two levels below HL7Type is not picked up.
		return type.GetProperties().Where(x => x.PropertyType.BaseType?.IsAbstract == true && x.PropertyType.BaseType == typeof(HL7Type));
	}

	private static IOrderedEnumerable<HL7Type> InternalCastAndOrderType(this IEnumerable<object?> fields)
	{
		return fields
			.Where(x => x != null)
			.Cast<HL7Type>()
			.OrderBy(x => x.Metadata.Seq);
	}
}

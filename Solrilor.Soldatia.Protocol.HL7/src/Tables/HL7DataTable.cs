/*
 * Base for string-valued code tables. Subclasses declare public static readonly instances, and
 * GetParsedValue finds by reflection the one whose code equals the input exactly.
 */
using System.Linq;

namespace Solrilor.Soldatia.Protocol.HL7.Tables
{
    public class HL7DataTable
    {
        private static readonly string _unknown = string.Empty;
        private readonly string _value;

        protected HL7DataTable(string value)
        {
            _value = value ?? _unknown;
        }

        public override string ToString()
        {
            return _value;
        }

        /// <summary>
        /// A null instance converts to an empty string.
        /// </summary>
        public static implicit operator string(HL7DataTable dt)
        {
            return dt?._value ?? _unknown;
        }

        protected static string GetParsedValue<T>(string value)
            where T : HL7DataTable
        {
            if (value == null)
            {
                return _unknown;
            }

            // Only fields declared on a direct subclass are scanned, matching is case-sensitive so
            // "b" does not match "B", and null or unmatched input yields an empty string. Parse
            // builds a new object each time, so compare results by string, not by reference.
            return typeof(T).GetFields(System.Reflection.BindingFlags.Public |
                    System.Reflection.BindingFlags.Static)
                .Where(f => f.DeclaringType?.BaseType == typeof(HL7DataTable))
                .Select(r => r.GetValue(null))
                .Cast<HL7DataTable>()
                .FirstOrDefault(r => r?.ToString() == value)?.ToString() ?? _unknown;
        }
    }
}

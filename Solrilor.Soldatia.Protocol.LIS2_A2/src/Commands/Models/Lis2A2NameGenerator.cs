/*
 * Builds a display name of at most 15 characters from optional first name and surname parts.
 */
namespace Solrilor.Soldatia.Protocol.LIS2_A2.Commands.Models;

public static class Lis2A2NameGenerator {
    public static string GetName(string? firstName, string? surname) {
        if (string.IsNullOrEmpty(firstName) && string.IsNullOrEmpty(surname)) {
            return string.Empty;
        }
        if (string.IsNullOrEmpty(firstName)) {
            return surname!.Substring(0, Math.Min(15, surname.Length));
        }
        if (string.IsNullOrEmpty(surname)) {
            return firstName.Substring(0, Math.Min(15, firstName.Length));
        }
        // Both parts present: first initial, a dot and up to 13 surname characters. For example,
        // "Ab" with a 20-letter surname gives 1 + 1 + 13 = 15 characters.
        return firstName.Substring(0, 1) + "." + surname.Substring(0, Math.Min(13, surname.Length));
    }
}

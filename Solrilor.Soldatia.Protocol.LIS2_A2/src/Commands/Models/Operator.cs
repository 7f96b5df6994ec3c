/*
 * Holds an operator's id, a shortened display name and an expiration date without time zone.
 */
using NodaTime;

namespace Solrilor.Soldatia.Protocol.LIS2_A2.Commands.Models;

public class Operator {
    public string Id { get; }
    public string Name { get; }
    public LocalDate ExpirationDate { get; }

    public Operator(string id, string? firstName, string? surname, LocalDate expirationDate) {
        Id = id;
        // The name is derived once here and capped at 15 characters by the generator.
        Name = Lis2A2NameGenerator.GetName(firstName, surname);
        ExpirationDate = expirationDate;
    }
}

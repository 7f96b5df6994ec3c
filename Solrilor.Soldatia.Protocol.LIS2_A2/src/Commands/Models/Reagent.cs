/*
 * Identifies a reagent lot and its calendar expiration date.
 */
using NodaTime;

namespace Solrilor.Soldatia.Protocol.LIS2_A2.Commands.Models;

public class Reagent {
    public string LotNumber { get; }
    public LocalDate ExpirationDate { get; }

    public Reagent(string lotNumber, LocalDate expirationDate) {
        LotNumber = lotNumber;
        ExpirationDate = expirationDate;
    }
}

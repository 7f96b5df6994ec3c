/*
 * Describes a quality-control reagent lot: its expiration date without time zone, a level code,
 * and the low and high range bounds with their unit.
 */
using NodaTime;

namespace Solrilor.Soldatia.Protocol.LIS2_A2.Commands.Models;

public class QCReagent {
    public string LotNumber { get; }
    public LocalDate ExpirationDate { get; }
    public string LevelCode { get; }
    /// <summary>
    /// The bounds are plain strings; nothing here parses them or checks that low is not above high.
    /// </summary>
    public string LowRange { get; }
    public string HighRange { get; }
    public string Unit { get; }

    public QCReagent(string lotNumber, LocalDate expirationDate, string levelCode, string lowRange, string highRange, string unit) {
        LotNumber = lotNumber;
        ExpirationDate = expirationDate;
        LevelCode = levelCode;
        LowRange = lowRange;
        HighRange = highRange;
        Unit = unit;
    }
}

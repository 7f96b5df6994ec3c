/*
 * Holds one parsed reading: three hemoglobin text values and an optional timestamp. Each text
 * value may be null when its field was empty or "00000".
 */
using NodaTime;

namespace Solrilor.Soldatia.Protocol.Diaspect.Commands.Models;
public class TestResult
{
  public string HemoglobinMMol { get; }
  public string HemoglobinGdl { get; }
  public string HemoglobinGl { get; }
  public ZonedDateTime? LocalDateTime { get; }
  public TestResult(string hemoglobinMMol, string hemoglobinGdl, string hemoglobinGl, ZonedDateTime? localDateTime)
  {
    HemoglobinMMol = hemoglobinMMol;
    HemoglobinGdl = hemoglobinGdl;
    HemoglobinGl = hemoglobinGl;
    LocalDateTime = localDateTime;
  }
}

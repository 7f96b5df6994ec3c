/*
 * Declares the delegate shapes for saving one device's test result asynchronously and for reading
 * the current zoned time.
 */
using Solrilor.Soldatia.Protocol.Diaspect.Commands.Models;
using NodaTime;
using System.Threading.Tasks;

namespace Solrilor.Soldatia.Protocol.Diaspect.Commands;

public static class DiaspectCommandDefinitions
{
  public delegate Task SaveResultCommand(int deviceId, TestResult result);
  public delegate ZonedDateTime LoadCurrentDateTimeCommand();
}

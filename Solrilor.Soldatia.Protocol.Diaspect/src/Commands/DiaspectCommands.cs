/*
 * Bundles the callbacks the Diaspect protocol calls when it handles a frame. The save delegate is
 * wrapped in a SaveCommand built with the given device id. The clock delegate is stored as passed
 * and may be null.
 */
using Solrilor.Soldatia.Core.ProtocolManagement.Command;
using Solrilor.Soldatia.Protocol.Diaspect.Commands.Models;
using NodaTime;
using static Solrilor.Soldatia.Protocol.Diaspect.Commands.DiaspectCommandDefinitions;

namespace Solrilor.Soldatia.Protocol.Diaspect.Commands;

public class DiaspectCommands
{
  public SaveCommand<TestResult> SaveResult { get; }
  public LoadCurrentDateTimeCommand LoadCurrentDateTime { get; }
  public DiaspectCommands(int deviceId, SaveResultCommand saveResult, LoadCurrentDateTimeCommand loadCurrentDate)
  {
    SaveResult = new SaveCommand<TestResult>(deviceId, (devId, result) => saveResult(devId, result));
    LoadCurrentDateTime = loadCurrentDate;
  }
}

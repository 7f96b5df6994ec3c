/*
 * Reads stored records from device memory one at a time, staying in GetMemoryData while replies
 * match and dropping to Idle on anything else. Each record with a value is saved as a QC or test
 * result, then MemoryDataRequest(false) asks for the next. A response without a value also just
 * asks again.
 */
using Solrilor.Soldatia.Core.ProtocolManagement.Command;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Commands;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Commands.Models;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Messages;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.MessagesStructure;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.StateManagement;

namespace Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Operations;

internal class GetMemoryResult : Operation
{
    public override async Task<ResponseResult> ReceiveMessage(Message message, GlobalState state, DiaspectEnhancedCommands commands)
    {
        // The checks run top to bottom. A memory-modified error asks for current data, and the
        // CurrentDataResponse that follows triggers MemoryDataRequest(true).
        if (message is Error { ErrorId: Constants.ErrorsId.MEM_Modified })
        {
            return new ResponseResult(new CurrentDataRequest(), Operation.GetMemoryData, state);
        }

        // An unavailable-memory error sends ClearMemory but stays in memory reading.
        if (message is Error { ErrorId: Constants.ErrorsId.MEM_Unavailable })
        {
            return new ResponseResult(new ClearMemory(), Operation.GetMemoryData, state);
        }

        if (message is CurrentDataResponse)
        {
            return new ResponseResult(new MemoryDataRequest(true), Operation.GetMemoryData, state);
        }

        if (message is MemoryDataResponse { HasValue: false })
        {
            return new ResponseResult(new MemoryDataRequest(false), Operation.GetMemoryData, state);
        }

        if (message is MemoryDataResponse { HasValue: true, IsQC: true } qcResponse)
        {
            await SendQC(qcResponse, commands.LoadCurrentDateTime, commands.SaveQC);
            return new ResponseResult(new MemoryDataRequest(false), Operation.GetMemoryData, state);
        }

        if (message is MemoryDataResponse { HasValue: true, IsQC: false } testResponse)
        {
            await SendTest(testResponse, commands.LoadCurrentDateTime, commands.SaveTest);
            return new ResponseResult(new MemoryDataRequest(false), Operation.GetMemoryData, state);
        }
        return ResponseResult.Empty(state);
    }

    private async Task SendQC(MemoryDataResponse response, DiaspectEnhancedCommandDefinitions.LoadCurrentDateTimeCommand getTimezone, SaveCommand<QCTestResult> saveQC)
    {
        // Only the time zone of the current date-time is passed on, whereas GetCurrentResult
        // passes the full value.
        var timezone = getTimezone.Invoke().Zone;
        var result = new QCTestResult(response, timezone);
        await saveQC.Run(result);
    }

    private async Task SendTest(MemoryDataResponse response, DiaspectEnhancedCommandDefinitions.LoadCurrentDateTimeCommand getTimezone, SaveCommand<TestResult> saveTest)
    {
        var timezone = getTimezone.Invoke().Zone;
        var result = new TestResult(response, timezone);
        await saveTest.Run(result);
    }
}

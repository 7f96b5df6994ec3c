/*
 * Reads the device's current result: a LoopRequest sends CurrentDataRequest again and stays here,
 * while a non-empty CurrentDataResponse not yet transferred is saved and then cleared.
 */
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Commands;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.StateManagement;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.MessagesStructure;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Commands.Models;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Messages;
using NodaTime;

namespace Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Operations;

internal class GetCurrentResult :Operation
{
    public override async Task<ResponseResult> ReceiveMessage(Message message, GlobalState state, DiaspectEnhancedCommands commands)
    {
        if (message is CurrentDataResponse { Transferred: false, IsEmpty: false } response)
        {
            // The full current date-time stamps the result, IsQC picks QC or test storage, and the
            // reply is ClearMemory with a return to Idle.
            var now = commands.LoadCurrentDateTime.Invoke();
            if (response.IsQC)
            {
                var result = new QCTestResult(response, now);
                await commands.SaveQC.Run(result);
            }else
            {
                var result = new TestResult(response, now);
                await commands.SaveTest.Run(result);
            }
            return new ResponseResult(new ClearMemory(), Idle, state);
        }

        if (message is LoopRequest)
        {
            return new ResponseResult(new CurrentDataRequest(), this, state);
        }
        // Any other message, including an empty or already transferred response, drops back to
        // Idle.
        return ResponseResult.Empty(state);
    }
}

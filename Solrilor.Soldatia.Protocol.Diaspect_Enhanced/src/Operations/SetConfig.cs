/*
 * Writes the new settings one at a time, with each acknowledgement choosing the next write.
 * SetLevel issues the first write, the current time, so the chain here runs from the TimeNow reply
 * through Bluetooth, time format, unit, Hct and QC reminder. It then sends a hardware reset and
 * hands over to Idle. State passes through unchanged until the chain stops, and
 * GlobalState.NewConfigSent is applied at that point.
 */
using System.Threading.Tasks;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Commands;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.MessagesStructure;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.StateManagement;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Messages;

namespace Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Operations;

internal class SetConfig : Operation
{
    public override Task<ResponseResult> ReceiveMessage(Message message, GlobalState state, DiaspectEnhancedCommands commands)
    {
        // With no pending config there is nothing to write, so it ends at once with an empty
        // result.
        if (!state.NewConfigRequired || state.NewConfig == null!)
        {
            return Task.FromResult(ResponseResult.Empty(GlobalState.NewConfigSent(state)));
        }

        // An unauthorized config error, and any other message, end the chain the same way but
        // without the reset.
        ResponseResult result = message switch
        {
            SetConfigResponse {Id: Constants.ConfigId.TimeNow} => new(SetConfigRequest.SetBluetooth(state.NewConfig.BluetoothEnabled), this, state),
            SetConfigResponse {Id: Constants.ConfigId.Bluetooth} => new(SetConfigRequest.SetTimeFormat(state.NewConfig.TimeFormat), this, state),
            SetConfigResponse {Id: Constants.ConfigId.TimeFormat} => new(SetConfigRequest.SetUnit(state.NewConfig.Unit), this, state),
            SetConfigResponse {Id: Constants.ConfigId.Unit} => new(SetConfigRequest.SetHct(state.NewConfig.HctEnabled), this, state),
            SetConfigResponse {Id: Constants.ConfigId.Hct} => new(
                SetConfigRequest.SetQCReminder(state.NewConfig.QCMode, state.NewConfig.QCCount, state.NewConfig.QCPrewarn, state.NewConfig.QCLevel), this, state),
            SetConfigResponse {Id: Constants.ConfigId.QCReminder} => new(new ExtensionHardwareReset(), Idle, GlobalState.NewConfigSent(state)),
            Error e when e.ErrorId == Constants.ErrorsId.CFG_Unauthorized => ResponseResult.Empty(GlobalState.NewConfigSent(state)),
            _ => ResponseResult.Empty(GlobalState.NewConfigSent(state))
        };

        return Task.FromResult(result);
    }
}

using System;
using System.Linq;
using ELRETRA.DeviceConnector.Core.Logs;

namespace ELRETRA.DeviceConnector.Core.AutoReconnection;

/// <summary>
/// Logger handed to a device while it is being reconnected. Until the device is back every entry is
/// written at Verbose level, so a silent device does not fill the log on each retry; after
/// SwitchToMain (called from the retry task) entries go to the main logger unchanged.
/// </summary>
public class AutoReconnectionContextLogger : Solrilor.Soldatia.Core.ILogger
{
    private readonly DeviceLogger _main;
    private volatile bool _switchedToMain;

    public AutoReconnectionContextLogger(DeviceLogger main)
    {
        _main = main;
    }

    public void SwitchToMain() => _switchedToMain = true;

    public void Verbose(string message) => _main.Verbose(message);
    public void Verbose(string template, params object[] args) => _main.Verbose(template, args);
    public void Debug(string message) => Write(() => _main.Debug(message), message);
    public void Debug(string template, params object[] args) => Write(() => _main.Debug(template, args), template, args);
    public void Information(string message) => Write(() => _main.Information(message), message);
    public void Information(string template, params object[] args) => Write(() => _main.Information(template, args), template, args);
    public void Warning(string message) => Write(() => _main.Warning(message), message);
    public void Warning(string template, params object[] args) => Write(() => _main.Warning(template, args), template, args);
    public void Warning(Exception ex, string message) => Write(() => _main.Warning(ex, message), message, ex: ex);
    public void Error(string message) => Write(() => _main.Error(message), message);
    public void Error(string template, params object[] args) => Write(() => _main.Error(template, args), template, args);
    public void Error(Exception ex, string message) => Write(() => _main.Error(ex, message), message, ex: ex);
    public void Error(Exception ex, string template, params object[] args) => Write(() => _main.Error(ex, template, args), template, args, ex);

    /// <summary>
    /// Raw data is logged only once the device is back.
    /// </summary>
    public bool DebugEnabled() => _switchedToMain && _main.DebugEnabled();
    public bool TestEnabled() => _main.TestEnabled();
    public Action<byte[]>? InputTest => _main.InputTest;
    public Action<byte[]>? OutputTest => _main.OutputTest;

    private void Write(Action toMain, string template, object[]? args = null, Exception? ex = null)
    {
        if (_switchedToMain)
        {
            toMain();
        }
        else if (ex == null)
        {
            _main.Verbose(template, args ?? Array.Empty<object>());
        }
        else
        {
            _main.Verbose(template + " ({ExceptionMessage})", (args ?? Array.Empty<object>()).Append(ex.Message).ToArray());
        }
    }
}

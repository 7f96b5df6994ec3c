/*
 * Adapts a Serilog logger to the Solrilor.Soldatia.Core.ILogger interface, forwarding each call to
 * the Serilog method of the same level. The minimum level lives in a LoggingLevelSwitch.
 * SetLogLevel maps a ConnectorLogLevel onto that switch. The test hooks report themselves as
 * disabled.
 */
using System;
using System.ComponentModel;
using ELRETRA.DeviceConnector.Core.Client;
using Solrilor.Soldatia.Core;
using Serilog;
using Serilog.Core;
using Serilog.Events;

namespace ELRETRA.DeviceConnector.Core.Logs;

public class DeviceLogger : Solrilor.Soldatia.Core.ILogger
{
    private readonly Serilog.ILogger _serilog;
    private readonly LoggingLevelSwitch _loggingLevelSwitch;

    public DeviceLogger(Serilog.ILogger serilog, LoggingLevelSwitch loggingLevelSwitch)
    {
        // Both dependencies are required; a null argument throws ArgumentNullException.
        _serilog = serilog ?? throw new ArgumentNullException(nameof(serilog));
        _loggingLevelSwitch = loggingLevelSwitch ?? throw new ArgumentNullException(nameof(loggingLevelSwitch));
    }

    /// <summary>
    /// Returns early, without logging, when the mapped level is already set. Otherwise it moves the
    /// switch to Information for one message, so that a logger filtered by this switch writes the
    /// announcement even when the target is Warning or higher. For example, going from Debug to
    /// Error: the switch goes to Information, the line is written, then the switch is set to Error.
    /// An unknown enum value throws inside MapLogLevel before the switch is touched.
    /// </summary>
    public void SetLogLevel(ConnectorLogLevel logLevel)
    {
        var level = MapLogLevel(logLevel);
        if (_loggingLevelSwitch.MinimumLevel == level)
            return;
        _loggingLevelSwitch.MinimumLevel = LogEventLevel.Information;
        Information("Log level set to {0}", level);
        _loggingLevelSwitch.MinimumLevel = level;
    }
    
    public void Verbose(string message) => _serilog.Verbose(message);
    public void Verbose(string template, params object[] args) => _serilog.Verbose(template, args);
    public void Debug(string message) => _serilog.Debug(message);
    public void Debug(string template, params object[] args) => _serilog.Debug(template, args);
    public void Information(string message) => _serilog.Information(message);
    public void Information(string template, params object[] args) => _serilog.Information(template, args);
    public void Warning(string message) => _serilog.Warning(message);
    public void Warning(string template, params object[] args) => _serilog.Warning(template, args);
    public void Warning(Exception ex, string message) => _serilog.Warning(ex, message);
    public void Error(string template, params object[] args) => _serilog.Error(template, args);
    public void Error(Exception ex, string message) => _serilog.Error(ex, message);
    public void Error(string message) => _serilog.Error(message);
    public void Error(Exception ex, string template, params object[] args) => _serilog.Error(ex, template, args);
    /// <summary>
    /// Asks the Serilog logger itself rather than reading the switch.
    /// </summary>
    public bool DebugEnabled() => _serilog.IsEnabled(LogEventLevel.Debug);
    /// <summary>
    /// TestEnabled always reports false, and the InputTest and OutputTest hooks are always null.
    /// </summary>
    public bool TestEnabled() => false;
    public Action<byte[]>? InputTest => null;
    public Action<byte[]>? OutputTest => null;
    
    /// <summary>
    /// Every defined ConnectorLogLevel maps to the Serilog level of the same name. Any other value
    /// throws InvalidEnumArgumentException.
    /// </summary>
    private LogEventLevel MapLogLevel(ConnectorLogLevel logLevel) => logLevel switch
    {
        ConnectorLogLevel.Debug => LogEventLevel.Debug,
        ConnectorLogLevel.Verbose => LogEventLevel.Verbose,
        ConnectorLogLevel.Information => LogEventLevel.Information,
        ConnectorLogLevel.Warning => LogEventLevel.Warning,
        ConnectorLogLevel.Error => LogEventLevel.Error,
        ConnectorLogLevel.Fatal => LogEventLevel.Fatal,
        _ => throw new InvalidEnumArgumentException()
    };
}

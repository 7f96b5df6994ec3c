// Stand-in for Serilog.Sinks.Xamarin (not served): WriteTo.AndroidLog. Off the phone there is no logcat, so the
// events go to the console with the same output template.
using Serilog.Configuration;
using Serilog.Events;

namespace Serilog;

public static class LoggerConfigurationXamarinExtensions
{
    public static LoggerConfiguration AndroidLog(this LoggerSinkConfiguration sinkConfiguration,
        LogEventLevel restrictedToMinimumLevel = LevelAlias.Minimum,
        string outputTemplate = "[{Level}] {Message:l}{NewLine:l}{Exception:l}",
        IFormatProvider? formatProvider = null)
        => sinkConfiguration.Console(restrictedToMinimumLevel, outputTemplate, formatProvider);
}

// Stand-in for Serilog.Sinks.Xamarin (not served): WriteTo.AndroidLog. Off the phone there is no logcat, so the
// events go to the console with the same output template.
using Serilog.Configuration;

namespace Serilog;

public static class LoggerConfigurationXamarinExtensions
{
    public static LoggerConfiguration AndroidLog(this LoggerSinkConfiguration sinkConfiguration, string outputTemplate)
        => sinkConfiguration.Console(outputTemplate: outputTemplate);
}

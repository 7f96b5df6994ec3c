/*
 * Implements ILogger for tests by discarding everything except errors, which the Error overloads
 * append to Errors for assertions to inspect.
 */
using Solrilor.Soldatia.Core;

namespace Solrilor.Soldatia.Tests.Support;

/// <summary>
/// Logger for tests: keeps the errors so a test can check them.
/// </summary>
public class TestLogger : ILogger
{
    public List<string> Errors { get; } = new();

    public void Verbose(string message) { }
    /// <summary>
    /// Only this overload is virtual, so a subclass can react to templated verbose messages.
    /// </summary>
    public virtual void Verbose(string template, params object[] args) { }
    public void Debug(string message) { }
    public void Debug(string template, params object[] args) { }
    public void Information(string message) { }
    public void Information(string template, params object[] args) { }
    public void Warning(string message) { }
    public void Warning(string template, params object[] args) { }
    public void Warning(Exception ex, string message) { }
    public void Error(string message) => Errors.Add(message);
    /// <summary>
    /// The template is stored unformatted and the args are dropped, so checks must match the
    /// template text itself.
    /// </summary>
    public void Error(string template, params object[] args) => Errors.Add(template);
    /// <summary>
    /// The exception text follows a colon, e.g. message "Send" with ex.Message "timeout" gives
    /// "Send: timeout".
    /// </summary>
    public void Error(Exception ex, string message) => Errors.Add(message + ": " + ex.Message);
    public void Error(Exception ex, string template, params object[] args) => Errors.Add(template + ": " + ex.Message);
    /// <summary>
    /// Reports debug output as enabled even though Debug discards every message.
    /// </summary>
    public bool DebugEnabled() => true;
    public bool TestEnabled() => false;
    public Action<byte[]>? InputTest => null;
    public Action<byte[]>? OutputTest => null;
}

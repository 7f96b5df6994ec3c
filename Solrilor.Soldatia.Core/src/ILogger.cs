namespace Solrilor.Soldatia.Core;

/// <summary>
/// Logging used between all Soldatia components; the host application supplies the implementation.
/// </summary>
public interface ILogger
{
    void Verbose(string message);
    void Verbose(string template, params object[] args);
    void Debug(string message);
    void Debug(string template, params object[] args);
    void Information(string message);
    void Information(string template, params object[] args);
    void Warning(string message);
    void Warning(string template, params object[] args);
    void Warning(Exception ex, string message);
    void Error(string message);
    void Error(string template, params object[] args);
    void Error(Exception ex, string message);
    void Error(Exception ex, string template, params object[] args);

    /// <summary>
    /// Guards the raw data logs.
    /// </summary>
    bool DebugEnabled();

    /// <summary>
    /// When true, every received frame is handed to <see cref="InputTest"/> and every sent chunk to <see cref="OutputTest"/>.
    /// </summary>
    bool TestEnabled();
    Action<byte[]>? InputTest { get; }
    Action<byte[]>? OutputTest { get; }
}

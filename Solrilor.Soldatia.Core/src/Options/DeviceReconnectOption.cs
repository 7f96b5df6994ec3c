namespace Solrilor.Soldatia.Core.Options;

/// <summary>
/// Reconnect settings used by Device when the transport reports a closed connection.
/// </summary>
public class DeviceReconnectOption
{
    /// <summary>
    /// Retry interval when a connection is closed
    /// </summary>
    public TimeSpan Interval { get; }
    
    /// <summary>
    /// Retry count when a connection is closed
    /// </summary>
    public int RetryCount { get; }

    /// <summary>
    /// False when the interval is zero or the count is zero, even if the other value is set.
    /// </summary>
    public bool Enabled { get; }

    /// <summary>
    /// Configure re-connecting when a connection is closed
    /// </summary>
    /// <param name="interval">Retry reconnecting interval</param>
    /// <param name="retryCount">Retry reconnecting count</param>
    public DeviceReconnectOption(TimeSpan interval, int retryCount)
    {
        Interval = interval;
        RetryCount = retryCount;
        // A negative count still enables reconnect, but the retry loop then makes no attempts.
        Enabled = interval != TimeSpan.Zero && retryCount  != 0;
    }

    private DeviceReconnectOption()
    {
        Interval = TimeSpan.Zero;
        RetryCount = 0;
        Enabled = false;
    }

    /// <summary>
    /// A new disabled instance on every read.
    /// </summary>
    public static DeviceReconnectOption Disabled => new();
}

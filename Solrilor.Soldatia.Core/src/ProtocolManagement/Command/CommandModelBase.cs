namespace Solrilor.Soldatia.Core.ProtocolManagement.Command;

/// <summary>
/// Basic protocol command model
/// </summary>
public class CommandModelBase
{
    /// <summary>
    /// Device id for a protocol command model.
    /// </summary>
    public int DeviceId { get; set; }
}

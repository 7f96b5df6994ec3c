/*
 * Supplies a log directory as a string through its single method.
 */
namespace ELRETRA.DeviceConnector.Core.Logs
{
    public interface ILogDirectorySource
    {
        string GetLogDirectory();
    }
}

/*
 * Defines the exception thrown when a configuration type in a device frame cannot be parsed into a
 * known value, with the standard message, inner-exception and serialization constructors.
 */
using System.Runtime.Serialization;

namespace Solrilor.Soldatia.Protocol.LIS2_A2.Exceptions;

[Serializable]
public class DeviceConfigurationTypeDontMatchException : Exception
{
    public DeviceConfigurationTypeDontMatchException() { }
    public DeviceConfigurationTypeDontMatchException(string message) : base(message) { }
    public DeviceConfigurationTypeDontMatchException(string message, Exception inner) : base(message, inner) { }
    protected DeviceConfigurationTypeDontMatchException(
        SerializationInfo info,
        StreamingContext context) : base(info, context) { }
}

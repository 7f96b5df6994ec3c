/*
 * Parses a configuration record whose field 3 must name a DeviceConfiguration value, keeping field
 * 2 as sequence number and field 4 as the raw value string.
 */
using Solrilor.Soldatia.Core.ProtocolManagement.Frame;
using Solrilor.Soldatia.Protocol.LIS2_A2.Exceptions;

namespace Solrilor.Soldatia.Protocol.LIS2_A2.Records.ManufactureInfo;

public class Lis2MiDeviceConfiguration : Lis2Record
{
    public Lis2MiDeviceConfiguration(in ReadOnlySpan<byte> frame)
    {
        var component = new string[6];
        var length = frame.Length - 7;
        var valuesToParse = frame.Slice(2, length);
        valuesToParse.GetDelimitedValues((byte)'|', component);
        // Enum.TryParse is case-sensitive here and also accepts numeric strings; any other text
        // throws instead of producing a partial record.
        if (!Enum.TryParse(component[3], out DeviceConfiguration type))
        {
            throw new DeviceConfigurationTypeDontMatchException();
        }

        SequenceNumber = component[2];
        Type = type;
        Value = component[4];
    }

    public string SequenceNumber { get; }
    public DeviceConfiguration Type { get; }
    public string Value { get; }


}

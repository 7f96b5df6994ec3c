/*
 * Builds the 16-byte write commands for device settings. Each static factory fills a fresh array
 * from byte 2 on and passes it to the private constructor. The constructor then stamps byte 0 with
 * SETCFG plus the payload length, byte 1 with the config id and byte 15 with the checksum.
 * Multi-byte numbers go out high byte first.
 */
using System;
using Solrilor.Soldatia.Core.ProtocolManagement.Output;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.MessagesStructure;
using NodaTime;

namespace Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Messages;

internal class SetConfigRequest : Message, IRequestable
{
    private readonly ProtocolOutput _output;

    /// <summary>
    /// Writes into the caller's array in place. payloadLength counts bytes 1 through the last value
    /// byte: 8 for the time (id plus seven bytes), 2 for one-byte settings and 7 for the QC
    /// reminder.
    /// </summary>
    private SetConfigRequest(int payloadLength, Constants.ConfigId id, byte[] data)
    {
        // The length is added to the SETCFG id, so byte 0 differs with the payload size.
        data[0] = (byte)((byte)Constants.RequestResponseId.SETCFG + payloadLength);
        data[1] = (byte)id;

        // Runs last, so bytes 0 and 1 are already in place.
        data[15] = CountChecksum(data);
        _output = new ProtocolOutput(new ProtocolCommand(data));
    }

    internal static SetConfigRequest SetCurrentTime(LocalDateTime dateTime)
    {
        byte[] array = new byte[16];
        // GetBytes on an int gives little-endian bytes, so they are reversed to send the high year
        // byte first; 2024 (0x07E8) gives 07 E8.
        var yearBytes = BitConverter.GetBytes(dateTime.Year);
        array[2] = yearBytes[1];
        array[3] = yearBytes[0];
        // Month through second take bytes 4 to 8, one byte each.
        array[4] = Convert.ToByte(dateTime.Month);
        array[5]= Convert.ToByte(dateTime.Day);
        array[6]= Convert.ToByte(dateTime.Hour);
        array[7]= Convert.ToByte(dateTime.Minute);
        array[8]= Convert.ToByte(dateTime.Second);
        return new SetConfigRequest(8,Constants.ConfigId.TimeNow, array);
    }

    internal static SetConfigRequest SetBluetooth(bool enabled)
    {
        byte[] array = new byte[16];
        if (enabled)
        {
            // When disabled, byte 2 stays zero.
            array[2] = 1;
        }

        return new SetConfigRequest(2, Constants.ConfigId.Bluetooth, array);
    }

    internal static SetConfigRequest SetTimeFormat(Constants.TimeFormat timeFormat)
    {
        byte[] array = new byte[16];
        array[2] = (byte) timeFormat;

        return new SetConfigRequest(2,Constants.ConfigId.TimeFormat, array);
    }

    internal static SetConfigRequest SetUnit(Constants.Unit unit)
    {
        byte[] array = new byte[16];
        array[2] = (byte) unit;

        return new SetConfigRequest(2 ,Constants.ConfigId.Unit, array);
    }

    internal static SetConfigRequest SetHct(bool enabled)
    {
        byte[] array = new byte[16];
        if (enabled)
        {
            array[2] = 1;
        }

        return new SetConfigRequest(2, Constants.ConfigId.Hct, array);
    }

    internal static SetConfigRequest SetQCReminder(Constants.QCMode mode, ushort? count, ushort? prewarn, byte level)
    {
        byte[] array = new byte[16];
        array[2] = (byte) mode;
        // A null count or prewarn is sent as two zero bytes; a value such as 300 (0x012C) goes out
        // as 01 2C.
        var countBytes = count.HasValue ? BitConverter.GetBytes(count.Value) : new byte[2];
        var prewarnBytes = prewarn.HasValue ? BitConverter.GetBytes(prewarn.Value) : new byte[2];
        array[3] = countBytes[1];
        array[4] = countBytes[0];
        array[5]=prewarnBytes[1];
        array[6]=prewarnBytes[0];
        array[7] = level;

        return new SetConfigRequest(7, Constants.ConfigId.QCReminder, array);
    }

    public ProtocolOutput GetOutput() => _output;
}

/*
 * Parses a checksum-validated H record frame into sender device details: the frame is split on
 * '|', then field 4 is split again on '^' into device components, and field 13 is read as a
 * timestamp.
 */
using Solrilor.Soldatia.Core.ProtocolManagement.Frame;
using System;
using System.Text;

namespace Solrilor.Soldatia.Protocol.LIS2_A2.Records;

public class Lis2Header : Lis2Record
{
    public Lis2Header(in ReadOnlySpan<byte> frame)
    {
        string[] senderDataArray = new string[15];
        // The slice drops STX and the frame number in front and ETX, checksum, CR, LF behind; the
        // header is split on '|' into 15 fields.
        var toUse = frame[2..^5];
        FrameParsing.GetDelimitedValues(ref toUse, (byte)'|', senderDataArray);
        string[] deviceTypeArray = new string[7];
        ReadOnlySpan<byte> toUse2 = Encoding.UTF8.GetBytes(senderDataArray[4]);
        // Components map as 0 type, 2 model, 3 serial, 4 id and 5 name; slots 1 and 6 are filled
        // but never read.
        FrameParsing.GetDelimitedValues(ref toUse2, (byte)'^', deviceTypeArray);
        DeviceType = deviceTypeArray[0];
        DeviceId = deviceTypeArray[4];
        DeviceName = deviceTypeArray[5];
        ModelNumber = deviceTypeArray[2];
        SerialNumber = deviceTypeArray[3];
        SpecialInstruction = senderDataArray[10];
        // A value that is not exactly 14 digits from year to second leaves Date at its default; a
        // parsed value has Unspecified kind, so it converts to DateTimeOffset with the local
        // offset.
        if (DateTime.TryParseExact(senderDataArray[13], "yyyyMMddHHmmss", null, System.Globalization.DateTimeStyles.None, out var date)) 
            Date = date;
    }

    public string DeviceType { get; }
    public string DeviceName { get; }
    public string DeviceId { get; }
    public string ModelNumber { get; }
    public string SerialNumber { get; }
    public string SpecialInstruction { get; }
    public DateTimeOffset Date { get; }
}

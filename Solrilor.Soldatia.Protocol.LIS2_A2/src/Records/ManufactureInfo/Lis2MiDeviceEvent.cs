/*
 * Turns one device event frame into strings and one time. The text between the frame digit and ETX
 * is split on '|', then field 3 is split again on '^'.
 */
using Solrilor.Soldatia.Core.ProtocolManagement.Frame;
using System.Globalization;
using System.Text;

namespace Solrilor.Soldatia.Protocol.LIS2_A2.Records.ManufactureInfo;

/// <summary>
/// Event record. Field 3 has the form code^text, and field 4 holds the event time.
/// </summary>
public class Lis2MiDeviceEvent : Lis2Record
{
    public Lis2MiDeviceEvent(in ReadOnlySpan<byte> frame)
    {
        var component = new string[7];
        var length = frame.Length - 7;
        var valuesToParse = frame.Slice(2, length);
        valuesToParse.GetDelimitedValues((byte)'|', component);

        // The field is turned back into bytes so the same byte-span splitter can split it on '^'.
        var eventBytes = Encoding.UTF8.GetBytes( component[3] );
        var eventSpan = new ReadOnlySpan<byte>(eventBytes);
        var eventParts = new string[2];
        eventSpan.GetDelimitedValues((byte)'^', eventParts);

        SequenceNumber = component[2];
        SeverityCode = component[5];
        EventCode = eventParts[0];
        Text = eventParts[1];

        // When the time is missing or malformed, Date is left at default(DateTimeOffset).
        if (
            DateTime.TryParseExact(
                component[4],
                "yyyyMMddHHmmss",
                null,
                DateTimeStyles.None,
                out var date))
        {
            // The parsed value has an unspecified kind, so the implicit conversion to
            // DateTimeOffset applies the local offset.
            Date = date;
        }


    }

    public string SequenceNumber { get; }
    public DateTimeOffset Date { get; }
    public string EventCode { get; }
    public string Text { get; }
    public string SeverityCode { get; }

}

/*
 * Decodes one stored record: a timestamp, the hemoglobin value in three units and two QC flags.
 * Any failure while decoding, whether a short buffer or an impossible date, surfaces as
 * MemoryCorruptedException, and the original exception is dropped.
 */
using System;
using System.Collections;
using System.Globalization;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Exceptions;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.MessagesStructure;
using NodaTime;

namespace Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Messages;

internal class MemoryDataResponse : Message
{
    public MemoryDataResponse(in ReadOnlySpan<byte> data)
    {
        try
        {
            // Bytes 1 and 2 hold the year high byte first; swapping them for a little-endian
            // ToUInt16 turns 07 E8 into 2024.
            var yearBytes = new byte[]
            {
                data[2],
                data[1]
            };
            var year = BitConverter.ToUInt16(yearBytes);
            // Bytes 3 to 7 are month, day, hour, minute and second; an out-of-range value makes
            // LocalDateTime throw, which the catch turns into MemoryCorruptedException.
            Time = new LocalDateTime(year, data[3], data[4], data[5], data[6], data[7]);

            var hemoglobinGl = (float) data[8];
            var hemoglobinMmolTenths = (float) data[9];
            ValueGdl = (hemoglobinGl / 10).ToString(NumberFormatInfo.InvariantInfo);
            ValueGl = hemoglobinGl.ToString(NumberFormatInfo.InvariantInfo);
            ValueMmol = (hemoglobinMmolTenths / 10).ToString(NumberFormatInfo.InvariantInfo);
            HasValue = !String.IsNullOrEmpty(ValueGl) || !String.IsNullOrEmpty(ValueGdl) || !String.IsNullOrEmpty(ValueMmol);

            // Indexes 0 and 1 are the two lowest bits of byte 10.
            var statuses = new BitArray(data.Slice(10, 2).ToArray());
            QCStatus = statuses[0];
            IsQC = statuses[1];
        }
        catch
        {
            throw new MemoryCorruptedException();
        }
    }

    public LocalDateTime Time { get; }

    public string ValueGdl { get; }

    public string ValueGl { get; }

    public string ValueMmol { get; }

    public bool IsQC { get; }

    public bool QCStatus { get; }

    public bool HasValue { get; }
}

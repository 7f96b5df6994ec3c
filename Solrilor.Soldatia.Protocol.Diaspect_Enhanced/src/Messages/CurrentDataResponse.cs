/*
 * Decodes a current-measurement reply into three hemoglobin strings and three status flags, all
 * formatted with the invariant culture so the decimal separator is always a dot.
 */
using System;
using System.Collections;
using System.Globalization;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.MessagesStructure;

namespace Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Messages;

/// <summary>
/// Byte 8 is the hemoglobin in g/L, byte 9 the hemoglobin in tenths of mmol/L and byte 10 holds
/// the status bits.
/// </summary>
internal class CurrentDataResponse : Message
{
    public CurrentDataResponse(in ReadOnlySpan<byte> data)
    {
        var hemoglobinGl = (float) data[8];
        var hemoglobinMmolTenths = (float) data[9];
        // Byte 8 value 135 gives ValueGl "135" and ValueGdl "13.5"; byte 9 value 84 gives
        // ValueMmol "8.4".
        ValueGdl = (hemoglobinGl / 10).ToString(NumberFormatInfo.InvariantInfo);
        ValueGl = hemoglobinGl.ToString(NumberFormatInfo.InvariantInfo);
        ValueMmol = (hemoglobinMmolTenths / 10).ToString(NumberFormatInfo.InvariantInfo);

        // BitArray index 0 is the lowest bit of byte 10, index 1 the next and so on.
        var statuses = new BitArray(data.Slice(10, 1).ToArray());
        QCStatus = statuses[0];
        IsQC = statuses[1];
        Transferred = statuses[2];

        // A zero byte formats as "0" in every unit, so this is true only when bytes 8 and 9 are
        // both zero.
        IsEmpty = ValueGl == "0" && ValueGdl == "0" && ValueMmol == "0";
    }

    public string ValueGdl { get; }

    public string ValueGl { get; }

    public string ValueMmol { get; }

    public bool IsQC { get; }

    public bool QCStatus { get; }

    public bool Transferred { get; }

    public bool IsEmpty { get; }
}

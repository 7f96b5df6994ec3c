/*
 * Parses a QC reagent frame. The text between the frame digit and ETX is split on '|' into ten
 * slots. Fields 2, 4, 6, 8 and 9 are kept as text, and only field 5 is parsed, as a date.
 */
using Solrilor.Soldatia.Core.ProtocolManagement.Frame;
using System.Globalization;

namespace Solrilor.Soldatia.Protocol.LIS2_A2.Records.ManufactureInfo;

/// <summary>
/// QC reagent record. The expiration is a date only, and Ranges keeps the raw low^high text
/// unsplit.
/// </summary>
public class Lis2MiQcReagent : Lis2Record
{
    public Lis2MiQcReagent(in ReadOnlySpan<byte> frame)
    {
        var component = new string[10];
        var length = frame.Length - 7;
        var valuesToParse = frame.Slice(2, length);
        valuesToParse.GetDelimitedValues((byte)'|', component);

        SequenceNumber = component[2];
        LotNumber = component[4];
        LevelCode = component[6];
        Ranges = component[8];
        Unit = component[9];

        // A date-only format parses to midnight with an unspecified kind, which the DateTimeOffset
        // conversion pairs with the local offset. On failure, ExpirationDate stays default.
        if (
            DateTime.TryParseExact(
                component[5],
                "yyyyMMdd",
                null,
                DateTimeStyles.None,
                out var date))
        {
            ExpirationDate = date;
        }


    }

    public string SequenceNumber { get; }
    public string LotNumber { get; }
    public DateTimeOffset ExpirationDate { get; }
    public string LevelCode { get; }
    public string Ranges { get; }
    public string Unit { get; }


}

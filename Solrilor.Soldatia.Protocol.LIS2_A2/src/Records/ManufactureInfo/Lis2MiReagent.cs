/*
 * Parses a reagent frame into a lot string and an expiration, reading two of the seven '|'-split
 * slots.
 */
using Solrilor.Soldatia.Core.ProtocolManagement.Frame;
using System.Globalization;

namespace Solrilor.Soldatia.Protocol.LIS2_A2.Records.ManufactureInfo;

/// <summary>
/// Reagent record. Field 2 is the lot and field 5 is the expiration as yyyyMMdd.
/// </summary>
public class Lis2MiReagent : Lis2Record
{
    public Lis2MiReagent(in ReadOnlySpan<byte> frame)
    {
        var component = new string[7];
        var length = frame.Length - 7;
        var valuesToParse = frame.Slice(2, length);
        valuesToParse.GetDelimitedValues((byte)'|', component);

        LOTNumber = component[2];

        // The format allows eight digits only. A time part makes the parse fail and leaves Date at
        // default, while a success gives midnight at the local offset.
        if (
            DateTime.TryParseExact(
                component[5],
                "yyyyMMdd",
                null,
                DateTimeStyles.None,
                out var date))
        {
            Date = date;
        }


    }

    public string LOTNumber { get; }
    public DateTimeOffset Date { get; }


}

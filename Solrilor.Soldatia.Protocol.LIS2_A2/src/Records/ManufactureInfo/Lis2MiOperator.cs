/*
 * Parses an operator record from a ten-slot '|' split, keeping fields 2 to 4 for sequence number,
 * ID and name.
 */
using Solrilor.Soldatia.Core.ProtocolManagement.Frame;
using System.Globalization;

namespace Solrilor.Soldatia.Protocol.LIS2_A2.Records.ManufactureInfo;

public class Lis2MiOperator : Lis2Record
{
    public Lis2MiOperator(in ReadOnlySpan<byte> frame)
    {
        var component = new string[10];
        var length = frame.Length - 7;
        var valuesToParse = frame.Slice(2, length);
        valuesToParse.GetDelimitedValues((byte)'|', component);

        SequenceNumber = component[2];
        OperatorId = component[3];
        OperatorName = component[4];

        // Field 8 must match yyyyMMddHHmmss exactly; otherwise ExpirationDate keeps its default
        // value.
        if (
            DateTime.TryParseExact(
                component[8],
                "yyyyMMddHHmmss",
                null,
                DateTimeStyles.None,
                out var date))
        {
            ExpirationDate = date;
        }


    }

    public string SequenceNumber { get; }
    public string OperatorId { get; }
    public string OperatorName { get; }
    public DateTimeOffset ExpirationDate { get; }

}

/*
 * Parses a result frame: the body between framing bytes is split on '|', and field 2 is split
 * again on '^' to get the test code and cuvette number.
 */
using Solrilor.Soldatia.Core.ProtocolManagement.Frame;
using System.Globalization;
using System.Text;

namespace Solrilor.Soldatia.Protocol.LIS2_A2.Records;
public class Lis2Result : Lis2Record
{
    public Lis2Result(in ReadOnlySpan<byte> frame)
    {
        var component = new string[14];
        var length = frame.Length - 7;
        var valuesToParse = frame.Slice(2, length);
        valuesToParse.GetDelimitedValues((byte)'|', component);

        // The test identifier is re-encoded to bytes so the same span splitter can be reused with
        // '^'.
        var testIdBytes = Encoding.UTF8.GetBytes( component[2] );
        var testIdSpan = new ReadOnlySpan<byte>(testIdBytes);
        var testIdParts = new string[5];
        testIdSpan.GetDelimitedValues((byte)'^', testIdParts);

        Value = component[3];
        Unit = component[4];
        Flag = component[6];
        Status = component[8];
        OperatorId = component[10];

        TestCode = testIdParts[3];
        CuvetteNumber = testIdParts[4];

        // The null provider uses the current culture; if the text does not match the format
        // exactly, Date keeps its default value.
        if (
            DateTime.TryParseExact(
            component[12],
            "yyyyMMddHHmmss",
            null,
            DateTimeStyles.None,
            out var date))
        {
            Date = date;
        }
    }
    public string TestCode { get; }
    public string CuvetteNumber { get; }
    public string Value { get; }
    public string Unit { get; }
    public string Status { get; }
    public string Flag { get; }
    public string OperatorId { get; }
    public DateTimeOffset Date { get; }



}

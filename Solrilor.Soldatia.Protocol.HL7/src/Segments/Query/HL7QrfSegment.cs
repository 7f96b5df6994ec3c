/*
 * Parses the QRF query-filter segment for its start and end dates in fields 2 and 3, and writes a
 * frame whose other fields are fixed text.
 */
using System.Globalization;

namespace Solrilor.Soldatia.Protocol.HL7.Segments.Query;

internal class HL7QrfSegment : HL7Segment
{
    private static readonly string[] DateFormats =
    {
        "yyyyMMddHHmmss", "yyyyMMddHHmm", "yyyyMMddHH", "yyyyMMdd", "yyyyMM", "yyyy",
        "yyyyMMddHHmmsszzz", "yyyyMMddHHmmzzz", "yyyyMMddHHzzz", "yyyyMMddzzz", "yyyyMMzzz", "yyyyzzz"
    };

    public HL7QrfSegment(in ReadOnlySpan<byte> filter)
    {
        string[] properties = GetProperties<HL7QrfSegment>(this, filter);
        // Twelve layouts are accepted, with and without offset. A value without offset takes the
        // local offset, and a value matching no layout leaves default(DateTimeOffset).
        DateTimeOffset.TryParseExact(properties[2], DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTimeOffset startDate);
        DateTimeOffset.TryParseExact(properties[3], DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTimeOffset endDate);
        this.StartDate = startDate;
        this.EndDate = endDate;
    }

    public override string FrameShortName => "QRF";

    public override int MaxSequence => 10;

    public DateTimeOffset StartDate { get;  }

    public DateTimeOffset EndDate { get;  }

    public override string GetStringFrame()
    {
        
        // Dates are written to seconds with no offset. A 12-digit input gets 00 appended, and an
        // unparsed date writes 00010101000000.
        string start = this.StartDate.ToString("yyyyMMddHHmmss");
        string end = this.EndDate.ToString("yyyyMMddHHmmss");
        
        return $"QRF|Chemistry Analyzer|{start}|{end}|||RCT|COR|ALL||\r";
    }
}

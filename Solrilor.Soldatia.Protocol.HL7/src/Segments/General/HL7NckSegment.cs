/*
 * Holds a local date-time and renders it as an NCK segment string: the name, a bar, then the time
 * in invariant-culture yyyyMMddHHmmss form.
 */
using NodaTime;

using System.Globalization;

namespace Solrilor.Soldatia.Protocol.HL7.Segments.General;

internal class HL7NckSegment
{
	public LocalDateTime SystemDateTime { get; }

	public HL7NckSegment(LocalDateTime systemDateTime)
	{
		SystemDateTime = systemDateTime;
	}

	public string GetStringFrame()
		=> $"NCK|{SystemDateTime.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture)}";
}

/*
 * Parses a device status frame into raw strings and eight timestamps. The text between the frame
 * digit and ETX is split on '|' into seven slots. Fields 4 and 5 are each turned back into bytes
 * and split again on '^'. Codes and counts stay as text, while each timestamp goes through its own
 * TryParseExact, so the eight date properties are set independently of one another.
 */
using Solrilor.Soldatia.Core.ProtocolManagement.Frame;
using System.Globalization;
using System.Text;

namespace Solrilor.Soldatia.Protocol.LIS2_A2.Records.ManufactureInfo;

/// <summary>
/// Status record. Field 4 holds two counts, new observations then new events. Field 5 holds eight
/// update timestamps in this fixed order: observation, event, configuration, comment, operator,
/// patient, QC and reagent.
/// </summary>
public class Lis2MiDeviceStatus : Lis2Record
{
    public Lis2MiDeviceStatus(in ReadOnlySpan<byte> frame)
    {
        // Seven slots hold fields 0 to 6. The body is the frame minus the 7 bytes of STX, frame
        // digit, ETX, checksum pair, CR and LF, so a 40-byte frame yields 33 bytes of text.
        var component = new string[7];
        var length = frame.Length - 7;
        var valuesToParse = frame.Slice(2, length);
        var updateDates = new string[8];
        var newCounts = new string[2];
        valuesToParse.GetDelimitedValues((byte)'|', component);

        // Re-encoding lets the '^' split reuse the same byte-span splitter that handled '|'.
        var countsBytes = Encoding.UTF8.GetBytes( component[4] );
        var countsSpan = new ReadOnlySpan<byte>(countsBytes);

        // The counts are kept as strings and are never checked as numbers.
        countsSpan.GetDelimitedValues((byte)'^', newCounts);


        var updateDatesBytes = Encoding.UTF8.GetBytes( component[5] );
        var updateDatesSpan = new ReadOnlySpan<byte>(updateDatesBytes);
        // Each of the eight parts is expected as yyyyMMddHHmmss, that is 14 digits with no
        // separators and no offset.
        updateDatesSpan.GetDelimitedValues((byte)'^', updateDates);

        // Sequence number from field 2 and condition code from field 3.
        SequenceNumber = component[2];
        ConditionCode = component[3];

        NewObservationsCount = newCounts[0];
        NewEventsCount = newCounts[1];

        // Every timestamp is parsed on its own, so a blank or malformed part leaves only that
        // property at default(DateTimeOffset).
        if (
            DateTime.TryParseExact(
                updateDates[0],
                "yyyyMMddHHmmss",
            null,
            DateTimeStyles.None,
            out var updateDate))
        {
            // The parsed DateTime has an unspecified kind, so assigning it to a DateTimeOffset
            // applies the machine's local offset. The same holds for every date below.
            ObservationUpdateDate = updateDate;
        }

        if (
            DateTime.TryParseExact(
                updateDates[1],
                "yyyyMMddHHmmss",
            null,
            DateTimeStyles.None,
            out var eventUpdateDate))
        {
            EventUpdateDate = eventUpdateDate;
        }

        if (
            DateTime.TryParseExact(
                updateDates[2],
                "yyyyMMddHHmmss",
            null,
            DateTimeStyles.None,
            out var configUpdateDate))
        {
            ConfigurationUpdateDate = configUpdateDate;
        }

        if (
            DateTime.TryParseExact(
                updateDates[3],
                "yyyyMMddHHmmss",
            null,
            DateTimeStyles.None,
            out var commentUpdateDate))
        {
            CommentUpdateDate = commentUpdateDate;
        }

        if (
            DateTime.TryParseExact(
                updateDates[4],
                "yyyyMMddHHmmss",
            null,
            DateTimeStyles.None,
            out var opeUpdateDate))
        {
            OperatorUpdateDate = opeUpdateDate;
        }

        if (
            DateTime.TryParseExact(
                updateDates[5],
                "yyyyMMddHHmmss",
            null,
            DateTimeStyles.None,
            out var patientUpdateDate))
        {
            PatientUpdateDate = patientUpdateDate;
        }

        if (
            DateTime.TryParseExact(
                updateDates[6],
                "yyyyMMddHHmmss",
            null,
            DateTimeStyles.None,
            out var qcUpdateDate))
        {
            QCUpdateDate = qcUpdateDate;
        }

        if (
            DateTime.TryParseExact(
                updateDates[7],
                "yyyyMMddHHmmss",
            null,
            DateTimeStyles.None,
            out var reagUpdateDate))
        {
            ReagentUpdateDate = reagUpdateDate;
        }


    }

    /// <summary>
    /// SequenceNumber and ConditionCode hold the raw field text with no checks.
    /// </summary>
    public string SequenceNumber { get; }
    public string ConditionCode { get; }
    public string NewObservationsCount { get; }
    public string NewEventsCount { get; }
    /// <summary>
    /// An unset date reads as default(DateTimeOffset), so a caller cannot tell a blank part from a
    /// malformed one.
    /// </summary>
    public DateTimeOffset ObservationUpdateDate { get; }
    public DateTimeOffset EventUpdateDate { get; }
    public DateTimeOffset ConfigurationUpdateDate { get; }
    public DateTimeOffset CommentUpdateDate { get; }
    public DateTimeOffset OperatorUpdateDate { get; }
    public DateTimeOffset PatientUpdateDate { get; }
    public DateTimeOffset QCUpdateDate { get; }
    public DateTimeOffset ReagentUpdateDate { get; }

}

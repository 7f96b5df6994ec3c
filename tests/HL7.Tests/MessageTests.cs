/*
 * Checks the HL7 message layer without a transport. Segments are wrapped in a VT … FS CR frame and
 * parsed into a typed message, whose models are then read field by field. Each segment is then
 * written back and compared with its input line. The Frame and Parse helpers are also used by the
 * link tests. Single data types are parsed on their own to check round-tripping of fractional
 * times and which validation rule a broken value reports.
 */
using System.Text;
using Solrilor.Soldatia.Protocol.HL7.Constants;
using Solrilor.Soldatia.Protocol.HL7.DataTypes;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using Solrilor.Soldatia.Protocol.HL7.Messages;
using Solrilor.Soldatia.Protocol.HL7.Segments;

namespace HL7.Tests;

public class MessageTests
{
    /// <summary>
    /// Segments are joined with CR, and the last also ends with CR before FS CR: Frame("A","B")
    /// gives VT A CR B CR FS CR.
    /// </summary>
    internal static string Frame(params string[] segments) => "\v" + string.Join("\r", segments) + "\r\u001C\r";

    /// <summary>
    /// The message class is chosen from the MSH message code, and an unknown code throws
    /// ArgumentException.
    /// </summary>
    internal static HL7Message Parse(string frame) => HL7Message.Create(Encoding.UTF8.GetBytes(frame));

    // Each segment is written back as it came, save the trailing field separator the writer adds.
    private static void AssertWrittenBack(string[] lines, IEnumerable<HL7Segment> segments) =>
        Assert.Equal(lines, segments.Select(s => s.GetStringFrame().TrimEnd('\r').TrimEnd('|')));

    [Fact]
    public void Oru_r01_parses_into_models_and_writes_back()
    {
        string[] lines =
        {
            @"MSH|^~\&|LIS|LAB|TLINK|CLINIC|20240131142530||ORU^R01^ORU_R01|MSG0001|P|2.5.1",
            "PID|1||12345^^^HOSP^MR||Doe^John^Q||19800215|M|||Main St 5^^Springfield^^12345",
            "OBR|1|ORD-77||GLU^Glucose^LN|||20240131140000",
            "OBX|1|NM|GLU^Glucose^LN||5.6|mmol/L^millimole per litre^UCUM|3.9-6.1|N|||F|||20240131141500||||ANALYZER-1|20240131141000",
            @"OBX|2|ST|CMT^Comment^L||Sample A\F\B hemolysed||||||F",
        };
        var oru = Assert.IsType<HL7OruMessage>(Parse(Frame(lines)));

        Assert.Equal(("MSG0001", MessageType.ORU, EventType.R01, "2.5.1"), (oru.Header.Value.MessageControlId,
            oru.Header.Value.MessageType.MessageCode, oru.Header.Value.MessageType.TriggerEvent, oru.Header.Value.VersionId.VersionId));
        Assert.Equal(("LIS", "LAB"), (oru.Header.Value.SendingApplication.NamespaceId, oru.Header.Value.SendingFacility.NamespaceId));
        // One PID followed by its OBR and OBX lines forms a single patient observation request.
        var request = Assert.Single(oru.UnsolicitedObservation!.PatientObservationRequests);
        var pid = request.PatientIdentification!;
        Assert.Equal(("12345", "MR", "HOSP"), (pid.PatientIdentifierList.IdNumber, pid.PatientIdentifierList.IdentifierTypeCode,
            pid.PatientIdentifierList.AssigningAuthority.NamespaceId));
        Assert.Equal(("Doe", "John", "Q"), (pid.PatientName.FamilyName.Surname, pid.PatientName.GivenName,
            pid.PatientName.SecondAndFurtherGivenNamesOrInitialsThereof));
        Assert.Equal((1980, 2, 15), (pid.BirthDate!.Date.Year, pid.BirthDate.Date.Month, pid.BirthDate.Date.Day));

        var result = Assert.Single(request.PatientObservationResults);
        Assert.Equal(("ORD-77", "GLU", "Glucose"), (result.ObservationRequest.PlacerOrderNumber.Identifier,
            result.ObservationRequest.UniversalServiceIdentifier.Identifier, result.ObservationRequest.UniversalServiceIdentifier.Text));
        Assert.Equal(2, result.ObservationResults!.Count);
        var glucose = result.ObservationResults[0];
        // Each field is read by component position. The units field's first component becomes
        // Identifier, so the expected value is mmol/L and not its descriptive text.
        Assert.Equal(("NM", "5.6", "mmol/L", "3.9-6.1", "N", "F"), (glucose.ValueType, glucose.ObservationValue, glucose.Units.Identifier,
            glucose.ReferenceRange, glucose.InterpretationCodes.Identifier, glucose.ObservationResultStatus));
        var observed = glucose.DateTimeOfTheObservation;
        // Month, Day, Minutes and Seconds are nullable because a DTM may carry less precision.
        // This one is complete to the second.
        Assert.Equal((2024, 1, 31, 14, 15, 0), (observed.Date.Year, observed.Date.Month!.Value, observed.Date.Day!.Value,
            observed.Time.Hour, observed.Time.Minutes!.Value, observed.Time.Seconds!.Value));
        // The last OBX field is the analysis time, 20240131141000, so its minutes are 10.
        Assert.Equal(("ANALYZER-1", 10), (glucose.EquipmentInstanceIdentifier.Identifier, glucose.DateTimeOfTheAnalysis.Time.Minutes!.Value));
        // Escape sequences are kept as received.
        Assert.Equal(@"Sample A\F\B hemolysed", result.ObservationResults[1].ObservationValue);

        // Written-back segments must equal the input lines exactly once the trailing CR and
        // separators are trimmed.
        AssertWrittenBack(lines, oru.Segments);

        // A fraction of a second keeps its leading zero.
        foreach (var (type, text) in new (HL7Type, string)[] { (new HL7DtmType(1), "20240131141500.05+0100"), (new HL7TmType(1, HL7TypeOpt.Optional), "141500.05") })
        {
            // The fraction .05 must survive the round trip. Dropping its leading zero would print
            // .5 and fail the comparison.
            type.Parse(text);
            Assert.Equal(text, type.ToString());
        }

        // A second patient's order takes that patient's results.
        var two = Assert.IsType<HL7OruMessage>(Parse(Frame(lines[0], lines[1], lines[2], lines[3],
            "PID|2||678^^^HOSP^MR||Roe^Ann", "OBR|1|ORD-78||GLU^Glucose^LN", "OBX|1|NM|GLU^Glucose^LN||7.2|mmol/L||||||F")));
        // Each PID starts a new request, so the OBR and OBX after the second PID belong to that
        // patient. This gives one value per patient, in order.
        Assert.Equal(new[] { "5.6", "7.2" }, two.UnsolicitedObservation!.PatientObservationRequests
            .Select(r => Assert.Single(Assert.Single(r.PatientObservationResults).ObservationResults!).ObservationValue));
    }

    [Fact]
    public void Adt_a01_parses_into_a_registration_and_writes_back()
    {
        string[] lines =
        {
            @"MSH|^~\&|HIS|WARD|TLINK|CLINIC|20240201080000||ADT^A01^ADT_A01|ADT001|P|2.5",
            "EVN|A01|20240201075900",
            "PID|1||P-42^^^HOSP^MR||Smith^Anna^Maria||19750512|F|||Main St 5^^Springfield^^12345",
            "PV1|1|I|WARD1^101^A||||1234^Attending^Alice~5678^Consultant^Bob",
        };
        var adt = Assert.IsType<HL7AdtMessage>(Parse(Frame(lines)));

        var patient = adt.RegisterPatient!.PatientIdentification;
        // PID components are mapped by position, so administrative sex F and the address parts
        // come from their own fields.
        Assert.Equal(("P-42", "Smith", "Anna", "F"), (patient.PatientIdentifierList.IdNumber, patient.PatientName.FamilyName.Surname,
            patient.PatientName.GivenName, patient.AdministrativeSex!.Identifier));
        Assert.Equal(("Main St 5", "Springfield", "12345"), (patient.PatientAddress!.StreetAddress.StreetOrMailingAddress,
            patient.PatientAddress.City, patient.PatientAddress.ZipOrPostalCode));
        var visit = adt.RegisterPatient.PatientVisit;
        Assert.Equal(("I", "WARD1", "101", "A"), (visit.PatientClass.Identifier, visit.AssignedPatientLocation!.PointOfCare.NamespaceId,
            visit.AssignedPatientLocation.Room!.NamespaceId, visit.AssignedPatientLocation.Bed!.NamespaceId));
        // The attending doctor field repeats, and the model exposes the first repetition, 1234.
        Assert.Equal(("1234", "Attending"), (visit.AttendingDoctor!.PersonIdentifier, visit.AttendingDoctor.FamilyName.Surname));
        // The EVN segment's recorded time is 20240201075900, so the hour is 7 and the minutes 59.
        Assert.Equal((2024, 2, 1, 7, 59), (adt.Event.Value.RecordedDateTime.Date.Year, adt.Event.Value.RecordedDateTime.Date.Month!.Value,
            adt.Event.Value.RecordedDateTime.Date.Day!.Value, adt.Event.Value.RecordedDateTime.Time.Hour,
            adt.Event.Value.RecordedDateTime.Time.Minutes!.Value));

        // The repeated attending doctor field is written back whole.
        AssertWrittenBack(lines, new HL7Segment[] { adt.Header, adt.Event, adt.PatientIdentification, adt.PatientVisit });
    }

    [Fact]
    public void Unknown_message_code_is_rejected() =>
        Assert.Throws<ArgumentException>(() => Parse(Frame(@"MSH|^~\&|X|Y|||20240101||MFN^M01|1|P|2.5")));

    /// <summary>
    /// Each row holds a type, the text to parse, and the start of the error text that validation
    /// must record.
    /// </summary>
    public static TheoryData<HL7Type, string, string> Invalid => new()
    {
        { new HL7ErlType(1, HL7TypeOpt.Required), "MSH", "ERL.2 is required" },
        { new HL7ErlType(1, HL7TypeOpt.Required), "ABCDE^1", "ST-1 message is longer than allowed len" },
        { new HL7CweType(1), "GLU^Glucose", "CWE.3 As of v2.7 this component is required" },
        { new HL7CxType(1), "12345", "CX.4, CX.9 or CX.10 have to be populated." },
        { new HL7SiType(1, HL7TypeOpt.Optional), "12a", "error" },
        { new HL7DtmType(1), "20241301101500", "Type has no value" },
    };

    [Theory]
    [MemberData(nameof(Invalid))]
    public void Validators_report_the_broken_rule(HL7Type type, string text, string error)
    {
        // Parse does not throw on these inputs; the broken rule only shows through Validate and
        // the metadata's error list.
        type.Parse(text);

        Assert.False(type.Validate());
        // StartsWith lets the expected text be a prefix of a longer message.
        Assert.Contains(type.Metadata.ValidationErrors, e => e.StartsWith(error));
    }

    [Fact]
    public void Validators_accept_complete_values()
    {
        // This CWE has all three components, so it passes the v2.7 rule that the two-component row
        // breaks.
        var cwe = new HL7CweType(1);
        cwe.Parse("GLU^Glucose^LN");
        var dtm = new HL7DtmType(1);
        // Month 01 is valid, unlike the month 13 in the invalid DTM row.
        dtm.Parse("20240131141500");

        var address = new HL7XadType(11);
        address.Parse("Main St 5^^Springfield^^12345");

        Assert.True(cwe.Validate());
        Assert.True(dtm.Validate());
        Assert.True(address.Validate()); // one occurrence needs no address type
    }
}

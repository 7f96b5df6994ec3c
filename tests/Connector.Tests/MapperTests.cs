/*
 * Runs each protocol's command mapper against a RecordingHandler that plays the connector server,
 * then reads the recorded requests to check their paths and JSON bodies. A test builds the
 * mapper's commands from its protocol's capabilities and the handler's client, and runs them with
 * protocol models. Canned answers have to be registered per "METHOD path" before the commands run,
 * because any other request gets an empty 200. Several tests depend on call order, such as device
 * info being posted before results, or a lock action being queued before it is run.
 */
using ELRETRA.DeviceConnector.Core.Client;
using ELRETRA.DeviceConnector.Core.Commands;
using ELRETRA.DeviceConnector.Core.Utils;
using ELRETRA.DeviceConnector.Core.Utils.TestComparer;
using ELRETRA.DeviceCore.Transport.Protocol;
using NodaTime;
using Solrilor.Soldatia.Protocol.ASTM.Commands.Models;
using Solrilor.Soldatia.Protocol.ASTM.Commands.Models.Observations;
using Solrilor.Soldatia.Protocol.BiosenCLine.Commands.Models;
using Solrilor.Soldatia.Protocol.BiosenCLine.Commands.Models.Constants;
using Solrilor.Soldatia.Protocol.BiosenCLine.FrameStructure.Constants;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Adt;
using Solrilor.Soldatia.Protocol.LIS2_A2.Commands.Models;
using Solrilor.Soldatia.Protocol.MicroINR.Commands.Models;
using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData;
using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData.Commands;
using Newtonsoft.Json.Linq;
using Xunit;
using DiaspectResult = Solrilor.Soldatia.Protocol.Diaspect.Commands.Models.TestResult;
using DeviceInfo = Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Commands.Models.DeviceInfo;

namespace ELRETRA.DeviceConnector.Core.Tests;

/// <summary>
/// Each mapper turns a protocol's command into its client call, and server answers back into the
/// protocol's model.
/// </summary>
public class MapperTests
{
    /// <summary>
    /// The 5 here matches the number passed to every device-scoped mapper below. If they differed,
    /// Single would find no request on this path.
    /// </summary>
    private const string Api = "/api/connector/devices/5";
    /// <summary>
    /// Berlin is one hour ahead of UTC in January, so this instant is written as
    /// 2024-01-03T10:00:00+01:00, the text the Diaspect test expects. InZoneStrictly throws for a
    /// skipped or ambiguous local time, and 10:00 on this day is neither.
    /// </summary>
    private static readonly ZonedDateTime TestTime = new LocalDateTime(2024, 1, 3, 10, 0).InZoneStrictly(DateTimeZoneProviders.Tzdb["Europe/Berlin"]);
    private static readonly TimezoneSource Zones = new();

    /// <summary>
    /// Each test exercises the commands that the protocol's own definition declares, not a set
    /// chosen by the test.
    /// </summary>
    private static ProtocolCapabilities All(ProtocolType type) => new ProtocolDefinition(type).Capabilities;

    [Fact]
    public async Task Diaspect_result_is_saved_with_its_time()
    {
        // Only the results endpoint is answered, which gives the mapper a testId and status to
        // read back.
        var server = new RecordingHandler().Answer($"POST {Api}/results", """{"testId":1,"status":"ValueSaved"}""");
        var commands = DiaspectCommandsMapper.GetDiaspectCommands(All(ProtocolType.DIASPECT_TM), 5, server.Client, Zones);

        // Of the three value strings, the second is the one expected under hemoglobinGDL.
        await commands.SaveResult.Run(new DiaspectResult("8.1", "13.1", "131", TestTime));

        var body = server.Single("POST", $"{Api}/results").Body!;
        Assert.Equal("13.1", (string?)body["diaspectValue"]!["hemoglobinGDL"]);
        // RecordingHandler parses bodies with DateParseHandling.None, so the date is compared as
        // the exact text the client wrote, offset included.
        Assert.Equal("2024-01-03T10:00:00+01:00", (string?)body["completeTestDate"]);
    }

    [Fact]
    public async Task Diaspect_enhanced_device_info_names_the_connector_and_a_bare_configuration_gets_defaults()
    {
        // The configuration object has no members, so the test only requires LoadConfig to return
        // a non-null result.
        var server = new RecordingHandler().Answer($"GET {Api}/configuration", """{"configuration":{}}""");
        var commands = DiaspectEnhancedCommandsMapper.GetDiaspectEnhancedCommands(All(ProtocolType.DIASPECT_TM_2_0), 5, server.Client, "conn", Zones);

        // No answer is registered for the info post, so it gets an empty 200 and only the sent
        // body is checked.
        await commands.SaveDeviceInfo.Run(new DeviceInfo("SN-2"));
        var config = await commands.LoadConfig.Run();

        var body = server.Single("POST", $"{Api}/info").Body!;
        Assert.Equal(("SN-2", "conn"), ((string?)body["serialNumber"], (string?)body["connectorName"]));
        Assert.NotNull(config);
    }

    [Fact]
    public async Task MicroInr_skips_the_tests_the_server_already_holds_and_clamps_high_values()
    {
        // The server already holds a test at TestTime. A result at that time must therefore not be
        // posted again.
        var server = new RecordingHandler()
            .Answer($"GET {Api}/tests", """[{"testTime":"2024-01-03T10:00:00+01:00","results":[]}]""")
            .Answer($"POST {Api}/results", """{"testId":1,"status":"ValueSaved"}""");
        var commands = MicroInrLinkCommandsMapper.GetMicroInrCommands(All(ProtocolType.MICRO_INR_BLE), 5, server.Client, new TestComparerCollection(), "conn", Zones, adjustForUS: false);

        await commands.SaveDeviceInfo.Run(new MicroInrDeviceInfo("SN-1"));
        // This result matches the server's test time, so it is skipped. Single on the results path
        // would fail if it were sent.
        await commands.SavePatientResult.Run(new MicroInrPatientResult(2.5f, 2.4f, TestTime, "P1", ""));
        var later = new MicroInrPatientResult(9.3f, 9.1f, TestTime.PlusHours(1), "P1", "");
        // The later result runs twice, but Single demands exactly one results request, so the
        // repeat must not be posted.
        await commands.SavePatientResult.Run(later);
        await commands.SavePatientResult.Run(later);

        Assert.Equal("SN-1", (string?)server.Single("POST", $"{Api}/info").Body!["serialNumber"]);
        var result = server.Single("POST", $"{Api}/results").Body!["microInrValue"]!;
        // An INR of 9.3 is sent clamped, as >8 with instrument flag >.
        Assert.Equal((">8", ">"), ((string?)result["inr"], (string?)result["instrumentFlag"]));
    }

    [Fact]
    public async Task Biosen_result_carries_values_flags_specimen_and_patient_id()
    {
        var server = new RecordingHandler()
            .Answer($"GET {Api}/tests", "[]")
            .Answer($"POST {Api}/results", """{"testId":1,"status":"ValueSaved"}""");
        var commands = BiosenCLineCommandsMapper.GetBiosenCLineCommands(All(ProtocolType.BIOSEN), 5, server.Client, new TestComparerCollection(), "conn", Zones, NodaTime.SystemClock.Instance);

        // Here SaveDeviceInfo reports success as a bool.
        Assert.True(await commands.SaveDeviceInfo.Run(new BiosenCLineDeviceInfo("C", "42")));
        // The first channel lands under glucose and the second under lactate. ResultFlag Normal is
        // expected as N and Over as >, and TestType.Stat as statMode true.
        await commands.SaveResult.Run(new BiosenCLineResult(TestTime, "7", "A1234", TestType.Stat,
            new BiosenCLineChannelResult("100", "5.5", "mmol/l", ResultFlag.Normal), new BiosenCLineChannelResult("200", "1.2", "mmol/l", ResultFlag.Over)));

        // The two device-info parts are joined with a hyphen: C and 42 give C-42.
        Assert.Equal("C-42", (string?)server.Single("POST", $"{Api}/info").Body!["serialNumber"]);
        var body = server.Single("POST", $"{Api}/results").Body!;
        Assert.Equal(("5.5", "N", "1.2", ">"), ((string?)body["biosenCLineValue"]!["glucoseValue"], (string?)body["biosenCLineValue"]!["glucoseInstrumentFlag"],
            (string?)body["biosenCLineValue"]!["lactateValue"], (string?)body["biosenCLineValue"]!["lactateInstrumentFlag"]));
        // The specimen type is expected as WholeBlood, and A1234 comes back as patientPid.
        Assert.Equal(("WholeBlood", "A1234", true), ((string?)body["specimenType"], (string?)body["patientPid"], (bool)body["statMode"]!));
    }

    [Fact]
    public async Task Astm_QC_run_is_saved_as_a_QC_result_after_the_device_info()
    {
        // Only qc-results is answered, so the info post gets an empty 200.
        var server = new RecordingHandler().Answer($"POST {Api}/qc-results", """{"status":"QcValueSaved"}""");
        var commands = AstmCommandsMapper.GetAstmCommands(All(ProtocolType.ASTM), 5, server.Client, "conn", Zones);
        // ActionCode Q makes this order a QC run. Its result therefore goes to qc-results, and the
        // specimen's SampleID becomes lotNumber.
        var run = new AstmOrderResults(new AstmOrder { ActionCode = "Q", InstrumentSpecimenID = new AstmInstrumentSpecimenID { SampleID = "LOT-9" } },
            new List<AstmResult> { new() { AnalysisParameterID = new AstmAnalysisParameterID { ParameterName = "WBC" }, DataValue = "6.1", Units = "10*3/uL", DateAndTimeAnalysisCompleted = TestTime } });

        await commands.SaveObservations.Run(new AstmObservations(new AstmHeader { SenderNameOrID = new AstmSenderName { UserInstrumentNumber = "H-1" } },
            new List<AstmPatientOrders> { new(new AstmPatient(), new List<AstmOrderResults> { run }) }, new AstmTermination("N")));

        // Exactly two requests are expected, in this order: device info first, then the QC result.
        Assert.Equal(new[] { $"{Api}/info", $"{Api}/qc-results" }, server.Requests.Select(r => r.Path));
        var body = server.Requests[1].Body!;
        // The unit 10*3/uL is rewritten as x10^3/uL, and the WBC parameter lands under
        // poctH100iValue.wbc.
        Assert.Equal(("LOT-9", "6.1", "x10^3/uL"), ((string?)body["lotNumber"], (string?)body["poctH100iValue"]!["wbc"]!["value"], (string?)body["poctH100iValue"]!["wbc"]!["unit"]));
    }

    [Fact]
    public async Task Lis2A2_result_names_its_unit_and_only_active_operators_reach_the_device()
    {
        // Two operators are returned and one is marked deleted. Only the other should reach the
        // device.
        var server = new RecordingHandler()
            .Answer($"POST {Api}/results", """{"testId":1,"status":"ValueSaved"}""")
            .Answer($"GET {Api}/operators", """{"operators":[{"id":"7","name":"Ann","lastName":"Lee","expireDate":"2025-01-01"},{"id":"8","name":"Bo","deleted":true}],"needUpdate":true}""");
        var commands = Lis2A2CommandsMapper.GetLis2A2Commands(All(ProtocolType.LIS2_A2), 5, server.Client, "conn", Zones);

        await commands.SaveResults.Run(new ObservationCollection(
            new List<Observation> { new(TestTime, "L1", "P1", "LAB", "OP", "13.5", "g/dL", "N", "S") }, new List<QCObservation>()));
        // LoadOperatorList is nullable on the commands. The ! relies on this protocol's
        // capabilities providing it.
        var operators = await commands.LoadOperatorList!.Run();

        var body = server.Single("POST", $"{Api}/results").Body!;
        Assert.Equal(("g/dL", "13.5", true), ((string?)body["hemoControlValue"]!["unit"], (string?)body["hemoControlValue"]!["hemoglobin"], (bool)body["statMode"]!));
        var op = Assert.Single(operators.Operators!);
        // The expireDate text becomes a LocalDate, and needUpdate passes through.
        Assert.Equal(("7", new LocalDate(2025, 1, 1), true), (op.Id, op.ExpirationDate, operators.NeedUpdate));
    }

    [Fact]
    public async Task HL7_registered_patient_is_sent_with_its_reason_and_a_birth_date_only_when_it_has_a_date()
    {
        var server = new RecordingHandler();
        // The HL7 mapper takes the invoker id 3 first and no zone source. Its requests go to an
        // hl7 path with reason and invokerId in the query instead of the device path.
        var commands = HL7CommandsMapper.GetHL7Commands(3, All(ProtocolType.HL7), server.Client);

        // Registrations differ only in pid and birth date; the third argument is left null.
        RegisterPatient Patient(string pid, DTM birthDate) => new(new EventType(new DTM()),
            new PatientIdentification(new ExtendedCompositeIdWithCheckDigit(pid, ""), new ExtendedPersonName(new FamilyName("Doe")) { GivenName = "John" }) { BirthDate = birthDate }, null!);
        await commands.SaveRegisteredPatient.Run(Patient("P1", new DTM(1980, 2, 3)));
        // An empty DTM stands for a missing birth date.
        await commands.SaveRegisteredPatient.Run(Patient("P2", new DTM()));

        Assert.Equal(2, server.Requests.Count(r => r.Path == "/api/connector/hl7/patients?reason=Register&invokerId=3"));
        // Each body is a one-element array, and Assert.Single unwraps its entry.
        var first = Assert.Single(server.Requests[0].Body!);
        Assert.Equal(("P1", "Doe", "John", "1980-02-03"), ((string?)first["pid"], (string?)first["surname"], (string?)first["name"], (string?)first["birthDate"]));
        // The missing date must be sent as an explicit JSON null. If the key were absent, the
        // indexer would return null and reading Type would throw.
        Assert.Equal(JTokenType.Null, Assert.Single(server.Requests[1].Body!)["birthDate"]!.Type);
    }

    [Fact]
    public async Task Poct_events_and_electronic_QC_become_alerts_and_a_queued_lock_action_asks_the_server()
    {
        // Only the lock endpoint is answered, for the queued action run at the end.
        var server = new RecordingHandler().Answer($"POST {Api}/lock", """{"status":"Success"}""");
        var commands = Poct1A2CommandsMapper.GetPoct1A2Commands(All(ProtocolType.POCT1_A2), 5, server.Client, "conn", Zones);

        // Both events go out in one alerts request; the second has no time.
        await commands.SaveEvents.Run(new List<PoctEvent> { new() { Description = "Analyzer locked", DateTime = TestTime }, new() { Description = "Paper out" } });
        await commands.SaveNonPatientObservation.Run(new List<PoctNonPatientObservation>
        {
            new() { Observations = new() { new() { ObservationId = "ELECTRONIC_QC", QualitativeValue = "Fail" } }, ObservationDateTime = TestTime },
        });
        // An entry with no observations, or of no supported model, is skipped and the rest of its batch is saved.
        var hba1c = new List<PoctObservation> { new() { ObservationIdDN = "HBA1C", Value = "48", Unit = "mmol/mol" } };
        // The entry with an empty observation list is skipped, and the HbA1c entry is still saved.
        await commands.SavePatientObservation.Run(new List<PoctPatientObservation> { new() { Observations = hba1c }, new() { Observations = new() } });
        await commands.SaveNonPatientObservation.Run(new List<PoctNonPatientObservation>
        {
            new() { Observations = hba1c }, new() { Observations = new() { new() { ObservationId = "UNKNOWN" } } },
        });
        // The same HbA1c list saved as a patient result lands under quoTestValue, and saved as QC
        // it lands under quotest.
        Assert.Equal("48", (string?)server.Single("POST", $"{Api}/results").Body!["quoTestValue"]!["hemoglobinA1c"]);
        Assert.Equal("48", (string?)server.Single("POST", $"{Api}/qc-results").Body!["quotest"]!["hemoglobinA1c"]);
        // The queue keys an action by device id and the full type name of the command definition.
        // Running it for device 5 must yield a PoctLock and send the lock post.
        var queue = new ActionQueue();
        Assert.True(queue.TryQueueAction(5, typeof(PoctCommandDefinitions.LoadLock).FullName!));
        var action = await queue.RunAction(5, DeviceType.MiraVo);

        var alerts = server.Requests.Where(r => r.Path == $"{Api}/alerts").Select(r => r.Body!).ToList();
        // The locked description maps to DeviceAnalyzerLocked. The unrecognised one becomes
        // DeviceInstrumentStatus and keeps its text as rawMessage.
        Assert.Equal(new[] { "DeviceAnalyzerLocked", "DeviceInstrumentStatus" }, alerts[0].Select(a => (string?)a["message"]));
        Assert.Equal("Paper out", (string?)alerts[0][1]!["rawMessage"]);
        // The failed electronic QC observation becomes a second alerts request with one entry.
        Assert.Equal("DeviceElectronicQCFailed", (string?)alerts[1].Single()["message"]);
        Assert.IsType<PoctLock>(action);
        server.Single("POST", $"{Api}/lock");
    }
}

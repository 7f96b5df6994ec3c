/*
 * Runs LIS2-A2 sessions in which the device sends observations and the host then sends its
 * configuration and lists. Transmit and Receive play the device side of the ENQ, frame, ACK and
 * EOT link in each direction. Converse strings them into one full exchange and returns a summary
 * of each list the host sent. Create makes the first device-start info and the first observation
 * batch complete TaskCompletionSources, and each update loader returns one fixed entry. The
 * configuration dictionary passed in decides which lists carry data.
 */
using NodaTime;
using Solrilor.Soldatia.Protocol.LIS2_A2;
using Solrilor.Soldatia.Protocol.LIS2_A2.Commands;
using Solrilor.Soldatia.Protocol.LIS2_A2.Commands.Models;
using Solrilor.Soldatia.Tests.Support;
using Xunit;
using static Solrilor.Soldatia.Tests.Support.Session;

namespace Solrilor.Soldatia.Protocol.Tests;

public class Lis2A2Tests
{
    private static readonly DateTimeZone Berlin = DateTimeZoneProviders.Tzdb["Europe/Berlin"];
    private static readonly LocalDate Expiry = new(2025, 1, 31);
    /// <summary>
    /// Only the first save is kept; a later device's save leaves it unchanged.
    /// </summary>
    private readonly TaskCompletionSource<ObservationCollection> _saved = new();
    private readonly TaskCompletionSource<DeviceStartInfo> _device = new();

    /// <summary>
    /// The clock is the real system time in Berlin, so the SetTime record is checked only by its
    /// prefix.
    /// </summary>
    private Lis2A2 Create(Dictionary<string, string> config) => new(new Lis2A2Commands(1,
            (_, d) => { _device.TrySetResult(d); return Task.CompletedTask; },
            (_, o) => { _saved.TrySetResult(o); return Task.CompletedTask; },
            (_, _) => Task.CompletedTask,
            _ => Task.FromResult(new DeviceConfiguration(config)),
            () => SystemClock.Instance.GetCurrentInstant().InZone(Berlin),
            _ => Task.FromResult(new UpdateComments(new List<string> { "Hemolysed" }, true)),
            _ => Task.FromResult(new UpdateOperators(new List<Operator> { new("7", "Ann", "Lee", Expiry) }, true)),
            _ => Task.FromResult(new UpdatePatients(new List<Patient> { new("PID77", "Bob", "Ray") }, true)),
            _ => Task.FromResult(new UpdateQCReagents(new List<QCReagent> { new("LOT9", Expiry, "2", "11", "13", "g/dL") }, true)),
            _ => Task.FromResult(new UpdateReagents(new List<Reagent> { new("CUV1", Expiry) }, true))),
        new TestLogger(), new Lis2A2Options(eventRequest: true));

    /// <summary>
    /// Serial SN777 and identifier DEV01 sit in components of the sender field. The tests append a
    /// two-letter suffix to the last field.
    /// </summary>
    private const string Header = @"H|\^&|||HC^^M1^SN777^DEV01^HemoControl||||||";

    /// <summary>The device sends one message: ENQ, numbered frames (each ACKed), EOT.</summary>
    private static async Task Transmit(Session s, params string[] records)
    {
        s.Send(ENQ);
        await s.Expect(ACK);
        for (var i = 0; i < records.Length; i++)
        {
            // (i + 1) % 8 is an int, so + puts its digit in front of the record text, and
            // numbering wraps after 7.
            s.Send(Frame((i + 1) % 8 + records[i]));
            await s.Expect(ACK);
        }

        s.Send(EOT);
    }

    /// <summary>After the host's ENQ the device ACKs each frame until EOT; returns the record texts.</summary>
    private static async Task<List<string>> Receive(Session s)
    {
        await s.Expect(ENQ);
        var records = new List<string>();
        while (true)
        {
            s.Send(ACK);
            var frame = await s.TakeFrame();
            // A frame holding only EOT ends the host's message.
            if (frame is [EOT]) return records;
            // Drops two leading and five trailing characters of the frame text, leaving the
            // record.
            records.Add(Text(frame)[2..^5]);
        }
    }

    /// <summary>Observations, events, then the host's set-time, configuration, lists and end directive; returns the list kinds sent.</summary>
    private async Task<List<string>> Converse(Session s, params string[] observations)
    {
        await Transmit(s, observations);
        // The host answers the observations with a header whose last field is QDE. The device then
        // replies with its own header and a terminator.
        Assert.Equal(@"H|\^&|||||||||QDE", (await Receive(s))[0]);
        await Transmit(s, Header + "DE", "L|1|N");
        // SetTime is the second record, after the header.
        Assert.StartsWith("M|D|1|SetTime|", (await Receive(s))[1]);

        var sent = new List<string>();
        // Six list messages follow. An empty one, with EOT right after ENQ, is recorded as "-".
        // Otherwise the header and terminator are dropped and the records are joined by commas.
        for (var i = 0; i < 6; i++)
        {
            var records = await Receive(s);
            sent.Add(records.Count == 0 ? "-" : string.Join(",", records.Skip(1).SkipLast(1)));
        }

        Assert.StartsWith("M|D|1|End|", (await Receive(s))[1]);
        return sent;
    }

    private static readonly string[] Observations =
    {
        Header + "PO", "P|1||PID77|LAB42", "O|1||||R||||||N",
        "R|1|^^^HGB^3|14.2|g/dL||N||F||OP1||20240315103000", "R|2|^^^HCT^3|42|%||N||F||OP1||20240315103000", "C|1|I|Hemolysed",
        "O|1|LOT9^2|||R||||||Q", "R|1|^^^HGB^4|12.0|g/dL||N||F||OP1||20240315104000", "L|1|N",
    };

    [Fact]
    public async Task Observations_are_saved_then_configuration_and_lists_are_sent_in_order()
    {
        using var s = new Session(Create(new() { ["Cmt_Enabled"] = "1", ["Opr_Enabled"] = "0", ["Pid_Enabled"] = "1", ["Qc_Enabled"] = "1", ["Cuv_Enabled"] = "1" }));

        var sent = await Converse(s, Observations);

        Assert.Equal(("SN777", "DEV01"), ((await _device.Task).SerialNumber, _device.Task.Result.UniqueDeviceIdentifier));
        var saved = await _saved.Task;
        var patient = Assert.Single(saved.Observations);
        // The comment record C becomes the patient's Comment, and OP1 from the results becomes the
        // operator.
        Assert.Equal(("PID77", "LAB42", "14.2", "42", "Hemolysed", "OP1"), (patient.PatientId, patient.LaboratoryId, patient.HemoglobinValue, patient.HematocritValue, patient.Comment, patient.OperatorId));
        Assert.Equal(new LocalDateTime(2024, 3, 15, 10, 30).InZoneStrictly(Berlin), patient.CompleteTestDate);
        var qc = Assert.Single(saved.QCObservations);
        Assert.Equal(("LOT9", "2", "12.0"), (qc.LotNumber, qc.QCLevelValue, qc.HemoglobinValue));

        // Patient names go out as first initial and surname, so Bob Ray becomes B.Ray. The QC
        // entry's 11 and 13 are written as the range 11^13.
        Assert.Equal(new[]
        {
            "M|U|1|DC|S,M|F|1|Cmt_Enabled|1,M|F|2|Opr_Enabled|0,M|F|3|Pid_Enabled|1,M|F|4|Qc_Enabled|1,M|F|5|Cuv_Enabled|1",
            "M|U|1|CL|S,M|C|1|||Hemolysed",
            "-", // operators switched off: an empty list
            "M|U|1|PL|S,P|1||PID77||B.Ray",
            "M|U|1|QL|S,M|Q|1||LOT9|20250131|2||11^13|g/dL",
            "M|U|1|RL|S,M|R|1||CUV1|20250131",
        }, sent);

        // The configuration belongs to that device: a second one without configuration sends no lists.
        using var other = new Session(Create(new()));
        // The second device sends just a header and a terminator.
        Assert.Equal(Enumerable.Repeat("-", 6), await Converse(other, Observations[0], "L|1|N"));
    }

    [Fact]
    public async Task Frames_with_a_bad_checksum_or_an_unknown_record_are_not_saved()
    {
        using var s = new Session(Create(new()));
        // Flips the low bit of the fourth character from the end of frame 4, the first result
        // record, so the frame no longer matches its checksum.
        var corrupt = Frame("4" + Observations[3]);
        corrupt[^4] ^= 1;

        s.Send(ENQ);
        await s.Expect(ACK);
        foreach (var frame in new[] { Frame("1" + Observations[0]), Frame("2" + Observations[1]), Frame("3" + Observations[2]), corrupt })
        {
            s.Send(frame);
            // The corrupt frame is still acknowledged.
            await s.Expect(ACK);
        }

        s.Send(Frame("5X|1"));
        await s.ExpectSilence(); // not answered
        // The unknown record is logged as an error instead of being answered.
        Assert.Contains(s.Logger.Errors, e => e.Contains("Record type X is not valid"));
        s.Send(Frame("6L|1|N"));
        await s.Expect(ACK);
        s.Send(EOT);
        // After the device's EOT, the host takes the line with ENQ.
        await s.Expect(ENQ);
        // Nothing from the damaged message reaches the saved Observations, which come out empty.
        Assert.Empty((await _saved.Task.WaitAsync(TimeSpan.FromSeconds(5))).Observations);
    }
}

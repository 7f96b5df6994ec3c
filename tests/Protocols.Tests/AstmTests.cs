/*
 * Feeds ASTM E1394 records to the Astm protocol in E1381 frames over a test Session and checks
 * what reaches the save callback. Transmit plays the device's sending side, with each frame
 * acknowledged before the next. The save callback adds to _saved and releases _savedSignal, so
 * tests wait on the semaphore instead of a fixed delay. Result times are read in the zone that the
 * commands return for that device.
 */
using NodaTime;
using Solrilor.Soldatia.Protocol.ASTM;
using Solrilor.Soldatia.Protocol.ASTM.Commands;
using Solrilor.Soldatia.Protocol.ASTM.Commands.Models.Observations;
using Solrilor.Soldatia.Tests.Support;
using Xunit;
using static Solrilor.Soldatia.Tests.Support.Session;

namespace Solrilor.Soldatia.Protocol.Tests;

public class AstmTests
{
    /// <summary>
    /// A named zone other than UTC, so conversion of local result times can be told apart from UTC.
    /// </summary>
    private static readonly DateTimeZone Berlin = DateTimeZoneProviders.Tzdb["Europe/Berlin"];
    private readonly List<AstmObservations> _saved = new();
    private readonly SemaphoreSlim _savedSignal = new(0);

    /// <summary>
    /// Each call builds a protocol whose commands return the given zone; all instances write to the
    /// same _saved list.
    /// </summary>
    private Astm Create(DateTimeZone zone) => new(new AstmCommands(1, (_, o) =>
    {
        _saved.Add(o);
        _savedSignal.Release();
        return Task.CompletedTask;
    }, () => zone));

    /// <summary>E1381 frames: frame number, record text, CR; ENQ first, each frame ACKed.</summary>
    private static async Task Transmit(Session s, params string[] records)
    {
        s.Send(ENQ);
        await s.Expect(ACK);
        for (var i = 0; i < records.Length; i++)
        {
            // Frame numbers run 1 to 7 and then wrap: the eighth record goes out as 0 (8 % 8).
            s.Send(Frame($"{(i + 1) % 8}{records[i]}\r"));
            await s.Expect(ACK);
        }
    }

    /// <summary>
    /// A header, two patient blocks each holding one order and one result, and the terminator. The
    /// orders carry action codes N and Q.
    /// </summary>
    private static readonly string[] Message =
    {
        @"H|\^&|||PocH-100i^00-12^^^^A1234^BA||||||||E1394-97",
        "P|1", "O|1||^^SAMPLE01^B|^^^^WBC|||||||N", "R|1|^^^^WBC^1|7.5|10*3/uL||||||||20240315103000",
        "P|2", "O|1||^^QC01^B|^^^^WBC|||||||Q", "R|1|^^^^WBC^1|8.1|10*3/uL",
        "L|1|N",
    };

    [Fact]
    public async Task Session_saves_patient_and_QC_observations_in_the_device_zone()
    {
        var astm = Create(Berlin);
        _ = Create(DateTimeZone.Utc); // another device's zone must not apply to this one
        using var s = new Session(astm);

        await Transmit(s, Message);
        s.Send(EOT);
        // The save is awaited for up to five seconds after EOT.
        Assert.True(await _savedSignal.WaitAsync(5000));
        await s.ExpectSilence(); // EOT gets no reply

        var saved = Assert.Single(_saved);
        Assert.Equal("A1234", saved.Header.SenderNameOrID!.UserInstrumentNumber);
        Assert.Equal(new[] { "N", "Q" }, saved.Patients.Select(p => p.OrderResults.Single().Order.ActionCode));
        var patientResult = saved.Patients[0].OrderResults[0].Results.Single();
        Assert.Equal(("WBC", "7.5"), (patientResult.AnalysisParameterID!.ParameterName, patientResult.DataValue));
        // The record's completion time is read as local time in Berlin.
        Assert.Equal(new LocalDateTime(2024, 3, 15, 10, 30).InZoneStrictly(Berlin), patientResult.DateAndTimeAnalysisCompleted);
        Assert.Equal("8.1", saved.Patients[1].OrderResults[0].Results.Single().DataValue);
    }

    [Fact]
    public async Task Unknown_record_is_NAKed_and_drops_the_records_received_so_far()
    {
        using var s = new Session(Create(Berlin));
        // A frame sent while no transfer is open is refused.
        s.Send(Frame("1" + Message[0] + "\r")); // no ENQ first
        await s.Expect(NAK);

        await Transmit(s, Message[0]);
        // The unknown record type X is refused, and the header received before it is dropped.
        s.Send(Frame("2X|1\r"));
        await s.Expect(NAK);
        s.Send(Frame("2P|1\r")); // the retry finds the link idle
        await s.Expect(NAK);

        await Transmit(s, Message[1..]); // without the dropped header nothing is saved
        s.Send(EOT);
        await Transmit(s, Message);
        s.Send(EOT);
        Assert.True(await _savedSignal.WaitAsync(5000));
        // Only the complete message was saved, with its two patients; the transfer without a
        // header produced no save.
        Assert.Equal(2, Assert.Single(_saved).Patients.Count);
    }
}

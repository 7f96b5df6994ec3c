/*
 * Runs the BLE micro INR protocol in a Session and plays the meter by sending the three
 * notifications of one reading. The patient, QC and error callbacks all complete one shared
 * TaskCompletionSource, so Read returns whichever of them fires first. Device info callbacks are
 * collected in a list instead.
 */
using System.Text;
using NodaTime;
using Solrilor.Soldatia.Protocol.MicroINR.Ble;
using Solrilor.Soldatia.Protocol.MicroINR.Commands;
using Solrilor.Soldatia.Protocol.MicroINR.Commands.Models;
using Solrilor.Soldatia.Tests.Support;
using Xunit;

namespace Solrilor.Soldatia.Protocol.Tests;

public class MicroInrTests
{
    private static readonly DateTimeZone Berlin = DateTimeZoneProviders.Tzdb["Europe/Berlin"];
    private static readonly TimeSpan Wait = TimeSpan.FromSeconds(5);
    private readonly List<MicroInrDeviceInfo> _devices = new();
    /// <summary>
    /// Replaced before each read, because a TaskCompletionSource completes only once.
    /// </summary>
    private TaskCompletionSource<object> _saved = new();

    /// <summary>
    /// With zoneLoader false, null goes in place of the Berlin loader.
    /// </summary>
    private Session Start(bool zoneLoader = true) => new(new BleMicroInr(new MicroInrCommands(1,
        (_, r) => Saved(r), (_, d) => { _devices.Add(d); return Task.CompletedTask; }, (_, r) => Saved(r), zoneLoader ? () => Berlin : null!, (_, e) => Saved(e))));

    private Task Saved(object result)
    {
        _saved.TrySetResult(result);
        return Task.CompletedTask;
    }

    /// <summary>One reading as the meter notifies it: 12, 15 and 16 bytes from its three characteristics.</summary>
    private async Task<object> Read(Session s, short code, byte testKind, string pid)
    {
        _saved = new();
        // The code is sent low byte first: 25 gives 25, 0 and -350 gives 0xA2, 0xFE. The
        // assertions tie 25 to INR 2.5, 31 to 3.1 and -350 to "Error 35", and the bytes 15, 3, 24,
        // 10, 30 to 15 March 2024, 10:30.
        s.Send(1, 2, 3, 4, (byte)code, (byte)(code >> 8), 15, 3, 24, 10, 30, 0);
        s.Send(new byte[] { 1, 2, 3, 4, testKind }.Concat(Encoding.ASCII.GetBytes("MID0012345")).ToArray());
        // Padded with '-' to 16 bytes; the results come back with the dashes removed, so
        // "PID-12345" becomes "PID12345".
        s.Send(Encoding.ASCII.GetBytes(pid.PadRight(16, '-')));
        return await _saved.Task.WaitAsync(Wait);
    }

    [Fact]
    public async Task Readings_become_patient_and_QC_INR_results()
    {
        using var s = Start();
        var time = new LocalDateTime(2024, 3, 15, 10, 30).InZoneStrictly(Berlin);

        var patient = Assert.IsType<MicroInrPatientResult>(await Read(s, 25, 0x00, "PID-12345"));
        Assert.Equal((2.5f, time, "PID12345"), (patient.INRValue, patient.TestDate, patient.PatientID));

        var qc = Assert.IsType<MicroInrQCResult>(await Read(s, 31, 0x01, "LOT-A1"));
        Assert.Equal((3.1f, time, "LOTA1"), (qc.INRValue, qc.TestDate, qc.Lot));

        // Two readings on one session still produce a single device entry.
        Assert.Equal("MID0012345", Assert.Single(_devices).SerialNumber); // once per connection

        // Without a zone loader the meter's time is read as UTC.
        using var noZone = Start(zoneLoader: false);
        // The same wall-clock time, now placed in UTC.
        Assert.Equal(time.LocalDateTime.InUtc(), Assert.IsType<MicroInrPatientResult>(await Read(noZone, 25, 0x00, "PID-12345")).TestDate);
    }

    [Fact]
    public async Task An_error_reading_is_reported_as_an_error_not_a_result()
    {
        using var s = Start();
        var error = Assert.IsType<MicroInrError>(await Read(s, -350, 0x00, "PID-12345"));
        Assert.Equal("Error 35", error.Code);
    }
}

/*
 * Builds the MicroINR command set for one device, wiring patient results, QC results, device info
 * and the current zone to the connector client and timezone source. A shared
 * TestComparerCollection holds, for each device id, the test instants already known to the server.
 * The device-info handler seeds it once from the server's stored tests. Both result handlers skip
 * any result whose instant is already present, and add the instant after the server accepts the
 * save. GetFlagAndInrValue turns raw INR readings into a flag and a display string before sending.
 */
using System.Globalization;
using ELRETRA.DeviceConnector.Core.Client;
using ELRETRA.DeviceConnector.Core.Utils.TestComparer;
using ELRETRA.DeviceCore.Transport.Protocol;
using Solrilor.Soldatia.Protocol.MicroINR.Commands;
using Solrilor.Soldatia.Protocol.MicroINR.Commands.Models;

namespace ELRETRA.DeviceConnector.Core.Commands;

public static class MicroInrLinkCommandsMapper
{
    public static MicroInrCommands GetMicroInrCommands(
        ProtocolCapabilities protocolCapabilities,
        int deviceIdOuter,
        ConnectorClient client,
        TestComparerCollection testComparerCollection,
        string connectorName,
        TimezoneSource timezoneSource,
        bool adjustForUS)
    {
        return new MicroInrCommands(
            deviceIdOuter,

            protocolCapabilities.GetFilteredCapability<MicroInrCommandDefinitions.SavePatientResultCommand>(
                async (deviceId, result) =>
                {
                    var instant = result.TestDate.ToInstant();
                    var completeTestDate = result.TestDate.ToOffsetDateTime();
                    // Tests are compared only by their instant, so two results with the same test
                    // time count as the same test.
                    var comparableTest = new ComparableTest(instant);
                    if (!testComparerCollection.TestWasSentByDevice(deviceId, comparableTest))
                    {
                        // INRc is formatted with one decimal place and is not limited to a range,
                        // unlike INR.
                        var (flag, inrValue) = GetFlagAndInrValue(result.INRValue, adjustForUS);
                        var testValue = new TestValue
                        {
                            PatientPid = result.PatientID,
                            CompleteTestDate = completeTestDate,
                            MicroInrValue = new MicroInrValue
                            {
                                Inr = inrValue,
                                InRc = result.INRcValue.ToString("0.0", CultureInfo.InvariantCulture),
                                InstrumentFlag = flag,
                            },
                        };

                        var resultResponse = await client.SaveResultAsync(deviceId, testValue);

                        // Only ValueSaved records the test. Any other status leaves it unrecorded,
                        // so the same result is submitted again if the device resends it.
                        if (resultResponse.Status == SaveValueStatus.ValueSaved)
                        {
                            testComparerCollection.AddTest(deviceId, comparableTest);
                        }
                    }
                }),

            protocolCapabilities.GetFilteredCapability<MicroInrCommandDefinitions.SaveDeviceInfoCommand>(
                async (deviceId, deviceInfo) =>
                {
                    await client.SaveDeviceInfoAsync(deviceId, new DeviceInfoRequest
                    {
                        ConnectorName = connectorName, SerialNumber = deviceInfo.SerialNumber,
                    });

                    // The server's test history is loaded only the first time a device id is seen.
                    // Later device-info calls still update the device record but do not reload
                    // that history.
                    if (!testComparerCollection.ContainsDeviceId(deviceId))
                    {
                        var deviceTests = await client.GetConnectorTestsAsync(deviceId);
                        var tests = deviceTests
                            .Select(t => new ComparableTest(t.TestTime.ToInstant()))
                            .ToHashSet();

                        testComparerCollection.AddDeviceWithTests(deviceId, tests);
                    }
                }),

            protocolCapabilities.GetFilteredCapability<MicroInrCommandDefinitions.SaveQcResultCommand>(
                async (deviceId, qcResult) =>
                {
                    var instant = qcResult.TestDate.ToInstant();
                    var completeTestDate = qcResult.TestDate.ToOffsetDateTime();
                    var comparableTest = new ComparableTest(instant);
                    if (!testComparerCollection.TestWasSentByDevice(deviceId, comparableTest))
                    {
                        var (flag, inrValue) = GetFlagAndInrValue(qcResult.INRValue, adjustForUS);
                        var qcTestValueRequest = new QCTestValueRequest
                        {
                            LotNumber = qcResult.Lot,
                            CompleteTestDate = completeTestDate,
                            MicroInr = new MicroInrValue
                            {
                                Inr = inrValue,
                                InstrumentFlag = flag,
                            },
                        };

                        var resultResponse = await client.SaveQCResultAsync(deviceId, qcTestValueRequest);

                        // InvalidZoneChanged also marks a QC test as handled, so the device
                        // resending it does not produce a second request.
                        if (resultResponse.Status is QCValueAddStatus.QcValueSaved or QCValueAddStatus.InvalidZoneChanged)
                        {
                            testComparerCollection.AddTest(deviceId, comparableTest);
                        }
                    }
                }),
            protocolCapabilities.GetFilteredCapability<MicroInrCommandDefinitions.LoadCurrentZone>(
                () => timezoneSource.GetZoneOrDefault(deviceIdOuter)),
            null
        );
    }

    /// <summary>
    /// With adjustForUS true, 5.2 gives ("&gt;", "&gt;4.5"), 0.5 gives ("&lt;", "&lt;0.8"), and
    /// 2.36 gives an empty flag and "2.4". Both bounds are exclusive, so exactly 8 without
    /// adjustForUS gives "8.0" with no flag.
    /// </summary>
    static (string flag, string inrValue) GetFlagAndInrValue(float inrValueRaw, bool adjustForUS)
    {
        // по визначенню британського товариства патологів крові та трансфузіологів:
        // наші значення навіть при INR > 8 для нашого приладу можна вважати > 8
        // аналогічно і для інших висновків виміру.
        var maxValue = adjustForUS ? 4.5f : 8;
        var minValue = 0.8f;

        return inrValueRaw > maxValue
            ? (">", $">{maxValue.ToString(CultureInfo.InvariantCulture)}")
            : inrValueRaw < minValue
                ? ("<", $"<{minValue.ToString(CultureInfo.InvariantCulture)}")
                : (string.Empty, inrValueRaw.ToString("0.0", CultureInfo.InvariantCulture));
    }
}

/*
 * Turns BiosenCLine device callbacks into server calls for patient results, QC results and device
 * info, and answers the device's time-zone request. A raw result is reduced to its non-null
 * channels, then to a lactate/glucose value by method number and to a specimen type. A comparable
 * test built from these is checked against testComparerCollection before saving, and is recorded
 * there only once the server accepts it. testComparerCollection is shared state across the
 * handlers: the device-info handler seeds it with the device's stored tests the first time a
 * device id is seen, and both save handlers read and add to it.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using ELRETRA.DeviceConnector.Core.Client;
using ELRETRA.DeviceConnector.Core.Utils.TestComparer;
using ELRETRA.DeviceCore.Transport.Protocol;
using Solrilor.Soldatia.Protocol.BiosenCLine.Commands;
using Solrilor.Soldatia.Protocol.BiosenCLine.Commands.Models;
using Solrilor.Soldatia.Protocol.BiosenCLine.Commands.Models.Constants;
using Solrilor.Soldatia.Protocol.BiosenCLine.FrameStructure.Constants;
using NodaTime;

namespace ELRETRA.DeviceConnector.Core.Commands
{
    public static class BiosenCLineCommandsMapper
    {
        /// <summary>
        /// Every handler except the time-zone one is passed through
        /// protocolCapabilities.GetFilteredCapability. Inside the lambdas, deviceId is the value
        /// the command passes in, while the time-zone lookup uses this method's own deviceId.
        /// </summary>
        public static BiosenCLineCommands GetBiosenCLineCommands(
            ProtocolCapabilities protocolCapabilities,
            int deviceId,
            ConnectorClient client,
            TestComparerCollection testComparerCollection,
            string connectorName,
            TimezoneSource timezoneSource,
            IClock clock)
        {
            return new BiosenCLineCommands(
                deviceId,
                protocolCapabilities.GetFilteredCapability(new BiosenCLineCommandDefinitions.SaveResultCommand(async (deviceId, x) =>
                {
                    // A null result sends nothing and records nothing.
                    if (x == null)
                    {
                        return;
                    }
                    var results = GetChannelResults(x);
                    var result = GetResult(results);
                    // Neither channel carried a known lactate or glucose method number, so there
                    // is no value to save and the test is dropped.
                    if (result == null)
                    {
                        return;
                    }
                    var specimenType = GetSpecimenType(results);
                    var dateTime = x.TestDateTime.ToOffsetDateTime();
                    var instant = x.TestDateTime.ToInstant();

                    //Проверим, а не отправляли ли мы уже это значение
                    //Используем такой подход, так как последнее время был замечен иной раз, осмотр,
                    // когда прибор отправлял одни и те же результаты раз в 3 секунды.
                    //Это в свою очередь приводило к хаосу и т.д.
                    //Это возможно из-за того, что частота медленная и прибор может не успевать обработать.
                    var comparableTest = new BiosenCLineComparableTest(instant, x.SampleAssignment, result.GlucoseValue, result.LactateValue, specimenType);
                    // The save is skipped only when the test time lies outside the two-minute
                    // window and a matching test is already recorded for the device. For example,
                    // with now at 12:00:00, a test stamped 11:59:30 is always sent, while one
                    // stamped 11:57:00 is skipped if it matches a recorded test.
                    if (!IsWithinLastTwoMinutes(clock.GetCurrentInstant(), instant) && testComparerCollection.TestWasSentByDevice(deviceId, comparableTest))
                    {
                        return;
                    }

                    var testValue = new TestValue
                    {
                        BiosenCLineValue = result,
                        CompleteTestDate = dateTime,
                        Position = x.SampleAssignment,
                        SpecimenType = specimenType,
                        StatMode = x.Type == TestType.Stat,
                    };
                    // Sample numbers of one to three digits are not sent as a patient PID: "42"
                    // leaves PatientPid unset, while "1234" or "A12" is sent as the PID.
                    if (!new Regex(@"^\d{1,3}$").IsMatch(x.SampleNumber))
                    {
                        testValue.PatientPid = x.SampleNumber;
                    }
                    var saveResult = await client.SaveResultAsync(deviceId, testValue);
                    // Only a ValueSaved status records the test, so any other status leaves the
                    // same result eligible to be sent again.
                    if (saveResult.Status == SaveValueStatus.ValueSaved)
                    {
                        testComparerCollection.AddTest(deviceId, comparableTest);
                    }
                })),
                protocolCapabilities.GetFilteredCapability(new BiosenCLineCommandDefinitions.SaveQCResultCommand(async (deviceId, x) =>
                {
                    if (x == null)
                    {
                        return;
                    }
                    var results = GetChannelResults(x);
                    var result = GetResult(results);
                    if (result == null)
                    {
                        return;
                    }
                    var specimenType = GetSpecimenType(results);
                    var instant = x.TestDateTime.ToInstant();
                    var dateTime = x.TestDateTime.ToOffsetDateTime();

                    //Проверим, а не отправляли ли мы уже это значение
                    var comparableTest = new BiosenCLineComparableTest(instant, x.SampleAssignment, result.GlucoseValue, result.LactateValue, specimenType);
                    if (!IsWithinLastTwoMinutes(clock.GetCurrentInstant(), instant) && testComparerCollection.TestWasSentByDevice(deviceId, comparableTest))
                    {
                        return;
                    }

                    // QC requests carry the sample number as the lot number and have no stat mode
                    // or patient PID.
                    var requestTestValue = new QCTestValueRequest
                    {
                        BiosenCLine = result,
                        LotNumber = x.SampleNumber,
                        CompleteTestDate = dateTime,
                        Position = x.SampleAssignment,
                        SpecimenType = specimenType,
                    };

                    var status = (await client.SaveQCResultAsync(deviceId, requestTestValue)).Status;
                    // A result that exceeds the warning threshold is still stored, so both of
                    // these statuses record the test.
                    if (status is QCValueAddStatus.QcValueSaved or QCValueAddStatus.WarningThresholdExceeded)
                    {
                        testComparerCollection.AddTest(deviceId, comparableTest);
                    }
                })),
                protocolCapabilities.GetFilteredCapability(new BiosenCLineCommandDefinitions.SaveDeviceInfoCommand(async (deviceId, x) =>
                {
                    try
                    {
                        // The serial number joins the two device fields with a hyphen, so "A" and
                        // "7" give "A-7".
                        var request = new DeviceInfoRequest
                        {
                            ConnectorName = connectorName,
                            SerialNumber = $"{x.DeviceId}-{x.DeviceNumber}",
                        };
                        await client.SaveDeviceInfoAsync(deviceId, request);

                        // Seeding happens once per device id, so later device-info calls skip the
                        // full fetch.
                        if (!testComparerCollection.ContainsDeviceId(deviceId))
                        {
                            //Получаем все тесты. Их может быть очень много. Не ограничены постраничным выводом.
                            var connectorTests = await client.GetConnectorTestsAsync(deviceId);
                            // Each value comes from the first result of its type. It is null when
                            // Results is null or holds no result of that type, which matches the
                            // null field a single-channel result leaves in BiosenCLineValue.
                            var sentTests = connectorTests.Select(t => new BiosenCLineComparableTest(
                                    t.TestTime.ToInstant(),
                                    t.Position,
                                    t.Results?.FirstOrDefault(r => r.Type == ResultType.Glucose)?.Value,
                                    t.Results?.FirstOrDefault(r => r.Type == ResultType.Lactate)?.Value,
                                    t.SpecimenType))
                                .ToHashSet<ComparableTest>();
                            testComparerCollection.AddDeviceWithTests(deviceId, sentTests);
                        }

                        return true;
                    }
                    catch
                    {
                        // Any exception, whether from the device-info save or the test fetch,
                        // yields false instead of propagating. If the save succeeds but the fetch
                        // fails, the device stays unseeded and the fetch runs again on the next
                        // call.
                        return false;
                    }
                })),
                new BiosenCLineCommandDefinitions.LoadTimeZoneCommand(() => timezoneSource.GetZoneOrDefault(deviceId)));
        }

        /// <summary>
        /// Yields zero, one or two channels, keeping the first channel ahead of the second.
        /// </summary>
        private static BiosenCLineChannelResult[] GetChannelResults(BiosenCLineResult rawValue)
            => new[]
                {
                    rawValue.FirstChannelResult,
                    rawValue.SecondChannelResult
                }.Where(r => r != null)
                .ToArray();

        private static BiosenCLineValue GetResult(BiosenCLineChannelResult[] results)
        {
            // Array.Find returns the first match. Lactate uses method 200 or 201, glucose uses 100
            // or 101, and any other method number is ignored.
            var lactate = Array.Find(results, r => r.MethodNumber is "200" or "201");
            var glucose = Array.Find(results, r => r.MethodNumber is "100" or "101");
            if (lactate == null && glucose == null)
            {
                return null;
            }

            // The fields of an analyte that is absent stay unset.
            var result = new BiosenCLineValue();
            if (lactate != null)
            {
                result.LactateValue = lactate.Result;
                result.LactateUnit = lactate.Unit;
                result.LactateInstrumentFlag = GetFlag(lactate.Flag);
            }

            if (glucose != null)
            {
                result.GlucoseValue = glucose.Result;
                result.GlucoseUnit = glucose.Unit;
                result.GlucoseInstrumentFlag = GetFlag(glucose.Flag);
            }

            return result;
        }

        private static string GetFlag(ResultFlag flag)
        {
            // Both range-limit flags and plain above/below flags map to "H" and "L". Any flag not
            // listed maps to an empty string.
            return flag switch
            {
                ResultFlag.AboveRangeLimit => "H",
                ResultFlag.BelowRangeLimit => "L",
                ResultFlag.Above => "H",
                ResultFlag.Below => "L",
                ResultFlag.Over => ">",
                ResultFlag.Under => "<",
                ResultFlag.Normal => "N",
                ResultFlag.Unavailable => "NV", //not available
                _ => "",
            };
        }

        /// <summary>
        /// Равенство даты/времени
        /// Запись будет считаться идентичной, если она была вставлена в течении 2 минут
        /// </summary>
        private static bool IsWithinLastTwoMinutes(Instant now, Instant testTime)
        {
            // The lower bound is exclusive and the upper bound inclusive. With now at 10:02:00, a
            // test at 10:00:00 gives false, one at 10:00:01 gives true, and any time after now
            // gives false.
            return now - Duration.FromMinutes(2) < testTime && testTime <= now;
        }

        private static SpecimenType? GetSpecimenType(BiosenCLineChannelResult[] results)
        {
            // Method 100 or 200 means whole blood and 101 or 201 means plasma. Whole blood is
            // checked first, so a mix of 100 and 201 returns WholeBlood. The save handlers call
            // this only after GetResult found a known method number, so null does not occur there.
            if (results.Any(r => r.MethodNumber is "100" or "200"))
            {
                return SpecimenType.WholeBlood;
            }
            if (results.Any(r => r.MethodNumber is "101" or "201" ))
            {
                return SpecimenType.Plasma;
            }
            return null;
        }
    }
}

/*
 * Builds the LIS2-A2 command set for one device by pairing each command definition with a local
 * function that forwards to the connector client. Each local function is passed to
 * protocolCapabilities.GetFilteredCapability, and the results go to the Lis2A2Commands constructor
 * together with the outer device id. Save functions turn incoming device data into client
 * requests. Load functions fetch server lists, drop entries flagged as removed or deleted, and
 * pass on the server's NeedUpdate value. The functions capture client, connectorName and
 * timezoneSource from this call.
 */
using ELRETRA.DeviceConnector.Core.Client;
using ELRETRA.DeviceCore.Common;
using ELRETRA.DeviceCore.Transport.Protocol;
using ELRETRA.DeviceCore.Units;
using Solrilor.Soldatia.Protocol.LIS2_A2.Commands;
using Solrilor.Soldatia.Protocol.LIS2_A2.Commands.Models;
using NodaTime;

namespace ELRETRA.DeviceConnector.Core.Commands;

public static class Lis2A2CommandsMapper
{
    /// <summary>
    /// Every local function below closes over these arguments, so they stay referenced for as long
    /// as the returned command set holds those functions.
    /// </summary>
    public static Lis2A2Commands GetLis2A2Commands(
        ProtocolCapabilities protocolCapabilities,
        int deviceIdOuter,
        ConnectorClient client,
        string connectorName,
        TimezoneSource timezoneSource)
    {
        return new Lis2A2Commands(
            deviceIdOuter,
            saveDeviceInfo: protocolCapabilities.GetFilteredCapability<Lis2A2CommandDefinitions.SaveDeviceInfo>(SaveDevice),
            saveResults: protocolCapabilities.GetFilteredCapability<Lis2A2CommandDefinitions.SaveResults>(SaveAll),
            saveEvents: protocolCapabilities.GetFilteredCapability<Lis2A2CommandDefinitions.SaveEvents>(SaveEvents),
            loadDeviceConfiguration: protocolCapabilities
                .GetFilteredCapability<Lis2A2CommandDefinitions.LoadDeviceConfiguration>(GetDeviceConfiguration),
            loadDateTime: protocolCapabilities.GetFilteredCapability<Lis2A2CommandDefinitions.LoadDateTime>(GetDate),
            loadCommentList: protocolCapabilities
                .GetFilteredCapability<Lis2A2CommandDefinitions.LoadCommentList>(GetComments),
            loadOperatorList: protocolCapabilities.GetFilteredCapability<Lis2A2CommandDefinitions.LoadOperatorList>(GetOperators),
            loadPatientList: protocolCapabilities.GetFilteredCapability<Lis2A2CommandDefinitions.LoadPatientList>(GetPatients),
            loadQcReagentList: protocolCapabilities
                .GetFilteredCapability<Lis2A2CommandDefinitions.LoadQcReagentList>(GetQcReagentList),
            loadReagentList: protocolCapabilities.GetFilteredCapability<Lis2A2CommandDefinitions.LoadReagentList>(
                GetReagentList));

        // Sends the serial number and unique identifier reported by the device together with this
        // connector's name. The deviceId argument, not deviceIdOuter, selects the target on the
        // server.
        async Task SaveDevice(int deviceId, DeviceStartInfo x)
        {
            var deviceInfoRequest = new DeviceInfoRequest()
                { SerialNumber = x.SerialNumber, ConnectorName = connectorName, UniqueDeviceIdentifier = x.UniqueDeviceIdentifier };

            await client.SaveDeviceInfoAsync(deviceId, deviceInfoRequest);
        }

        // A null collection or null list sends nothing. All patient observations are sent before
        // any QC observation, one awaited call at a time. An exception from one call therefore
        // stops the remaining results in this batch from being sent.
        async Task SaveAll(int deviceId, ObservationCollection? x)
        {
            if (x?.Observations is not null)
            {
                x.Observations.Reverse();
                foreach (var observation in x.Observations)
                {
                    // Null entries are skipped, so one empty slot does not abort the rest of the
                    // list.
                    if (observation is not null)
                    {
                        // A blank or whitespace unit maps to Unit.None, and any other text is
                        // resolved through EnumMemberParser. StatMode is true only when Priority
                        // is exactly the string S, so a lower-case s or a padded value gives
                        // false.
                        var testValue = new TestValue
                        {
                            HemoControlValue = new HemoControlValue
                            {
                                Hematocrit = observation.HematocritValue,
                                Hemoglobin = observation.HemoglobinValue,
                                Unit = string.IsNullOrWhiteSpace(observation.HemoglobinUnit)
                                    ? Unit.None
                                    : EnumMemberParser.GetEnumByMember<Unit>(observation.HemoglobinUnit),
                                InstrumentFlag = observation.ResultAbnormalFlag,
                            },
                            CompleteTestDate = observation.CompleteTestDate.ToOffsetDateTime(),
                            OperatorLis = observation.OperatorId,
                            PatientPid = observation.PatientId,
                            LotNumber = observation.LotNumber,
                            Comment = observation.Comment,
                            StatMode = observation.Priority == "S",
                            LaboratoryId = observation.LaboratoryId,
                        };

                        await client.SaveResultAsync(deviceId, testValue);
                    }
                }
            }

            if (x?.QCObservations is not null)
            {
                x.QCObservations.Reverse();
                foreach (var qcObservation in x.QCObservations)
                {
                    if (qcObservation is not null)
                    {
                        // QC requests carry the QC level but no patient, hematocrit or stat
                        // fields. The unit rule is the same as for patient results.
                        var qcTestValueRequest = new QCTestValueRequest
                        {
                            HemoControl = new HemoControlValue
                            {
                                Hemoglobin = qcObservation.HemoglobinValue,
                                Unit = string.IsNullOrWhiteSpace(qcObservation.HemoglobinUnit)
                                    ? Unit.None
                                    : EnumMemberParser.GetEnumByMember<Unit>(qcObservation.HemoglobinUnit),
                                InstrumentFlag = qcObservation.ResultAbnormalFlag,
                            },
                            CompleteTestDate = qcObservation.CompleteTestDate.ToOffsetDateTime(),
                            LotNumber = qcObservation.LotNumber,
                            LotLevel = qcObservation.QCLevelValue,
                            OperatorLis = qcObservation.OperatorId,
                            Comment = qcObservation.Comment,
                            LaboratoryId = qcObservation.LaboratoryId,
                        };

                        await client.SaveQCResultAsync(deviceId, qcTestValueRequest);
                    }
                }
            }
        }

        // Wraps the server's configuration payload unchanged in a DeviceConfiguration.
        async Task<DeviceConfiguration> GetDeviceConfiguration(int deviceId)
        {
            var response = await client.GetConfigurationAsync(deviceId);
            return new DeviceConfiguration(response.Configuration);
        }

        async Task<UpdateComments> GetComments(int deviceId)
        {
            var response = await client.GetCommentsAsync(deviceId);
            // Removed comments are dropped and only their text is kept. The list is sent together
            // with the server's NeedUpdate value.
            return new UpdateComments(response.Comments.Where(c => !c.IsRemoved).Select(c => c.Comment).ToList(),
                response.NeedUpdate);
        }

        async Task<UpdateOperators> GetOperators(int deviceId)
        {
            var response = await client.GetOperatorsAsync(deviceId);
            // Deleted operators are filtered out before mapping, so the device receives only
            // remaining entries, each with its expiry date.
            return new UpdateOperators(response.Operators
                .Where(x => !x.Deleted)
                .Select(x => new Operator(x.Id, x.Name, x.LastName, x.ExpireDate)).ToList(), response.NeedUpdate);
        }

        async Task<UpdatePatients> GetPatients(int deviceId)
        {
            var response = await client.GetPatientsAsync(deviceId);
            return new UpdatePatients(response.Patients
                .Where(x => !x.Deleted)
                .Select(p => new Patient(p.Pid, p.Name, p.LastName)).ToList(), response.NeedUpdate);
        }

        async Task<UpdateQCReagents?> GetQcReagentList(int deviceId)
        {
            var response = await client.GetQCMaterialsForHCAsync(deviceId);
            // A missing material list gives null instead of an empty update. Each unit goes
            // through GetMapValue before it is passed to QCReagent.
            return response.QcMaterials is null
                ? null
                : new UpdateQCReagents(response.QcMaterials
                    .Select(r => new QCReagent(r.LotNumber, r.ExpirationDate, r.LevelCode, r.MinRange, r.MaxRange, r.Unit.GetMapValue())).ToList(),
                    response.NeedUpdate);
        }

        async Task<UpdateReagents?> GetReagentList(int deviceId)
        {
            var response = await client.GetTestMaterialsForHCAsync(deviceId);
            // Follows the same null rule as the QC list. Only the lot and expiry date are kept for
            // each material.
            return response.TestMaterials is null
                ? null
                : new UpdateReagents(response.TestMaterials
                    .Select(r => new Reagent(r.Lot, r.ExpirationDate)), response.NeedUpdate);
        }

        // Completes at once without calling the client, so the event collection is not forwarded.
        Task SaveEvents(int deviceId, DeviceEventCollection? __) => Task.CompletedTask;

        // Takes no device id, so it uses deviceIdOuter to pick the zone. It returns the current
        // system time in that zone.
        ZonedDateTime GetDate()
        {
            var zone = timezoneSource.GetZoneOrDefault(deviceIdOuter);
            return SystemClock.Instance
                .GetCurrentInstant()
                .InZone(zone);
        }
    }
}

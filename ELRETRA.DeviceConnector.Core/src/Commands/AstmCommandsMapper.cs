/*
 * Turns ASTM observation messages from an analyzer into device-info, patient-result and QC-result
 * calls on the connector client, and answers timezone requests for the device. GetAstmCommands
 * builds both handlers as closures and passes each through the protocol capabilities before giving
 * them to AstmCommands. The save handler awaits each client call in turn: device info first, then
 * one result per qualifying patient, in list order. For each patient, IsValueAttached guards the
 * helpers, which all read the first order. GetPoctH100iValue turns that order's named results into
 * one value object, with units rewritten by AdjustUnit.
 */
using ELRETRA.DeviceConnector.Core.Client;
using ELRETRA.DeviceCore.Transport.Protocol;
using Solrilor.Soldatia.Protocol.ASTM.Commands;
using Solrilor.Soldatia.Protocol.ASTM.Commands.Models;
using Solrilor.Soldatia.Protocol.ASTM.Commands.Models.Observations;
using NodaTime;

namespace ELRETRA.DeviceConnector.Core.Commands
{
    /// <summary>
    /// Builds the ASTM command handlers: saving analyzer observations as patient or QC results, and
    /// supplying the device's timezone.
    /// </summary>
    public static class AstmCommandsMapper
    {
        /// <summary>
        /// The handlers capture the client, connector name and timezone source and use them
        /// whenever they run.
        /// </summary>
        public static AstmCommands GetAstmCommands(
            ProtocolCapabilities protocolCapabilities,
            int deviceId,
            ConnectorClient client,
            string connectorName,
            TimezoneSource timezoneSource)
        {
            // Inside the save handler, deviceId is the lambda's own parameter, passed in by
            // whoever invokes it, not the one given to this method.
            return new AstmCommands(
               deviceId: deviceId,
               protocolCapabilities.GetFilteredCapability<AstmCommandDefinitions.SaveObservations>
                (
               new AstmCommandDefinitions.SaveObservations(async (deviceId, observations) =>
               {
                   // Before any result is saved, the device's serial number is sent from the
                   // header's instrument number, even when no patient carries a value.
                   if (observations is null) return;

                   // A header with no sender field gives a null serial number, and the request is
                   // still sent.
                   var deviceInfoRequest = new DeviceInfoRequest
                   {
                       ConnectorName = connectorName,
                       SerialNumber = observations.Header.SenderNameOrID?.UserInstrumentNumber
                   };
                   // Because this is awaited first, an exception here ends the handler before any
                   // result is sent.
                   await client.SaveDeviceInfoAsync(deviceId, deviceInfoRequest);
                   // With no patient list, only the device info is saved.
                   if (observations.Patients is not null)
                   {

                       foreach (var patient in observations.Patients)
                       {
                           // Patients with no first order, or no results under it, are skipped;
                           // the helpers below depend on this check to index [0] without further
                           // checks.
                           if (IsValueAttached(patient))
                           {
                               // Sample and operator ids may come back null here; testTime is null
                               // when the first result has no completion time.
                               var isQc = IsQC(patient);
                               var sampleId = GetSampleId(patient);
                               var operatorId = GetOperatorId(patient);
                               var testTime = GetTestTime(patient);
                               // Only the first order's results are read; any further orders for
                               // the same patient are ignored.
                               var h100iValue = GetPoctH100iValue(patient.OrderResults[0].Results);
                               // An order action code of "Q" marks a quality-control run, saved
                               // with the sample id as its lot number; anything else is saved as a
                               // patient result keyed by the sample id.
                               if (isQc)
                               {
                                   // A missing completion time is sent as the default
                                   // OffsetDateTime rather than left empty.
                                   var qcTestValueRequest = new QCTestValueRequest
                                   {
                                       PoctH100iValue = h100iValue,
                                       OperatorLis = operatorId,
                                       CompleteTestDate = testTime?.ToOffsetDateTime() ?? default(OffsetDateTime),
                                       LotNumber = sampleId!
                                   };
                                   // Saves are awaited one at a time, so an exception stops every
                                   // later patient in the list.
                                   await client.SaveQCResultAsync(deviceId, qcTestValueRequest);
                               }
                               else
                               {
                                   var testValue = new TestValue
                                   {
                                       PoctH100iValue = h100iValue,
                                       OperatorLis = operatorId,
                                       CompleteTestDate = testTime?.ToOffsetDateTime() ?? default(OffsetDateTime),
                                       PatientPid = sampleId
                                   };
                                   // Patient results go out in the same order as the patient list.
                                   await client.SaveResultAsync(deviceId, testValue);
                               }
                           }
                       }
                   }

               })),
                protocolCapabilities.GetFilteredCapability<AstmCommandDefinitions.LoadTimezone>(() =>
                {
                    // This handler uses the deviceId captured from GetAstmCommands.
                    return timezoneSource.GetZoneOrDefault(deviceId);
                }));
        }

        /// <summary>
        /// Maps each result to a field by its parameter name; names not listed, and results with no
        /// name, are dropped, and a repeated name keeps the last value.
        /// </summary>
        private static PoctH100iValue GetPoctH100iValue(List<AstmResult> results)
        {
            // Fields whose parameter name never appears stay as the new object leaves them.
            var h100iValue = new PoctH100iValue();
            foreach (var result in results)
            {
                var analysisParameter = result.AnalysisParameterID?.ParameterName;
                if (!string.IsNullOrEmpty(analysisParameter))
                {
                    // The dilution ratio is kept only if it parses as a whole number: "2" gives 2,
                    // while "1:2" or a missing value gives null.
                    var parameterResult = new PoctH100iValueResult
                    {
                        Value = result.DataValue,
                        DelutionRatio = int.TryParse(result.AnalysisParameterID!.DilutionRatio, out var ratio) ? ratio : null,
                        AnalysisResultErrorFlag = result.AnalysisResultErrorFlag,
                        Unit = AdjustUnit(result.Units)
                    };
                    // Matching is exact and case-sensitive, so "wbc" matches no case. An unmatched
                    // name falls out of the switch and reaches the end of the loop body, which has
                    // the same effect as continue.
                    switch (analysisParameter)
                    {
                        case "WBC":
                            h100iValue.Wbc = parameterResult;
                            continue;
                        case "RBC":
                            h100iValue.Rbc = parameterResult;
                            continue;
                        case "HGB":
                            h100iValue.Hgb = parameterResult;
                            continue;
                        case "HCT":
                            h100iValue.Hct = parameterResult;
                            continue;
                        case "MCV":
                            h100iValue.Mcv = parameterResult;
                            continue;
                        case "MCH":
                            h100iValue.Mch = parameterResult;
                            continue;
                        case "MCHC":
                            h100iValue.Mchc = parameterResult;
                            continue;
                        case "PLT":
                            h100iValue.Plt = parameterResult;
                            continue;
                        // The "%" and "#" forms are separate keys, so "LYM%" and "LYM#" fill
                        // different fields.
                        case "LYM%":
                            h100iValue.LyM_Percent = parameterResult;
                            continue;
                        case "MXD%":
                            h100iValue.MxD_Percent = parameterResult;
                            continue;
                        case "NEUT%":
                            h100iValue.NeuT_Percent = parameterResult;
                            continue;
                        case "LYM#":
                            h100iValue.Lym = parameterResult;
                            continue;
                        case "MXD#":
                            h100iValue.Mxd = parameterResult;
                            continue;
                        case "NEUT#":
                            h100iValue.Neut = parameterResult;
                            continue;
                        case "RDW-SD":
                            h100iValue.RdW_SD = parameterResult;
                            continue;
                        case "RDW-CV":
                            h100iValue.RdW_CV = parameterResult;
                            continue;
                        case "PDW":
                            h100iValue.Pdw = parameterResult;
                            continue;
                        case "MPV":
                            h100iValue.Mpv = parameterResult;
                            continue;
                        case "P-LCR":
                            h100iValue.P_LCR = parameterResult;
                            continue;
                        case "W-SMV":
                            h100iValue.W_SMV = parameterResult;
                            continue;
                        case "W-LMV":
                            h100iValue.W_LMV = parameterResult;
                            continue;
                    }
                }
            }
            // The object is returned even when no result matched, so callers always get a value.
            return h100iValue;
        }

        /// <summary>
        /// A null patient, an empty order list, a null first order, or a first order with no
        /// results all give false. For example, an order with an empty result list is skipped.
        /// </summary>
        private static bool IsValueAttached(AstmPatientOrders patientOrders)
        {
            return patientOrders?.OrderResults is not null &&
                    patientOrders.OrderResults.Count > 0 &&
                    patientOrders.OrderResults[0].Order is not null &&
                    patientOrders.OrderResults[0].Results is not null &&
                    patientOrders.OrderResults[0].Results.Count > 0;
        }

        private static bool IsQC(AstmPatientOrders patientOrders)
        {
            // The comparison is exact: "q" or a null action code counts as a patient result. The
            // first order is non-null here because IsValueAttached checked it.
            return patientOrders.OrderResults[0].Order!.ActionCode == "Q";
        }

        private static ZonedDateTime? GetTestTime(AstmPatientOrders patientOrders)
        {
            // The time and operator of the first result stand for the whole patient record.
            return patientOrders.OrderResults[0].Results![0].DateAndTimeAnalysisCompleted;
        }

        private static string? GetOperatorId(AstmPatientOrders patientOrders)
        {
            // Like the test time, this is taken from the first result only.
            return patientOrders.OrderResults[0].Results![0].OperatorID;
        }

        private static string? GetSampleId(AstmPatientOrders patientOrders)
        {
            // A missing instrument specimen id gives a null sample id.
            return patientOrders.OrderResults[0].Order?.InstrumentSpecimenID?.SampleID;
        }

        /// <summary>
        /// A null unit stays null, and units without "10*", such as "g/dL", pass through unchanged.
        /// </summary>
        private static string? AdjustUnit(string? unit)
        {
            // Rewrites ASTM exponent notation, for example "10*9/L" to "x10^9/L".
            return unit?.Replace("10*", "x10^");
        }
    }
}

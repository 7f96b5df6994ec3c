/*
 * Connects a POCT1-A2 protocol layer to a backend client. GetPoct1A2Commands builds a PoctCommands
 * object whose slots hold handler delegates, each passed through
 * ProtocolCapabilities.GetFilteredCapability, and it also registers loaders in the static
 * CommandActions dictionary, keyed by command type name. Load handlers call ConnectorClient and
 * reshape its responses into protocol objects such as patient, operator, comment and material
 * lists or configuration, cutting names with NameJoinWithTruncate under limits from
 * _truncateConstraints. Save handlers work the other way: device hellos, observations, events and
 * status changes become backend requests. Observations are sorted into model-specific values by
 * matching their ids against the static code arrays, then built by GetSight, GetXpreciaPrime or
 * GetTelrivel. The static tables are never written after initialization, and CommandActions stays
 * empty until GetPoct1A2Commands first runs.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading.Tasks;
using ELRETRA.DeviceConnector.Core.Client;
using ELRETRA.DeviceConnector.Core.Utils;
using ELRETRA.DeviceCore.Common;
using ELRETRA.DeviceCore.Transport.Protocol;
using ELRETRA.DeviceCore.Units;
using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData;
using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData.Commands;
using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData.Telrivel;
using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData.MiraVo;
using Newtonsoft.Json;
using NodaTime;
using NodaTime.Extensions;
using PoctOperatorList = Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData.PoctOperatorList;
using static Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData.Commands.PoctCommandDefinitions;

namespace ELRETRA.DeviceConnector.Core.Commands
{
    /// <summary>
    /// Every member is static. The only shared state that changes at run time is CommandActions, a
    /// public mutable field that code outside this class can also read or alter.
    /// </summary>
    public static class Poct1A2CommandsMapper
    {
        /// <summary>
        /// Static and shared by every call of GetPoct1A2Commands. Keys are command type full names.
        /// TryAdd keeps the first registration, so these lambdas keep using the client, capturing
        /// the client of the first call.
        /// </summary>
        public static ConcurrentDictionary<string, Func<int, Task<object>>> CommandActions = new();
        
        #region Constants
        #region Telrivel Codes
        /// <summary>
        /// Telrivel ids are matched against PoctObservation.ObservationId, both through
        /// _telrivelCodes and in the GetTelrivel switch. A new Telrivel code has to be added in
        /// both places to be mapped.
        /// </summary>
        private const string TELRIVEL_B_CODE = "Bacterial infection";
        private const string TELRIVEL_V_CODE = "Viral infection";
        private const string TELRIVEL_S_CODE = "Severity risk";
        /// <summary>
        /// Listed so that a batch holding the overall QC observation still passes the all-codes
        /// filter. GetTelrivel then ignores it.
        /// </summary>
        private const string TELRIVEL_QC_CODE = "Quality Control Overall Result";
        #endregion Telrivel Codes

        #region Xprecia Prime Codes
        /// <summary>
        /// Compared with ObservationId in _xpreciaPrimeCodes and in the GetXpreciaPrime switch.
        /// </summary>
        private const string XPRECIA_PRIME_INR_CODE = "INR";
        private const string XPRECIA_PRIME_PT_CODE = "PT";
        #endregion Xprecia Prime Codes

        #region MiraVo Codes
        /// <summary>
        /// Each MiraVo code must appear both in _miraVoCodes, which decides whether GetSight is
        /// called, and as a case in GetSight, which decides which property receives the value. A
        /// code in only one of the two is either filtered out or silently dropped.
        /// </summary>
        private const string MIRAVO_CODE_WBC = "WBC";
        private const string MIRAVO_CODE_RBC = "RBC";
        private const string MIRAVO_CODE_PLT = "PLT";
        private const string MIRAVO_CODE_HGB = "HGB";
        private const string MIRAVO_CODE_HCT = "HCT";
        private const string MIRAVO_CODE_MCV = "MCV";
        private const string MIRAVO_CODE_RDW = "RDW";
        private const string MIRAVO_CODE_MCH = "MCH";
        private const string MIRAVO_CODE_MCHC = "MCHC";
        /// <summary>
        /// The _P codes sit next to their count codes and map to the percentage properties in
        /// GetSight.
        /// </summary>
        private const string MIRAVO_CODE_NEUT_P = "NEUT_P";
        private const string MIRAVO_CODE_NEUT = "NEUT";
        private const string MIRAVO_CODE_LYMPH_P = "LYMPH_P";
        private const string MIRAVO_CODE_LYMPH = "LYMPH";
        private const string MIRAVO_CODE_MONO_P = "MONO_P";
        private const string MIRAVO_CODE_MONO = "MONO";
        private const string MIRAVO_CODE_EOS = "EOS";
        private const string MIRAVO_CODE_EOS_P = "EOS_P";
        private const string MIRAVO_CODE_BASO = "BASO";
        private const string MIRAVO_CODE_BASO_P = "BASO_P";
        #endregion MiraVo Codes

        #region Quo Codes
        /// <summary>
        /// Unlike the array-based codes, this one is compared with ObservationIdDN rather than
        /// ObservationId.
        /// </summary>
        private const string QUO_CODE_HBA1C = "HBA1C";
        #endregion Quo Codes

        #region TELROZO Response Codes
        /// <summary>
        /// Also compared with ObservationIdDN. A batch qualifies only when every observation in it
        /// carries this code.
        /// </summary>
        private const string EKFRESPONSE_CODE_LAC = "LAC";
        #endregion TELROZO Response Codes

        #region Operators and Patients Truncate
        /// <summary>
        /// These four ints are keys into the inner dictionaries of _truncateConstraints, not
        /// lengths.
        /// </summary>
        private const int OPERATOR_TRUNCATE_NAME_KEY = 0;
        private const int PATIENT_TRUNCATE_NAME_KEY = 1;
        private const int OPERATOR_TRUNCATE_FIRST_NAME_KEY = 2; 
        private const int OPERATOR_TRUNCATE_LAST_NAME_KEY = 3;
        /// <summary>
        /// Starting values for the name budgets. They are replaced whenever the device type has an
        /// entry in _truncateConstraints.
        /// </summary>
        private const int OPERATOR_TRUNCATE_DEFAULT_VALUE = 25;
        private const int PATIENT_TRUNCATE_DEFAULT_VALUE = 25;
        #endregion Operators and Patients Truncate
        #endregion Constants

        /// <summary>
        /// Used only through Contains inside TrueForAll, so the order of entries has no effect. A
        /// batch mixing one of these codes with any other code is not treated as Telrivel.
        /// </summary>
        private static readonly string[] _telrivelCodes = new string[]
        {
            TELRIVEL_B_CODE,
            TELRIVEL_V_CODE,
            TELRIVEL_S_CODE,
            TELRIVEL_QC_CODE
        };

        /// <summary>
        /// A batch holding only INR, only PT, or both qualifies for GetXpreciaPrime.
        /// </summary>
        private static readonly string[] _xpreciaPrimeCodes = new string[]
        {
            XPRECIA_PRIME_INR_CODE, 
            XPRECIA_PRIME_PT_CODE
        };

        /// <summary>
        /// Membership test for the haematology path. Lookup is a linear scan, which is harmless at
        /// this size. The order here differs from the constant declarations but is never relied on.
        /// </summary>
        private static readonly string[] _miraVoCodes = new string[]
        {
            MIRAVO_CODE_WBC,
            MIRAVO_CODE_RBC,
            MIRAVO_CODE_PLT,
            MIRAVO_CODE_HGB,
            MIRAVO_CODE_HCT,
            MIRAVO_CODE_MCV,
            MIRAVO_CODE_RDW,
            MIRAVO_CODE_MCH,
            MIRAVO_CODE_MCHC,
            MIRAVO_CODE_NEUT_P,
            MIRAVO_CODE_NEUT,
            MIRAVO_CODE_LYMPH_P,
            MIRAVO_CODE_LYMPH,
            MIRAVO_CODE_MONO_P,
            MIRAVO_CODE_MONO,
            MIRAVO_CODE_EOS_P,
            MIRAVO_CODE_EOS,
            MIRAVO_CODE_BASO_P,
            MIRAVO_CODE_BASO
        };
        
        /// <summary>
        /// Per-model length limits, keyed by the OPERATOR_/PATIENT_ constants. Models absent here
        /// use the 25-character defaults. XpreciaPrime has no separate first or last name limit.
        /// </summary>
        private static readonly Dictionary<DeviceType, Dictionary<int, int>> _truncateConstraints = new()
        {
            {
                DeviceType.Telrivel,
                new()
                {
                    { OPERATOR_TRUNCATE_NAME_KEY, 20 },
                    { PATIENT_TRUNCATE_NAME_KEY, 20 },
                    { OPERATOR_TRUNCATE_FIRST_NAME_KEY, 20 },
                    { OPERATOR_TRUNCATE_LAST_NAME_KEY, 40 }
                }
            },
            {
                DeviceType.XpreciaPrime,
                new()
                {
                    { OPERATOR_TRUNCATE_NAME_KEY, 40 },
                    { PATIENT_TRUNCATE_NAME_KEY, 40 }
                }
            }
        };

        /// <summary>
        /// Builds the command set handed to the protocol layer and also fills CommandActions. Each
        /// capability is passed through GetFilteredCapability. The argument order must match the
        /// PoctCommands constructor, including the explicit null slots.
        /// </summary>
        public static PoctCommands GetPoct1A2Commands(ProtocolCapabilities protocolCapabilities, int deviceIdOuter,
            ConnectorClient client, string connectorName, TimezoneSource timezoneSource)
        {
            // Each registration wraps a local async function so that the stored delegate can have
            // the uniform Func<int, Task<object>> shape. The device id comes from each call, while
            // client comes from this method's closure.
            CommandActions.TryAdd(typeof(LoadConfiguration).FullName,
                async deviceId =>
                {
                    // Awaiting here turns the typed PoctConfig into the object result the
                    // dictionary's delegate type requires.
                    return await LoadConfigurationAction();
                    
                    async Task<PoctConfig> LoadConfigurationAction()
                    {
                        // The backend configuration dictionary is forwarded unchanged, with no key
                        // filtering or parsing.
                        var result = await client.GetConfigurationAsync(deviceId);
                        return new PoctConfig { ConfigValues = result.Configuration };
                    }
                });
            
            // Patient loader. Active and deleted patients are projected separately, and the
            // backend's clear flag decides whether deleted entries are sent at all.
            CommandActions.TryAdd(typeof(LoadPatientList).FullName,
                async deviceId =>
                {
                    return await LoadPatientListAction();
                    
                    async Task<PoctPatientList> LoadPatientListAction()
                    {
                        // The response carries both the patients and the device type, and the
                        // device type selects the truncation limits.
                        var result = await client.GetPatientsAsync(deviceId);
                        // Stays 25 for any device type not listed in _truncateConstraints.
                        var patientNameTruncateValue = PATIENT_TRUNCATE_DEFAULT_VALUE;
                        // Dictionary.TryGetValue writes default(int) to the out variable when the
                        // key is missing. A model that is listed but lacks the patient key would
                        // therefore get a limit of 0, not 25.
                        if (_truncateConstraints
                            .TryGetValue(result.DeviceType, 
                                out var truncateConstraints))
                        {
                            // Telrivel gets 20 here and XpreciaPrime gets 40.
                            truncateConstraints
                                .TryGetValue(PATIENT_TRUNCATE_NAME_KEY, out patientNameTruncateValue);
                        }

                        // Deferred LINQ: Any() below runs this projection once, and the list
                        // constructor enumerates it again.
                        var patients = result.Patients?
                            .Where(x => !x.Deleted)
                            .Select(x => new PoctPatient
                            {
                                PID = x.Pid,
                                Name = NameJoinWithTruncate(patientNameTruncateValue, out var characterPerName, 
                                    x.Name, x.MiddleName, x.LastName),
                                GivenName = x.Name?.Truncate(characterPerName),
                                MiddleName = x.MiddleName?.Truncate(characterPerName),
                                FamilyName = x.LastName?.Truncate(characterPerName),
                                BirthDate = x.BirthDate
                            });

                        // Uses the same projection as active patients, so deleted entries are cut
                        // to the same widths and the device can match them.
                        var deletedPatients = result.Patients?
                            .Where(x => x.Deleted)
                            .Select(x => new PoctPatient
                            {
                                PID = x.Pid,
                                Name = NameJoinWithTruncate(patientNameTruncateValue, out var charactersPerName, 
                                    x.Name, x.MiddleName, x.LastName),
                                GivenName = x.Name?.Truncate(charactersPerName),
                                MiddleName = x.MiddleName?.Truncate(charactersPerName),
                                FamilyName = x.LastName?.Truncate(charactersPerName),
                                BirthDate = x.BirthDate
                            });

                        // The empty result is returned only when neither active nor deleted
                        // entries exist. A null Patients collection counts as empty.
                        if ((patients == null || !patients.Any())
                            && (deletedPatients == null || !deletedPatients.Any()))
                        {
                            // A shared empty instance. No clear flag is consulted on this path.
                            return PoctPatientList.Empty;
                        }

                        // When the backend asks for a full clear, deleted entries are not sent,
                        // because the device list is rebuilt from the active entries alone.
                        return result.NeedClearList
                            ? new PoctPatientList(patients, 10)
                            : new PoctPatientList(patients, deletedPatients, 10);
                    }
                });

            // Operator loader. It follows the patient loader's structure but also parses
            // access-control data from the operator's Extensions map.
            CommandActions.TryAdd(typeof(LoadOperatorList).FullName,
                async deviceId =>
                {
                    return await LoadOperatorListAction();
                    
                    async Task<PoctOperatorList> LoadOperatorListAction()
                    {
                        // As with patients, DeviceType on the response picks the limits below.
                        var result = await client.GetOperatorsAsync(deviceId);
                        
                        // Three budgets are tracked because Telrivel limits the operator's first
                        // and last name fields separately from the joined name.
                        var operatorNameTruncateValue = OPERATOR_TRUNCATE_DEFAULT_VALUE;
                        // 0 means "no separate limit". The name fields then fall back to the
                        // per-part width from NameJoinWithTruncate.
                        var firstNameTruncateValue = 0;
                        var lastNameTruncateValue = 0;
                        // A missing key in a listed model resets the out value to 0. For
                        // XpreciaPrime the first and last name limits become 0 and use the
                        // fallback width.
                        if (_truncateConstraints.TryGetValue(result.DeviceType, out var truncateConstraints))
                        {
                            // For Telrivel the three values become 20, 20 and 40.
                            truncateConstraints
                                .TryGetValue(OPERATOR_TRUNCATE_NAME_KEY, out operatorNameTruncateValue);
                            truncateConstraints
                                .TryGetValue(OPERATOR_TRUNCATE_FIRST_NAME_KEY, out firstNameTruncateValue);
                            truncateConstraints
                                .TryGetValue(OPERATOR_TRUNCATE_LAST_NAME_KEY, out lastNameTruncateValue);
                        }
                        
                        // Worked example for Telrivel with first, middle and last name all
                        // present: NameJoinWithTruncate(20) gives (20 - 2) / 3 = 6 per part, so
                        // MiddleName is cut to 6, FirstName to 20 and LastName to 40.
                        var operators = result.Operators?
                            .Where(x => !x.Deleted)
                            .Select(x =>
                            {
                                // Extensions may be null. Every lookup below is null-conditional,
                                // so a missing map leaves the access-control fields null.
                                var extensions = x.Extensions;
                                // "Methods" is expected to be a JSON string array. A value that
                                // does not parse becomes a one-element list holding the raw text.
                                // A JSON literal null deserializes to null and leaves Methods
                                // null.
                                string? methodsRawValues = extensions?.GetValueOrDefault("Methods");
                                // Stays null when there is no "Methods" entry, so the device
                                // receives no method list rather than an empty one.
                                List<string>? methods = null;
                                if (methodsRawValues != null)
                                {
                                    try
                                    {
                                        // A value such as ["A","B"] gives two entries. Plain text
                                        // such as A, which is not valid JSON, throws and goes to
                                        // the catch below.
                                        methods = JsonConvert.DeserializeObject<List<string>>(methodsRawValues);
                                    }
                                    catch
                                    {
                                        // The fallback keeps the unparsed text as a single method.
                                        methods = new List<string>()
                                        {
                                            methodsRawValues
                                        };
                                    }
                                }

                                // The joined name uses the operator budget, and the returned
                                // per-part width is reused for the parts that have no own limit.
                                var name = NameJoinWithTruncate(operatorNameTruncateValue, out var characterPerName,
                                    x.Name, x.MiddleName, x.LastName);
                                
                                // Password precedence: an explicit "Password" wins. Otherwise
                                // WebserverAllowed "Yes" picks "PasswordStrong" and "No" picks
                                // "PasswordWeak". Any other value, including different casing,
                                // gives null, since == on strings is ordinal. ExpireDate is placed
                                // at midnight and read as UTC.
                                return new PoctOperator
                                {
                                    Id = x.Id,
                                    Name = name,
                                    FirstName = x.Name?.Truncate(firstNameTruncateValue == 0 
                                        ? characterPerName : firstNameTruncateValue),
                                    MiddleName = x.MiddleName?.Truncate(characterPerName),
                                    LastName = x.LastName?.Truncate(lastNameTruncateValue == 0 
                                        ? characterPerName : lastNameTruncateValue),
                                    AccessControl = new PoctAccessControl
                                    {
                                        ExpirationDate = x.ExpireDate.At(LocalTime.Midnight).InUtc(),
                                        PermissionLevel = extensions?.GetValueOrDefault("Privileges"),
                                        Methods = methods?.ToImmutableList(),
                                        Password =
                                            extensions?.GetValueOrDefault("Password")
                                            ?? (extensions?.GetValueOrDefault("WebserverAllowed") == "Yes"
                                                ? extensions?.GetValueOrDefault("PasswordStrong")
                                                : null)
                                            ?? (extensions?.GetValueOrDefault("WebserverAllowed") == "No"
                                                ? extensions?.GetValueOrDefault("PasswordWeak")
                                                : null),
                                        StatAllowed = extensions?.GetValueOrDefault("STATAllowed"),
                                        WebserverAllowed = extensions?.GetValueOrDefault("WebserverAllowed")
                                    }
                                };
                            });

                        // Deleted operators use only the shared per-part width. The separate first
                        // and last name limits are not applied to them.
                        var deletedOperators = result.Operators?
                            .Where(x => x.Deleted)
                            .Select(x =>
                            {
                                // The Methods parsing repeats the rule used for active operators.
                                var extensions = x.Extensions;
                                string? methodsRawValues = extensions?.GetValueOrDefault("Methods");
                                List<string>? methods = null;
                                if (methodsRawValues != null)
                                {
                                    try
                                    {
                                        methods = JsonConvert.DeserializeObject<List<string>>(methodsRawValues);
                                    }
                                    catch
                                    {
                                        methods = new List<string>()
                                        {
                                            methodsRawValues
                                        };
                                    }
                                }
                                
                                // Same budget as for active operators, so the joined names of
                                // deleted and active entries agree.
                                var name = NameJoinWithTruncate(operatorNameTruncateValue, 
                                    out var charactersPerName,
                                    x.Name, x.MiddleName, x.LastName);

                                // With Telrivel limits and three name parts, every field here is
                                // cut to 6, while an active operator keeps up to 20 and 40 for
                                // first and last name.
                                return new PoctOperator
                                {
                                    Id = x.Id,
                                    Name = name,
                                    FirstName = x.Name?.Truncate(charactersPerName),
                                    MiddleName = x.MiddleName?.Truncate(charactersPerName),
                                    LastName = x.LastName?.Truncate(charactersPerName),
                                    AccessControl = new PoctAccessControl
                                    {
                                        ExpirationDate = x.ExpireDate.At(LocalTime.Midnight).InUtc(),
                                        PermissionLevel = extensions?.GetValueOrDefault("Privileges"),
                                        Methods = methods?.ToImmutableList(),
                                        Password =
                                            extensions?.GetValueOrDefault("Password")
                                            ?? (extensions?.GetValueOrDefault("WebserverAllowed") == "Yes"
                                                ? extensions?.GetValueOrDefault("PasswordStrong")
                                                : null)
                                            ?? (extensions?.GetValueOrDefault("WebserverAllowed") == "No"
                                                ? extensions?.GetValueOrDefault("PasswordWeak")
                                                : null),
                                        StatAllowed = extensions?.GetValueOrDefault("STATAllowed"),
                                        WebserverAllowed = extensions?.GetValueOrDefault("WebserverAllowed")
                                    }
                                };
                            });

                        // Same empty rule as the patient list. Both sequences are deferred and are
                        // projected again when the list is built.
                        if ((operators == null || !operators.Any())
                            && (deletedOperators == null || !deletedOperators.Any()))
                        {
                            // Returned whether or not the backend asked for a clear.
                            return PoctOperatorList.Empty;
                        }

                        // With NeedClearList the deleted operators are dropped, just as deleted
                        // patients are.
                        return result.NeedClearList
                            ? new PoctOperatorList(operators, 10)
                            : new PoctOperatorList(operators, deletedOperators, 10);
                    }
                });

            // Comment loader. Unlike the patient and operator lists, there is no empty shortcut,
            // and the clear flag goes straight into the list constructor.
            CommandActions.TryAdd(typeof(LoadCommentList).FullName,
                async deviceId =>
                {
                    return await LoadCommentListAction();
                    
                    async Task<PoctCommentList> LoadCommentListAction()
                    {
                        // result.Comments is projected without a null check.
                        var result = await client.GetCommentsAsync(deviceId);

                        // Every comment is passed on, with its removal flag, so the device can
                        // drop removed entries.
                        var comments = result.Comments
                            .Select(x => new PoctComment(x.Comment, x.IsRemoved));

                        // The projection is passed as a deferred sequence, so PoctCommentList
                        // enumerates it.
                        return new PoctCommentList(comments, result.NeedClearList);
                    }
                });

            // Unlock poll. It only reads the backend status. The actual unlock is reported later
            // through the SaveDeviceStatus handler.
            CommandActions.TryAdd(typeof(LoadUnlock).FullName,
                async deviceId =>
                {
                    return await LoadUnlockAction();
                    
                    // Returns a command only while the backend reports Unlocking. Any other
                    // status, a null response or an exception gives null, which sends nothing.
                    async Task<PoctUnlock?> LoadUnlockAction()
                    {
                        try
                        {
                            // A read-only status query with no side effect on the backend.
                            var unlockStatusResponse = await client.GetUnlockStatusAsync(deviceId);
                            // With a null response the null-conditional comparison is false, so
                            // execution falls through to return null.
                            if (unlockStatusResponse?.Status == UnlockDeviceStatusResponseStatus.Unlocking)
                            {
                                // An empty command object. Its presence alone asks the device to
                                // unlock.
                                return new PoctUnlock();
                            }
                        }
                        catch
                        {
                        }
                        
                        // Reached after any other status, a null response or a caught exception.
                        return null;
                    }
                });
            
            // Lock poll. Unlike the unlock poll, it calls the state-changing backend endpoint and
            // not a status query.
            CommandActions.TryAdd(typeof(LoadLock).FullName,
                async deviceId =>
                {
                    return await LoadLockAction();
                    
                    // Calls the backend lock endpoint on every poll. The command goes to the
                    // device only when that call reports Success. Failures are swallowed and give
                    // null.
                    async Task<PoctLock?> LoadLockAction()
                    {
                        try
                        {
                            // This is the same endpoint the SaveDeviceStatus handler calls when
                            // the device reports Locked.
                            var lockDeviceResponse = await client.LockDeviceAsync(deviceId);
                            // Any status other than Success, or a null response, gives no command.
                            if (lockDeviceResponse?.Status == LockDeviceResponseStatus.Success)
                            {
                                return new PoctLock();
                            }
                        }
                        catch
                        {
                        }

                        // Covers both a non-Success status and a swallowed exception.
                        return null;
                    }
                });
            
            // The bool result is boxed to object on return, like every other entry in
            // CommandActions.
            CommandActions.TryAdd(typeof(LoadStartContinuous).FullName,
                async deviceId =>
                {
                    return await LoadStartContinuousAction(deviceId);

                    // Always reports true. No backend call is made.
                    static Task<bool> LoadStartContinuousAction(int deviceId) => Task.FromResult(true);
                });
            
            // QC material loader. Lot numbers and removal flags go to the device through
            // PoctMaterialList.CreateQCList.
            CommandActions.TryAdd(typeof(LoadQCMaterialList).FullName,
                async deviceId =>
                {
                    return await LoadQCMaterialListAction(deviceId);
                    
                    async Task<PoctMaterialList> LoadQCMaterialListAction(int id)
                    {
                        // Despite the Quo name, this list is built for whatever device asked. The
                        // backend flag decides whether the device clears its list first.
                        var result = await client.GetQCMaterialsForQuoAsync(id);
                        // ToList materializes the projection once before it is handed over.
                        // result.QcMaterials is used without a null check.
                        return PoctMaterialList
                            .CreateQCList(result
                                .QcMaterials.Select(x => new PoctMaterial(
                                    x.LotNumber, x.IsRemoved)).ToList(), result.NeedClearList);
                    }
                });
            
            // Test material loader. Same shape as the QC material loader, but built with
            // CreateTestList.
            CommandActions.TryAdd(typeof(LoadTestMaterialList).FullName,
                async deviceId =>
                {
                    return await LoadTestMaterialListAction(deviceId);
                    
                    async Task<PoctMaterialList> LoadTestMaterialListAction(int id)
                    {
                        // Uses the test-material endpoint, which is separate from the QC one.
                        var result = await client.GetTestMaterialsForQuoAsync(id);
                        // The removal flag travels with each lot, so the device can drop lots it
                        // already holds.
                        return PoctMaterialList
                            .CreateTestList(result
                                .TestMaterials.Select(x => new PoctMaterial(
                                    x.LotNumber, x.IsRemoved)).ToList(), result.NeedClearList);
                    }
                });

            // Sight configuration is built from three keys of the same generic configuration the
            // LoadConfiguration loader forwards whole.
            CommandActions.TryAdd(typeof(LoadSightConfig).FullName,
                async deviceId =>
                {
                    return await LoadSightConfigAction(deviceId);
                    
                    // Any exception, including one from a missing configuration key, gives null,
                    // so no configuration is sent.
                    async Task<PoctSightConfig?> LoadSightConfigAction(int id)
                    {
                        try
                        {
                            // The same client call as the generic configuration loader. Only three
                            // keys are picked out here.
                            var response = await client.GetConfigurationAsync(id);
                            // A missing response or configuration map gives no command, not an
                            // empty configuration.
                            if (response?.Configuration == null)
                            {
                                return null;
                            }

                            // The values pass through as raw configuration strings. No parsing or
                            // range check is done.
                            return new PoctSightConfig
                            {
                                LogoutMin = response.Configuration["logout"],
                                Language = response.Configuration["language"],
                                Units = response.Configuration["units"],
                            };
                        }
                        catch
                        {
                        }

                        return null;
                    }
                });
            
            // The Sight QCs loader needs no mapping, because the client already returns the
            // protocol type.
            CommandActions.TryAdd(typeof(LoadSightQCs).FullName,
                async deviceId =>
                {
                    return await LoadSightQCsAction(deviceId);
                    
                    // All the Sight loaders below share one rule: a backend failure is swallowed
                    // and yields null, meaning no command this round.
                    async Task<PoctSightQCs?> LoadSightQCsAction(int id)
                    {
                        try
                        {
                            // Returned as is. A null from the client passes through as no command.
                            return await client.GetSightQCsAsync(id);
                        }
                        catch
                        {
                        }

                        return null;
                    }
                });
            
            // Reference ranges are returned unchanged from the client.
            CommandActions.TryAdd(typeof(LoadSightReferenceRanges).FullName,
                async deviceId =>
                {
                    return await LoadSightReferenceRangesAction(deviceId);
                    
                    async Task<PoctSightReferenceRanges?> LoadSightReferenceRangesAction(int id)
                    {
                        try
                        {
                            // Any exception leaves the try and ends at the null below.
                            return await client.GetSightReferenceRangesAsync(id);
                        }
                        catch
                        {
                        }

                        return null;
                    }
                });

            // This command and the other Sight clear, reset and lockout commands below are
            // reachable only through CommandActions, since their PoctCommands slots are null.
            CommandActions.TryAdd(typeof(LoadSightClearOperators).FullName,
                async deviceId =>
                {
                    return await LoadSightClearOperatorsAction(deviceId);
                    
                    async Task<PoctSightClearOperators?> LoadSightClearOperatorsAction(int id)
                    {
                        try
                        {
                            // The client returns the finished command object, or null when there
                            // is nothing to send.
                            return await client.GetSightClearOperatorsAsync(id);
                        }
                        catch
                        {
                        }

                        return null;
                    }
                });
            
            // Reachable only through CommandActions. The LoadSightClearResults slot in
            // PoctCommands is null.
            CommandActions.TryAdd(typeof(LoadSightClearResults).FullName,
                async deviceId =>
                {
                    return await LoadSightClearResultsAction(deviceId);
                    
                    async Task<PoctSightClearAllResults?> LoadSightClearResultsAction(int id)
                    {
                        try
                        {
                            // The backend decides whether a clear is pending. This wrapper only
                            // passes its answer on.
                            return await client.GetSightClearResultsAsync(id);
                        }
                        catch
                        {
                        }

                        return null;
                    }
                });

            // Lockout with reason is also registered only in CommandActions.
            CommandActions.TryAdd(typeof(LoadSightLockoutWithReason).FullName,
                async deviceId =>
                {
                    return await LoadSightLockoutWithReasonAction(deviceId);
                    
                    async Task<PoctSightLockoutWithReason?> LoadSightLockoutWithReasonAction(int id)
                    {
                        try
                        {
                            // The reason text, if any, comes from the backend object unchanged.
                            return await client.GetSightLockoutWithReasonAsync(id);
                        }
                        catch
                        {
                        }

                        return null;
                    }
                });
            
            // Configuration reset, registered only in CommandActions.
            CommandActions.TryAdd(typeof(LoadSightResetConfig).FullName,
                async deviceId =>
                {
                    return await LoadSightResetConfigAction(deviceId);
                    
                    async Task<PoctSightResetConfig?> LoadSightResetConfigAction(int id)
                    {
                        try
                        {
                            // A thrown call is caught and turned into the null below, so a backend
                            // outage sends no reset.
                            return await client.GetSightResetConfigAsync(id);
                        }
                        catch
                        {
                        }

                        return null;
                    }
                });
            
            // Reference range reset, registered only in CommandActions. The type and command names
            // are used with their spelling as declared.
            CommandActions.TryAdd(typeof(LoadSightResetRegerenceRanges).FullName,
                async deviceId =>
                {
                    return await LoadSightResetRegerenceRangesAction(deviceId);
                    
                    async Task<PoctSightResetRegerenceRanges?> LoadSightResetRegerenceRangesAction(int id)
                    {
                        try
                        {
                            // The client method name uses a different spelling from the command
                            // type. Both are used as they stand.
                            return await client.GetSightResetReferenceRangesAsync(id);
                        }
                        catch
                        {
                        }

                        return null;
                    }
                });

            // Vendor lockout release, registered only in CommandActions.
            CommandActions.TryAdd(typeof(LoadSightReleaseVendorLockout).FullName,
                async deviceId =>
                {
                    return await LoadSightReleaseVendorLockoutAction(deviceId);
                    
                    async Task<PoctSightReleaseVendorLockout?> LoadSightReleaseVendorLockoutAction(int id)
                    {
                        try
                        {
                            // Passed through unchanged. Null means nothing to release this round.
                            return await client.GetSightReleaseVendorLockoutAsync(id);
                        }
                        catch
                        {
                        }

                        return null;
                    }
                });

            // Telrivel configuration, read from the same generic configuration as the Sight
            // configuration but through different keys.
            CommandActions.TryAdd(typeof(LoadTelrivelConfig).FullName,
                async deviceId =>
                {
                    return await LoadTelrivelConfigAction(deviceId);
                    
                    // Same rule as the Sight configuration. The four keys must all be present, or
                    // the whole command is dropped.
                    async Task<PoctTelrivelConfig?> LoadTelrivelConfigAction(int id)
                    {
                        try
                        {
                            // Fetched fresh on each call, with no caching between polls.
                            var response = await client.GetConfigurationAsync(id);
                            if (response?.Configuration == null)
                            {
                                return null;
                            }

                            // The four values are copied without conversion or validation.
                            return new PoctTelrivelConfig
                            {
                                DstEnabled = response.Configuration["dstEnabled"],
                                DateFormat = response.Configuration["dateFormat"],
                                TimeFormat = response.Configuration["timeFormat"],
                                RequireDblEntryManSimpleIdsEnabled =
                                    response.Configuration["requireDblEntryManSimpleIdsEnabled"]
                            };
                        }
                        catch
                        {
                        }

                        return null;
                    }
                });
            
            // The order is positional. The null slots mark commands this mapper does not offer
            // through PoctCommands, though some of them are still registered in CommandActions.
            return new PoctCommands(
                deviceIdOuter,
                protocolCapabilities.GetFilteredCapability<SaveHello>(
                    new SaveHello(async (deviceId, x) =>
                    {
                        // The device serial and unique id are recorded together with the connector
                        // name, so the backend can tell which connector saw the device.
                        var deviceInfo = new DeviceInfoRequest
                        {
                            SerialNumber = x.Device.SerialId,
                            ConnectorName = connectorName,
                            UniqueDeviceIdentifier = x.Device.DeviceId
                        };
                        // No try/catch here, so a failing backend call surfaces to whoever invokes
                        // the handler.
                        await client.SaveDeviceInfoAsync(deviceId, deviceInfo);
                    })),
                protocolCapabilities.GetFilteredCapability<SavePatientObservation>(
                    new SavePatientObservation(async (deviceId, patientObservations) =>
                    {
                        // A null batch is ignored. Null entries and entries with no observations
                        // inside a batch are skipped one by one.
                        if (patientObservations == null)
                        {
                            // A null batch returns before any backend call.
                            return;
                        }
                        
                        // Need to reverse because of device start to send in order from latest to oldest
                        patientObservations.Reverse();
                        // Entries are saved one at a time and each save is awaited before the
                        // next, so an exception stops the rest of the batch.
                        foreach (var patientObservation in patientObservations)
                        {
                            // TrueForAll matches an empty list, so the element-0 indexing below
                            // needs at least one observation.
                            if (patientObservation?.Observations == null || patientObservation.Observations.Count == 0)
                            {
                                // Skipped entries do not affect the others in the batch.
                                continue;
                            }

                            // Each model property is filled only when every observation matches
                            // that model's codes, so a mixed batch leaves all of them null. A lone
                            // INR observation, for example, sets only XpreciaPrimeValue. Without a
                            // device time, the current instant is used with a zero offset.
                            // "mmol/mol" is rewritten to "mmol/mol IFCC" before the Unit enum
                            // lookup, comments are joined with CRLF, and StatMode is true only for
                            // Urgent.
                            var testValue = new TestValue
                            {
                                CompleteTestDate = patientObservation.ObservationDateTime?.ToOffsetDateTime() ?? SystemClock.Instance.GetCurrentInstant().ToDateTimeOffset().ToOffsetDateTime(),
                                QuoTestValue = patientObservation.Observations.TrueForAll(r => r.ObservationIdDN == QUO_CODE_HBA1C) 
                                    ? new QuoTestValue
                                    {
                                        HemoglobinA1c = patientObservation.Observations[0].Value,
                                        Unit = EnumMemberParser.GetEnumByMember<Unit>(patientObservation.Observations[0].Unit == "mmol/mol" ? "mmol/mol IFCC" : patientObservation.Observations[0].Unit),
                                        InstrumentFlag = patientObservation.Observations[0].Interpretation
                                    } : null,
                                MiraVoValue = patientObservation.Observations.TrueForAll(r => _miraVoCodes.Contains(r.ObservationId)) ? GetSight(patientObservation.Observations) : null,
                                TelrozoResponseValue = patientObservation.Observations.TrueForAll(r => r.ObservationIdDN == EKFRESPONSE_CODE_LAC) 
                                    ? new TelrozoResponseValue
                                    {
                                        LacticAcid = patientObservation.Observations[0].Value,
                                        Unit = EnumMemberParser.GetEnumByMember<Unit>(patientObservation.Observations[0].Unit),
                                        InstrumentFlag = patientObservation.Observations[0].Interpretation
                                    } : null,
                                TelrivelValue = patientObservation.Observations.TrueForAll(r => _telrivelCodes.Contains(r.ObservationId)) ? GetTelrivel(patientObservation.Observations) : null,
                                XpreciaPrimeValue = patientObservation.Observations.TrueForAll(r => _xpreciaPrimeCodes.Contains(r.ObservationId)) ? GetXpreciaPrime(patientObservation.Observations) : null,
                                LotNumber = patientObservation.Reagent?.LotNumber,
                                OperatorLis = patientObservation.Operator?.Id,
                                PatientPid = patientObservation.Patient?.PID,
                                PatientSurname = patientObservation.Patient?.FamilyName,
                                PatientName = patientObservation.Patient?.GivenName,
                                PatientDOB = patientObservation.Patient?.BirthDate,
                                Comment = patientObservation.Comments != null ? string.Join("\r\n", patientObservation.Comments) : null,
                                StatMode = (patientObservation.ServiceStatus == PoctObservationServiceStatus.Urgent),
                            };
                            
                            // The specimen id is kept only for Telrivel results.
                            if (testValue.TelrivelValue != null)
                            {
                                // Set after construction because it depends on TelrivelValue
                                // having been built above.
                                testValue.SpecimenId = patientObservation.Specimen?.Id;
                            }

                            // Telrivel results with a QC flag go to the QC endpoint with a
                            // reduced field set. Patient fields are not sent there.
                            if (IsTelrivelQcTest(testValue))
                            {
                                // Built from fields already copied into testValue, so the QC
                                // request carries the same date, lot, operator and comment.
                                var qcResultRequest = new QCTestValueRequest
                                {
                                    TelrivelValue = testValue.TelrivelValue,
                                    CompleteTestDate = testValue.CompleteTestDate,
                                    LotNumber = testValue.LotNumber,
                                    OperatorLis = testValue.OperatorLis,
                                    Comment = testValue.Comment
                                };
                                
                                // Only Telrivel results can reach this branch, because
                                // IsTelrivelQcTest returns false when TelrivelValue is null.
                                await client.SaveQCResultAsync(deviceId, qcResultRequest);
                            }
                            else
                            {
                                // Unlike the non-patient path, nothing checks here that a model
                                // value was set, so an entry matching no model is still saved with
                                // only the shared fields.
                                await client.SaveResultAsync(deviceId, testValue);
                            }
                        }
                    })),
                protocolCapabilities.GetFilteredCapability<SaveNonPatientObservation>(
                    new SaveNonPatientObservation(async (deviceId, qcObservations) =>
                    {
                        // A null batch returns before any backend call.
                        if (qcObservations == null)
                        {
                            // Nothing is saved and no alert is raised.
                            return;
                        }
                        
                        // Need to reverse because of device start to send in order from latest to oldest
                        qcObservations.Reverse();
                        // Uploads go one at a time in chronological order. An exception from the
                        // backend ends the rest of the batch.
                        foreach (var qcObservation in qcObservations)
                        {
                            // Entries with no observations are skipped. This check also protects
                            // the element-0 indexing below, since TrueForAll would otherwise match
                            // an empty list.
                            if (qcObservation?.Observations == null || qcObservation.Observations.Count == 0)
                            {
                                // Skipped entries do not stop the rest of the batch.
                                continue;
                            }
                            
                            // Electronic QC is not stored as a QC result. Each pass or fail
                            // observation becomes a device alert instead, and other qualitative
                            // values produce no alert.
                            if (qcObservation.Observations.TrueForAll(v => v.ObservationId == "ELECTRONIC_QC"))
                            {
                                // Collected per entry, so a batch with several electronic QC
                                // entries makes one alerts call per entry.
                                var deviceAlerts = new List<DeviceAlert>();
                                // Each observation in the entry can add its own alert, so two
                                // "Pass" observations give two alerts.
                                foreach (var observation in qcObservation.Observations)
                                {
                                    // Ordinal, case-sensitive comparison, so "PASS" produces no
                                    // alert.
                                    if (observation.QualitativeValue == "Pass")
                                    {
                                        // The popup time uses the observation time when there is
                                        // one, otherwise the current instant at zero offset.
                                        deviceAlerts.Add(new DeviceAlert
                                        {
                                            Message = AlertMessage.DeviceElectronicQCPassed,
                                            PopupTime = qcObservation.ObservationDateTime?.ToOffsetDateTime() ?? SystemClock.Instance.GetCurrentInstant().ToDateTimeOffset().ToOffsetDateTime()
                                        });
                                        // Skips the "Fail" check for this observation.
                                        continue;
                                    }

                                    // Also case-sensitive. Any other qualitative value adds
                                    // nothing.
                                    if (observation.QualitativeValue == "Fail")
                                    {
                                        // Same popup-time rule as the pass alert.
                                        deviceAlerts.Add(new DeviceAlert
                                        {
                                            Message = AlertMessage.DeviceElectronicQCFailed,
                                            PopupTime = qcObservation.ObservationDateTime?.ToOffsetDateTime() ?? SystemClock.Instance.GetCurrentInstant().ToDateTimeOffset().ToOffsetDateTime()
                                        });
                                    }
                                }

                                // The alerts endpoint is called only when at least one alert was
                                // produced.
                                if (deviceAlerts.Count > 0)
                                {
                                    // Called at most once per electronic QC entry.
                                    await client.SaveAlertsAsync(deviceId, deviceAlerts);
                                }
                                
                                // The electronic QC entry is fully handled here and never reaches
                                // the QC result path.
                                continue;
                            }

                            // Like the patient mapping, but with MachineLevel and LotLevel taken
                            // from ControlLevel and the lot number from ControlLotNumber rather
                            // than the reagent. Telrivel values have no field here, so a
                            // Telrivel-only QC entry ends up with all four model fields null.
                            var qcResult = new QCTestValueRequest
                            {
                                Quotest = qcObservation.Observations.TrueForAll(r => r.ObservationIdDN == QUO_CODE_HBA1C)
                                    ? new QuoTestValue
                                    {
                                        HemoglobinA1c = qcObservation.Observations[0].Value,
                                        Unit = EnumMemberParser.GetEnumByMember<Unit>(qcObservation.Observations[0].Unit == "mmol/mol" ? "mmol/mol IFCC" : qcObservation.Observations[0].Unit),
                                        MachineLevel = qcObservation.ControlLevel,
                                        InstrumentFlag = qcObservation.Observations[0].Interpretation
                                    } : null,
                                MiraVo = qcObservation.Observations.TrueForAll(r => _miraVoCodes.Contains(r.ObservationId)) ? GetSight(qcObservation.Observations) : null,
                                TelrozoResponseValue = qcObservation.Observations.TrueForAll(r => r.ObservationIdDN == EKFRESPONSE_CODE_LAC) 
                                    ? new TelrozoResponseValue
                                    {
                                        LacticAcid = qcObservation.Observations[0].Value,
                                        Unit = EnumMemberParser.GetEnumByMember<Unit>(qcObservation.Observations[0].Unit),
                                        MachineLevel = qcObservation.ControlLevel,
                                        InstrumentFlag = qcObservation.Observations[0].Interpretation
                                    } : null,
                                XpreciaPrimeValue = qcObservation.Observations.TrueForAll(r => _xpreciaPrimeCodes.Contains(r.ObservationId)) ? GetXpreciaPrime(qcObservation.Observations) : null,
                                CompleteTestDate = qcObservation.ObservationDateTime?.ToOffsetDateTime() ?? SystemClock.Instance.GetCurrentInstant().ToDateTimeOffset().ToOffsetDateTime(),
                                LotNumber = qcObservation.ControlLotNumber,
                                OperatorLis = qcObservation.Operator?.Id,
                                Comment = qcObservation.Comments != null ? String.Join("\r\n", qcObservation.Comments) : null,
                                LotLevel = qcObservation.ControlLevel
                            };

                            // A batch entry that matches no supported model is skipped; the rest
                            // of the batch is still saved.
                            if (qcResult.Quotest == null && qcResult.MiraVo == null && qcResult.TelrozoResponseValue == null && qcResult.XpreciaPrimeValue == null)
                            {
                                // For example, a Telrivel-only entry matches none of the four
                                // checks and is skipped here.
                                continue;
                            }
                           
                            // Awaited in turn, so entries reach the backend in the order of the
                            // reversed batch.
                            await client.SaveQCResultAsync(deviceId, qcResult);
                        }
                    })),
                protocolCapabilities.GetFilteredCapability<LoadCurrentDateTime>(
                    new LoadCurrentDateTime(() =>
                    {
                        // The zone is resolved for deviceIdOuter, the device this command set was
                        // built for, on every call. It is not resolved for the id the call is made
                        // with.
                        return SystemClock.Instance.GetCurrentInstant()
                            .InZone(timezoneSource.GetZoneOrDefault(deviceIdOuter));
                    })
                ),
                protocolCapabilities.GetFilteredCapability<SaveEvents>(
                    new SaveEvents(async (deviceId, events) =>
                    {
                        // Events is dereferenced without a null check, so callers must pass a
                        // list.
                        if (events.Count == 0)
                        {
                            // An empty list makes no backend call.
                            return;
                        }
                        
                        // Each event becomes exactly one alert, so the list passed to
                        // SaveAlertsAsync is never empty here.
                        var deviceAlerts = events.Select(deviceEvent =>
                        {
                            // Picks the first AlertMessage name starting with "Device" whose
                            // remainder appears in the event text, after spaces are removed from
                            // the text, ignoring case. "DeviceLowBattery" would match "Low
                            // battery". Names are tried in Enum.GetNames order, so a shorter name
                            // that is contained in a longer one can win.
                            var alertMessage = Enum.GetNames(typeof(AlertMessage))
                                .Where(name => name.StartsWith("Device"))
                                .FirstOrDefault(name =>
                                {
                                    // Replace removes every "Device" inside the enum name, not
                                    // just the prefix. The description has all spaces removed
                                    // before the case-insensitive search. Description is
                                    // dereferenced without a null check.
                                    return deviceEvent.Description.Replace(" ", "")
                                        .Contains(name.Replace("Device", ""), StringComparison.OrdinalIgnoreCase);
                                });

                            // An unmatched event becomes a generic instrument-status alert that
                            // carries the raw description, so its text is not lost. A matched
                            // event sends only the enum value.
                            return new DeviceAlert
                            {
                                Message = alertMessage?.ToEnum<AlertMessage>() ?? AlertMessage.DeviceInstrumentStatus,
                                PopupTime = deviceEvent.DateTime?.ToOffsetDateTime() ?? SystemClock.Instance.GetCurrentInstant().ToDateTimeOffset().ToOffsetDateTime(),
                                RawMessage = alertMessage == null ? deviceEvent.Description : null
                            };
                        }).ToList();

                        // Unlike the status handler, this call is not wrapped in try/catch, so a
                        // backend failure propagates.
                        await client.SaveAlertsAsync(deviceId, deviceAlerts);
                    })
                ),
                protocolCapabilities.GetFilteredCapability<SaveDeviceStatus>(
                    new SaveDeviceStatus(async (deviceId, x) =>
                    {
                        // The catch is empty, so the handler completes normally even when the
                        // backend rejects the call.
                        try
                        {
                            // A Locked status is mirrored to the backend lock endpoint. InProgress
                            // and UnlockSucceeded are mirrored to the unlock endpoint. Other
                            // conditions are ignored, and backend failures are swallowed so status
                            // handling never throws.
                            if (x.Condition == PoctDeviceStatusCondition.Locked)
                            {
                                // Device locked
                                await client.LockDeviceAsync(deviceId);
                                // Stops here, so a Locked status never reaches the unlock check
                                // below.
                                return;
                            }

                            // Both conditions lead to the same unlock call. Other conditions make
                            // no backend call.
                            if (x.Condition == PoctDeviceStatusCondition.InProgress || x.Condition == PoctDeviceStatusCondition.UnlockSucceeded)
                            {
                                // The response is not inspected.
                                await client.UnlockDeviceAsync(deviceId);
                            }    
                        }
                        catch
                        {
                        }
                    })
                ),
                protocolCapabilities.GetFilteredCapability<LoadConfiguration>(
                    new LoadConfiguration(async deviceId => {
                        // Same mapping as the LoadConfiguration entry in CommandActions, but bound
                        // to this call's client.
                        var result = await client.GetConfigurationAsync(deviceId);
                        // The whole configuration map goes to the device unchanged.
                        return new PoctConfig { ConfigValues = result.Configuration };
                    })
                ),
                protocolCapabilities.GetFilteredCapability<LoadCommentList>(
                    new LoadCommentList(async deviceId => {
                        // Same as the comment loader in CommandActions.
                        var result = await client.GetCommentsAsync(deviceId);

                        // Deferred projection. PoctCommentList enumerates it.
                        var comments = result.Comments
                            .Select(x => new PoctComment(x.Comment, x.IsRemoved));

                        // The backend clear flag is passed through unchanged.
                        return new PoctCommentList(comments, result.NeedClearList);
                    })
                ),
                protocolCapabilities.GetFilteredCapability<LoadPatientList>(
                    new LoadPatientList(async deviceId => {
                        // Mirrors the patient list loader in CommandActions. Keep both copies in
                        // step.
                        var result = await client.GetPatientsAsync(deviceId);
                        // Telrivel replaces this with 20 and XpreciaPrime with 40. Any other
                        // device type keeps 25.
                        var patientNameTruncateValue = PATIENT_TRUNCATE_DEFAULT_VALUE;
                        // A listed device type always has the patient key here, so the out value
                        // is never reset to 0 for the two shown models.
                        if (_truncateConstraints
                            .TryGetValue(result.DeviceType, 
                                out var truncateConstraints))
                        {
                            truncateConstraints
                                .TryGetValue(PATIENT_TRUNCATE_NAME_KEY, out patientNameTruncateValue);
                        }

                        // Worked example with Telrivel's 20 and a patient "Anna Smith" with no
                        // middle name: two parts give (20 - 1) / 2 = 9 per part, so both names fit
                        // and the joined name is "Anna Smith".
                        var patients = result.Patients?
                            .Where(x => !x.Deleted)
                            .Select(x => new PoctPatient
                            {
                                PID = x.Pid,
                                Name = NameJoinWithTruncate(patientNameTruncateValue, out var characterPerName, 
                                    x.Name, x.MiddleName, x.LastName),
                                GivenName = x.Name?.Truncate(characterPerName),
                                MiddleName = x.MiddleName?.Truncate(characterPerName),
                                FamilyName = x.LastName?.Truncate(characterPerName),
                                BirthDate = x.BirthDate
                            });

                        // Deleted patients use the same widths as active ones.
                        var deletedPatients = result.Patients?
                            .Where(x => x.Deleted)
                            .Select(x => new PoctPatient
                            {
                                PID = x.Pid,
                                Name = NameJoinWithTruncate(patientNameTruncateValue, out var charactersPerName, 
                                    x.Name, x.MiddleName, x.LastName),
                                GivenName = x.Name?.Truncate(charactersPerName),
                                MiddleName = x.MiddleName?.Truncate(charactersPerName),
                                FamilyName = x.LastName?.Truncate(charactersPerName),
                                BirthDate = x.BirthDate
                            });

                        // Any() runs the projections once for the check. The list constructor runs
                        // them again.
                        if ((patients == null || !patients.Any())
                            && (deletedPatients == null || !deletedPatients.Any()))
                        {
                            // Shared empty instance, returned whatever the clear flag says.
                            return PoctPatientList.Empty;
                        }

                        // With NeedClearList the deleted patients are left out.
                        return result.NeedClearList
                            ? new PoctPatientList(patients, 10)
                            : new PoctPatientList(patients, deletedPatients, 10);
                    })
                ),
                protocolCapabilities.GetFilteredCapability<LoadOperatorList>(
                    new LoadOperatorList(async deviceId => {
                    // Mirrors the operator list loader in CommandActions. Changes to truncation or
                    // the password rules must be made in both places.
                    var result = await client.GetOperatorsAsync(deviceId);
                        
                        // Replaced by 20 for Telrivel or 40 for XpreciaPrime.
                        var operatorNameTruncateValue = OPERATOR_TRUNCATE_DEFAULT_VALUE;
                        // A zero here selects the shared per-part width in the FirstName and
                        // LastName expressions below.
                        var firstNameTruncateValue = 0;
                        // For XpreciaPrime this stays 0 after the lookup, because that model has
                        // no last-name key.
                        var lastNameTruncateValue = 0;
                        // Unlisted device types keep 25 and two zeros.
                        if (_truncateConstraints.TryGetValue(result.DeviceType, out var truncateConstraints))
                        {
                            // The operator budget feeds NameJoinWithTruncate.
                            truncateConstraints
                                .TryGetValue(OPERATOR_TRUNCATE_NAME_KEY, out operatorNameTruncateValue);
                            // Telrivel sets 20. XpreciaPrime has no such key, so its out value is
                            // reset to 0.
                            truncateConstraints
                                .TryGetValue(OPERATOR_TRUNCATE_FIRST_NAME_KEY, out firstNameTruncateValue);
                            // Telrivel sets 40, which can be wider than the joined name budget
                            // allows per part.
                            truncateConstraints
                                .TryGetValue(OPERATOR_TRUNCATE_LAST_NAME_KEY, out lastNameTruncateValue);
                        }
                        
                        // Worked example for XpreciaPrime with three name parts: (40 - 2) / 3 = 12
                        // per part, and since the first and last name limits are 0, every name
                        // field is cut to 12.
                        var operators = result.Operators?
                            .Where(x => !x.Deleted)
                            .Select(x =>
                            {
                                // Extensions may be null, and each lookup below tolerates that.
                                var extensions = x.Extensions;
                                // GetValueOrDefault returns null for a missing key, which leaves
                                // Methods null.
                                string? methodsRawValues = extensions?.GetValueOrDefault("Methods");
                                // Null and an empty list are different outcomes, and only parsing
                                // produces an empty list.
                                List<string>? methods = null;
                                if (methodsRawValues != null)
                                {
                                    try
                                    {
                                        // A JSON array string gives one entry per element. Text
                                        // that is not valid JSON throws into the catch.
                                        methods = JsonConvert.DeserializeObject<List<string>>(methodsRawValues);
                                    }
                                    catch
                                    {
                                        // The raw text becomes the only method.
                                        methods = new List<string>()
                                        {
                                            methodsRawValues
                                        };
                                    }
                                }

                                // characterPerName is 0 only when all three name parts are null or
                                // empty.
                                var name = NameJoinWithTruncate(operatorNameTruncateValue, out var characterPerName,
                                    x.Name, x.MiddleName, x.LastName);
                                
                                // Same password precedence and UTC-midnight expiry as the
                                // CommandActions operator loader.
                                return new PoctOperator
                                {
                                    Id = x.Id,
                                    Name = name,
                                    FirstName = x.Name?.Truncate(firstNameTruncateValue == 0 
                                        ? characterPerName : firstNameTruncateValue),
                                    MiddleName = x.MiddleName?.Truncate(characterPerName),
                                    LastName = x.LastName?.Truncate(lastNameTruncateValue == 0 
                                        ? characterPerName : lastNameTruncateValue),
                                    AccessControl = new PoctAccessControl
                                    {
                                        ExpirationDate = x.ExpireDate.At(LocalTime.Midnight).InUtc(),
                                        PermissionLevel = extensions?.GetValueOrDefault("Privileges"),
                                        Methods = methods?.ToImmutableList(),
                                        Password =
                                            extensions?.GetValueOrDefault("Password")
                                            ?? (extensions?.GetValueOrDefault("WebserverAllowed") == "Yes"
                                                ? extensions?.GetValueOrDefault("PasswordStrong")
                                                : null)
                                            ?? (extensions?.GetValueOrDefault("WebserverAllowed") == "No"
                                                ? extensions?.GetValueOrDefault("PasswordWeak")
                                                : null),
                                        StatAllowed = extensions?.GetValueOrDefault("STATAllowed"),
                                        WebserverAllowed = extensions?.GetValueOrDefault("WebserverAllowed")
                                    }
                                };
                            });

                        // Deleted operators are cut only to the shared per-part width.
                        var deletedOperators = result.Operators?
                            .Where(x => x.Deleted)
                            .Select(x =>
                            {
                                // Methods handling matches the active-operator projection.
                                var extensions = x.Extensions;
                                string? methodsRawValues = extensions?.GetValueOrDefault("Methods");
                                List<string>? methods = null;
                                if (methodsRawValues != null)
                                {
                                    try
                                    {
                                        methods = JsonConvert.DeserializeObject<List<string>>(methodsRawValues);
                                    }
                                    catch
                                    {
                                        methods = new List<string>()
                                        {
                                            methodsRawValues
                                        };
                                    }
                                }
                                
                                // Same operator budget, so deleted and active joined names line
                                // up.
                                var name = NameJoinWithTruncate(operatorNameTruncateValue, 
                                    out var charactersPerName,
                                    x.Name, x.MiddleName, x.LastName);

                                // No separate first or last name limit is applied here.
                                return new PoctOperator
                                {
                                    Id = x.Id,
                                    Name = name,
                                    FirstName = x.Name?.Truncate(charactersPerName),
                                    MiddleName = x.MiddleName?.Truncate(charactersPerName),
                                    LastName = x.LastName?.Truncate(charactersPerName),
                                    AccessControl = new PoctAccessControl
                                    {
                                        ExpirationDate = x.ExpireDate.At(LocalTime.Midnight).InUtc(),
                                        PermissionLevel = extensions?.GetValueOrDefault("Privileges"),
                                        Methods = methods?.ToImmutableList(),
                                        Password =
                                            extensions?.GetValueOrDefault("Password")
                                            ?? (extensions?.GetValueOrDefault("WebserverAllowed") == "Yes"
                                                ? extensions?.GetValueOrDefault("PasswordStrong")
                                                : null)
                                            ?? (extensions?.GetValueOrDefault("WebserverAllowed") == "No"
                                                ? extensions?.GetValueOrDefault("PasswordWeak")
                                                : null),
                                        StatAllowed = extensions?.GetValueOrDefault("STATAllowed"),
                                        WebserverAllowed = extensions?.GetValueOrDefault("WebserverAllowed")
                                    }
                                };
                            });

                        // The empty list is returned only when both the active and the deleted
                        // sequences yield nothing.
                        if ((operators == null || !operators.Any())
                            && (deletedOperators == null || !deletedOperators.Any()))
                        {
                            // Shared empty instance.
                            return PoctOperatorList.Empty;
                        }

                        // With NeedClearList the deleted operators are omitted.
                        return result.NeedClearList
                            ? new PoctOperatorList(operators, 10)
                            : new PoctOperatorList(operators, deletedOperators, 10);
                    })
                ),
                protocolCapabilities.GetFilteredCapability<LoadQCMaterialList>(
                    new LoadQCMaterialList(async deviceId =>
                    {
                        // Same endpoint and mapping as the QC material entry in CommandActions.
                        var result = await client.GetQCMaterialsForQuoAsync(deviceId);
                        // The removal flag and the clear flag both pass through unchanged.
                        return PoctMaterialList
                            .CreateQCList(result
                                .QcMaterials.Select(x => new PoctMaterial(x.LotNumber, x.IsRemoved)).ToList(), result.NeedClearList);
                    })
                ),
                protocolCapabilities.GetFilteredCapability<LoadTestMaterialList>(
                    new LoadTestMaterialList(async deviceId =>
                    {
                        // Test materials use their own endpoint.
                        var result = await client.GetTestMaterialsForQuoAsync(deviceId);
                        // Built with CreateTestList, unlike the QC list above.
                        return PoctMaterialList
                            .CreateTestList(result
                                .TestMaterials.Select(x => new PoctMaterial(x.LotNumber, x.IsRemoved)).ToList(), result.NeedClearList);
                    })
                ),
                protocolCapabilities.GetFilteredCapability<LoadStartContinuous>(
                    new LoadStartContinuous(async deviceId => await Task.FromResult(true))
                ),
                protocolCapabilities.GetFilteredCapability<LoadUnlock>(
                    new LoadUnlock(async deviceId =>
                    {
                        // Same polling rule as the CommandActions unlock loader.
                        try
                        {
                            // Reads the status only and changes nothing on the backend.
                            var unlockStatusResponse = await client.GetUnlockStatusAsync(deviceId);
                            // A null response compares false and falls through.
                            if (unlockStatusResponse?.Status == UnlockDeviceStatusResponseStatus.Unlocking)
                            {
                                // The empty command signals an unlock.
                                return new PoctUnlock();
                            }
                        }
                        catch
                        {
                        }
                        // Covers a non-Unlocking status, a null response and a swallowed
                        // exception.
                        return null;
                    })
                ),
                protocolCapabilities.GetFilteredCapability<LoadLock>(
                    new LoadLock(async deviceId =>
                    {
                        // Same rule as the CommandActions lock loader.
                        try
                        {
                            // This call changes backend state on each poll.
                            var lockDeviceResponse = await client.LockDeviceAsync(deviceId);
                            // Only Success produces a command.
                            if (lockDeviceResponse?.Status == LockDeviceResponseStatus.Success)
                            {
                                // The empty command signals a lock.
                                return new PoctLock();
                            }
                        }
                        catch
                        {
                        }

                        // Covers failures and any other status.
                        return null;
                    })
                ),
                null, // LoadSightClearResults
                protocolCapabilities.GetFilteredCapability<LoadSightConfig>(
                    new LoadSightConfig(async deviceId =>
                    {
                        // A missing key throws inside the try, so the whole configuration is
                        // dropped.
                        try
                        {
                            // The same generic configuration the LoadConfiguration handler reads.
                            var response = await client.GetConfigurationAsync(deviceId);
                            // With no map, no command is sent.
                            if (response?.Configuration == null)
                            {
                                // Null here means no configuration this round.
                                return null;
                            }

                            // Three values are copied without conversion.
                            return new PoctSightConfig
                            {
                                LogoutMin = response.Configuration["logout"],
                                Language = response.Configuration["language"],
                                Units = response.Configuration["units"],
                            };
                        }
                        catch
                        {
                        }

                        // Reached only after an exception.
                        return null;
                    })
                ),
                protocolCapabilities.GetFilteredCapability<LoadSightQCs>(
                    new LoadSightQCs(async deviceId =>
                    {
                        // Failures are swallowed like the other Sight loaders.
                        try
                        {
                            // Passed through unchanged from the client.
                            return await client.GetSightQCsAsync(deviceId);
                        }
                        catch
                        {
                        }

                        // A swallowed failure gives no command.
                        return null;
                    })
                ),
                protocolCapabilities.GetFilteredCapability<LoadSightReferenceRanges>(
                    new LoadSightReferenceRanges(async deviceId =>
                    {
                        // Failures are swallowed like the other Sight loaders.
                        try
                        {
                            // Passed through unchanged.
                            return await client.GetSightReferenceRangesAsync(deviceId);
                        }
                        catch
                        {
                        }

                        // A swallowed failure gives no command.
                        return null;
                    })
                ),
                null, // LoadSightLockoutWithReason
                null, // LoadSightReleaseVendorLockout
                null, // LoadSightResetConfig
                null, // LoadSightClearOperators
                null, // LoadSightResetRegerenceRanges
                protocolCapabilities.GetFilteredCapability<LoadTelrivelConfig>(
                    new LoadTelrivelConfig(async deviceId =>
                    {
                        // All four keys must be present, or the catch drops the command.
                        try
                        {
                            // Fetched again on each call.
                            var response = await client.GetConfigurationAsync(deviceId);
                            // No map means no command.
                            if (response?.Configuration == null)
                            {
                                // Null here means no configuration this round.
                                return null;
                            }

                            // Values are copied as stored in the configuration map.
                            return new PoctTelrivelConfig
                            {
                                DstEnabled = response.Configuration["dstEnabled"],
                                DateFormat = response.Configuration["dateFormat"],
                                TimeFormat = response.Configuration["timeFormat"],
                                RequireDblEntryManSimpleIdsEnabled =
                                    response.Configuration["requireDblEntryManSimpleIdsEnabled"]
                            };
                        }
                        catch
                        {
                        }

                        // Reached only after an exception.
                        return null;
                    })
                ),
                null, // SaveOslerOriginOrderListForPatientQuery
                null, // SaveOslerOriginPatientDemographicsQuery
                null // LoadOslerOriginOrderListForPatient
            );
        }
        
        /// <summary>
        /// Maps each observation to the matching haematology property by its ObservationId. A
        /// repeated id overwrites the earlier value, and an unknown id is skipped.
        /// </summary>
        private static MiraVoValue GetSight(List<PoctObservation> values)
        {
            // Both callers check TrueForAll on a non-empty list first, so they never see this
            // null.
            if (values.Count == 0)
            {
                return null;
            }
            
            // Properties with no matching observation stay at their default.
            var sight = new MiraVoValue();

            foreach (var poctObservation in values)
            {
                // Every lowercase 'u' becomes 'μ', and a unit starting with "10" gets an "x"
                // prefix. For example, "10^3/uL" becomes "x10^3/μL", while "fL" is unchanged. Unit
                // is dereferenced without a null check.
                var value = new MiraVoValueResult
                {
                    Value = poctObservation.Value,
                    Unit = poctObservation.Unit.StartsWith("10")
                        ? "x" + poctObservation.Unit.Replace('u', 'μ')
                        : poctObservation.Unit.Replace('u', 'μ'),
                    Interpretation = poctObservation.Interpretation,
                    Status = poctObservation.Status,
                    CriticalHighLimit = poctObservation.CriticalHighLimit,
                    CriticalLowLimit = poctObservation.CriticalLowLimit,
                    NormalHighLimit = poctObservation.NormalHighLimit,
                    NormalLowLimit = poctObservation.NormalLowLimit
                };
                // Constant string cases compare ordinally, so ids differing only in case fall
                // through with no assignment.
                switch (poctObservation.ObservationId)
                {
                    case MIRAVO_CODE_WBC:
                        sight.Wbc = value;
                        break;
                    case MIRAVO_CODE_RBC:
                        sight.Rbc = value;
                        break;
                    case MIRAVO_CODE_PLT:
                        sight.Plt = value;
                        break;
                    case MIRAVO_CODE_HGB:
                        sight.Hgb = value;
                        break;
                    case MIRAVO_CODE_HCT:
                        sight.Hct = value;
                        break;
                    case MIRAVO_CODE_MCV:
                        sight.Mcv = value;
                        break;
                    case MIRAVO_CODE_RDW:
                        sight.Rdw = value;
                        break;
                    case MIRAVO_CODE_MCH:
                        sight.Mch = value;
                        break;
                    case MIRAVO_CODE_MCHC:
                        sight.Mchc = value;
                        break;
                    // The _P ids go to the percentage properties. Their counterparts without the
                    // suffix go to the count properties.
                    case MIRAVO_CODE_NEUT_P:
                        sight.NeutPercentage = value;
                        break;
                    case MIRAVO_CODE_NEUT:
                        sight.Neut = value;
                        break;
                    case MIRAVO_CODE_LYMPH_P:
                        sight.LymphPercentage = value;
                        break;
                    case MIRAVO_CODE_LYMPH:
                        sight.Lymph = value;
                        break;
                    case MIRAVO_CODE_MONO_P:
                        sight.MonoPercentage = value;
                        break;
                    case MIRAVO_CODE_MONO:
                        sight.Mono = value;
                        break;
                    case MIRAVO_CODE_EOS_P:
                        sight.EosPercentage = value;
                        break;
                    case MIRAVO_CODE_EOS:
                        sight.Eos = value;
                        break;
                    case MIRAVO_CODE_BASO_P:
                        sight.BasoPercentage = value;
                        break;
                    case MIRAVO_CODE_BASO:
                        sight.Baso = value;
                        break;
                }
            }
            
            // Returned even when no case matched, because the caller's filter has already ensured
            // that every id is a known code.
            return sight;
        }

        /// <summary>
        /// A repeated INR or PT observation overwrites the earlier value, and other ids are
        /// ignored.
        /// </summary>
        private static XpreciaPrimeValue GetXpreciaPrime(List<PoctObservation> values)
        {
            // Callers have already ruled out an empty list through their TrueForAll check.
            if (values.Count == 0)
            {
                return null;
            }

            // Inr or Pt stays unset when its observation is absent.
            var xpreciaPrime = new XpreciaPrimeValue();

            foreach (var poctObservation in values)
            {
                // Unlike GetSight, only normal limits are copied, and the unit is passed through
                // without rewriting.
                var value = new XpreciaPrimeValueResult
                {
                    Value = poctObservation.Value,
                    Unit = poctObservation.Unit,
                    Interpretation = poctObservation.Interpretation,
                    Status = poctObservation.Status,
                    NormalHighLimit = poctObservation.NormalHighLimit,
                    NormalLowLimit = poctObservation.NormalLowLimit
                };
                // Constant cases compare ordinally.
                switch (poctObservation.ObservationId)
                {
                    case XPRECIA_PRIME_INR_CODE:
                        xpreciaPrime.Inr = value;
                        break;
                    case XPRECIA_PRIME_PT_CODE:
                        xpreciaPrime.Pt = value;
                        break;
                }
            }
            
            // A batch with only PT yields a value whose Inr is unset.
            return xpreciaPrime;
        }

        /// <summary>
        /// Only the bacterial, viral and severity observations are mapped. The overall QC
        /// observation passes the code filter upstream but is ignored here.
        /// </summary>
        private static TelrivelValue GetTelrivel(List<PoctObservation> values)
        {
            // Callers have already ruled out an empty list.
            if (values.Count == 0)
            {
                return null;
            }
            
            // A code absent from the batch leaves its property unset.
            var telrivel = new TelrivelValue();

            foreach (var poctObservation in values)
            {
                // The quality control overall code matches no case and falls through.
                switch (poctObservation.ObservationId)
                {
                    case TELRIVEL_B_CODE:
                        telrivel.Bacterial = ParseTelrivelValue(poctObservation);
                        break;
                    case TELRIVEL_V_CODE:
                        telrivel.Viral = ParseTelrivelValue(poctObservation);
                        break;
                    case TELRIVEL_S_CODE:
                        telrivel.Severe = ParseTelrivelValue(poctObservation);
                        break;
                }
            }
            
            // Returned with whichever of the three parts were present.
            return telrivel;
        }

        /// <summary>
        /// Expects QualitativeValue shaped as "&lt;text&gt; (&lt;quantity&gt;)" with an optional "
        /// (&lt;flag&gt;)" after it. For "Low (0.12) (QC)", the text is "Low", the quantity "0.12"
        /// and the flag "QC". Any other shape makes the index arithmetic throw, and the caller does
        /// not catch it.
        /// </summary>
        private static TelrivelValueResult ParseTelrivelValue(PoctObservation value)
        {
            // Worked trace for "Low (0.12)": index is 4, Substring(0, 3) gives "Low", Substring(4)
            // gives "(0.12)", and Split gives one token, so the quantity is "0.12" and the flag is
            // null. A missing '(' makes index -1, and the Substring below then throws.
            var index = value.QualitativeValue.IndexOf('(');
            // index - 1 drops the space that sits before the first '('.
            var qualitativeValue = value.QualitativeValue.Substring(0, index - 1);
            // The rest, from the first '(', is split on single spaces. Two tokens mean a flag is
            // present; one token means there is none.
            var splittedValues = value.QualitativeValue.Substring(index).Split(' ');
            // Strips the surrounding brackets by skipping the first character and dropping the
            // last.
            var quantitativeValue = splittedValues[0].Substring(1, splittedValues[0].Length - 2);
            // Three or more tokens also leave the flag null, because only a length of exactly 2 is
            // read.
            string? qcFlag = splittedValues.Length == 2
                ? splittedValues[1].Substring(1, splittedValues[1].Length - 2)
                : null;

            // All three parts stay as strings. The quantity is not parsed as a number.
            return new TelrivelValueResult
            {
                QualitativeValue = qualitativeValue,
                QuantitativeValue = quantitativeValue,
                QcFlag = qcFlag
            };
        }

        /// <summary>
        /// Any single QcFlag marks the whole Telrivel result as quality control, which routes it
        /// to the QC endpoint instead of the patient result endpoint. Bacterial, Viral and Severe
        /// are all dereferenced, so each must have been set by GetTelrivel.
        /// </summary>
        private static bool IsTelrivelQcTest(TestValue value) =>
            value.TelrivelValue != null && (
                value.TelrivelValue.Bacterial.QcFlag != null
                || value.TelrivelValue.Viral.QcFlag != null
                || value.TelrivelValue.Severe.QcFlag != null);
        
        /// <summary>
        /// Splits a shared length budget evenly across the non-empty name parts and joins them with
        /// single spaces. One separator is reserved between each pair of parts before dividing.
        /// With truncateTo 25 and three parts, (25 - 2) / 3 = 7 characters each, so the joined name
        /// is at most 7 * 3 + 2 = 23. With two parts, (25 - 1) / 2 = 12 each, at most 25. With
        /// truncateTo 20 and three parts, (20 - 2) / 3 = 6 each. Integer division rounds down, so
        /// the result can be shorter than truncateTo but never longer. The per-part width goes back
        /// through charactersPerName so callers can cut the separate name fields to the same width.
        /// </summary>
        private static string NameJoinWithTruncate(int truncateTo, out int charactersPerName, params string[] nameParams)
        {
            // Null and empty parts are dropped before counting, so they take neither a share of
            // the budget nor a separator.
            var nonEmptyNameParams = nameParams.Where(n => !string.IsNullOrEmpty(n)).ToArray();
            // When every part is null or empty, the width is 0 and the joined name is empty rather
            // than null.
            if (nonEmptyNameParams.Length == 0)
            {
                // Callers apply this 0 only to parts that are themselves null or empty, unless a
                // separate nonzero limit is set.
                charactersPerName = 0;
                return string.Empty;
            }

            // The number of spaces string.Join will insert between the remaining parts.
            var separatorCount = nonEmptyNameParams.Length - 1;
            // C# integer division truncates toward zero, so a budget of 0 with three parts gives
            // (0 - 2) / 3 = 0, not -1.
            var charactersPerNameVar = (truncateTo - separatorCount) / nonEmptyNameParams.Length;
            // The out parameter cannot be used inside the lambda below, so the value is held in a
            // local first.
            charactersPerName = charactersPerNameVar;

            // Deferred. Truncate runs while string.Join enumerates.
            var names = nonEmptyNameParams.Select(n => n.Truncate(charactersPerNameVar));
            // The char overload puts exactly one space between parts, which matches
            // separatorCount.
            var joinedName = string.Join(' ', names);
            // The joined string is non-empty here because at least one part survived the filter.
            return !string.IsNullOrEmpty(joinedName)
                ? joinedName
                : null;

        }
    }
}

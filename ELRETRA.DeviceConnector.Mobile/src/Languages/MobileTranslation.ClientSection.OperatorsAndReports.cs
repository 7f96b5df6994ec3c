/*
 * Exposes a block of read-only string properties on the nested ClientSection class, each of which
 * gets its text by calling GetTranslatedValue with a string key. Every getter passes a literal
 * identical to its own property name, so callers read text through typed members rather than raw
 * key strings. Nothing is cached or stored here: each property access makes a fresh call and
 * returns whatever GetTranslatedValue gives back. The properties have no setters and do not depend
 * on one another, so they can be read in any order.
 */
using Solrilor.Languages.Core;

namespace ELRETRA.DeviceConnector.Mobile.Languages
{
    public partial class MobileTranslation : ITranslation
    {
        public partial class ClientSection : ISection
        {
            /// <summary>
            /// Each getter in this class follows the same pattern: the key is a hard-coded string
            /// literal, not produced with nameof, so renaming a property does not change its key.
            /// Renaming one safely means deciding whether the key literal should move too, and the
            /// literal must match the entry GetTranslatedValue looks up, character for character.
            /// This first group of five properties shares the EmailAlertOption suffix.
            /// </summary>
            public string ExpiringOperatorCertificateEmailAlertOption { get { return GetTranslatedValue("ExpiringOperatorCertificateEmailAlertOption"); } }
            public string ExpiringQCMaterialEmailAlertOption { get { return GetTranslatedValue("ExpiringQCMaterialEmailAlertOption"); } }
            public string ExpiringTestMaterialEmailAlertOption { get { return GetTranslatedValue("ExpiringTestMaterialEmailAlertOption"); } }
            public string OutdatedConnectorEmailAlertOption { get { return GetTranslatedValue("OutdatedConnectorEmailAlertOption"); } }
            public string ExpiringLicenseEmailAlertOption { get { return GetTranslatedValue("ExpiringLicenseEmailAlertOption"); } }
            /// <summary>
            /// The eight properties from here to LicenseAlertEmailBodyTemplate share the
            /// EmailBodyTemplate suffix. They return the looked-up string unchanged, so no
            /// formatting or substitution happens in this class. Any filling-in of values happens
            /// wherever the returned string is used.
            /// </summary>
            public string PatientTestAlertEmailBodyTemplate { get { return GetTranslatedValue("PatientTestAlertEmailBodyTemplate"); } }
            public string QcTestAlertEmailBodyTemplate { get { return GetTranslatedValue("QcTestAlertEmailBodyTemplate"); } }
            public string OperatorAlertEmailBodyTemplate { get { return GetTranslatedValue("OperatorAlertEmailBodyTemplate"); } }
            public string DeviceAlertEmailBodyTemplate { get { return GetTranslatedValue("DeviceAlertEmailBodyTemplate"); } }
            public string TestMaterialAlertEmailBodyTemplate { get { return GetTranslatedValue("TestMaterialAlertEmailBodyTemplate"); } }
            public string QcMaterialAlertEmailBodyTemplate { get { return GetTranslatedValue("QcMaterialAlertEmailBodyTemplate"); } }
            public string ConnectorAlertEmailBodyTemplate { get { return GetTranslatedValue("ConnectorAlertEmailBodyTemplate"); } }
            public string LicenseAlertEmailBodyTemplate { get { return GetTranslatedValue("LicenseAlertEmailBodyTemplate"); } }
            /// <summary>
            /// From here the keys are single phrases with no shared suffix. Each is still fetched
            /// on every read, so holding a property value in a local variable keeps the text as it
            /// was at that moment rather than tracking later lookups.
            /// </summary>
            public string ConnectionCheck { get { return GetTranslatedValue("ConnectionCheck"); } }
            public string ActivateTelrozoLinkAccount { get { return GetTranslatedValue("ActivateTelrozoLinkAccount"); } }
            public string NewPasswordForTelrozoLink { get { return GetTranslatedValue("NewPasswordForTelrozoLink"); } }
            /// <summary>
            /// The property name and the key literal are the same string here as everywhere in this
            /// file. Keeping them equal lets a reader find the key by searching for the property
            /// name.
            /// </summary>
            public string TooManyItemsInPdfTableWarning { get { return GetTranslatedValue("TooManyItemsInPdfTableWarning"); } }
            public string EnableDonorStatus { get { return GetTranslatedValue("EnableDonorStatus"); } }
            public string DonorStatus { get { return GetTranslatedValue("DonorStatus"); } }
            public string NotSet { get { return GetTranslatedValue("NotSet"); } }
            /// <summary>
            /// NotSet, Deferred and Accepted sit next to DonorStatus as three separate keys. Any
            /// mapping from a status value to one of these properties is done by the caller, not in
            /// this class.
            /// </summary>
            public string Deferred { get { return GetTranslatedValue("Deferred"); } }
            public string Accepted { get { return GetTranslatedValue("Accepted"); } }
            public string EnableRanges { get { return GetTranslatedValue("EnableRanges"); } }
            public string WaitUntilQueuedActionEnd { get { return GetTranslatedValue("WaitUntilQueuedActionEnd"); } }
            public string LoadOperatorList { get { return GetTranslatedValue("LoadOperatorList"); } }
            /// <summary>
            /// The eight properties starting with LoadSight each have their own key, and the class
            /// does no grouping of them. The key for each is the full property name, prefix
            /// included.
            /// </summary>
            public string LoadSightClearResults { get { return GetTranslatedValue("LoadSightClearResults"); } }
            public string LoadSightQCs { get { return GetTranslatedValue("LoadSightQCs"); } }
            public string LoadSightReferenceRanges { get { return GetTranslatedValue("LoadSightReferenceRanges"); } }
            public string LoadSightLockoutWithReason { get { return GetTranslatedValue("LoadSightLockoutWithReason"); } }
            public string LoadSightReleaseVendorLockout { get { return GetTranslatedValue("LoadSightReleaseVendorLockout"); } }
            public string LoadSightResetConfig { get { return GetTranslatedValue("LoadSightResetConfig"); } }
            /// <summary>
            /// As with every other getter, the key literal here is copied exactly from the property
            /// name. Editing either one alone makes the two differ, so the other must be changed
            /// with it if the names are meant to stay matched.
            /// </summary>
            public string LoadSightResetRegerenceRanges { get { return GetTranslatedValue("LoadSightResetRegerenceRanges"); } }
            public string LoadSightClearOperators { get { return GetTranslatedValue("LoadSightClearOperators"); } }
            public string SetConfiguration { get { return GetTranslatedValue("SetConfiguration"); } }
            public string LockoutReason { get { return GetTranslatedValue("LockoutReason"); } }
            public string VendorReleaseCode { get { return GetTranslatedValue("VendorReleaseCode"); } }
            public string LatinAmericanSpanish { get { return GetTranslatedValue("LatinAmericanSpanish"); } }
            /// <summary>
            /// The eight properties from AdultMale to Baby are independent lookups. This class does
            /// not order them or link them to any numeric range, so any such ordering belongs to
            /// the caller.
            /// </summary>
            public string AdultMale { get { return GetTranslatedValue("AdultMale"); } }
            public string AdultFemale { get { return GetTranslatedValue("AdultFemale"); } }
            public string TransitionalAdolescentMale { get { return GetTranslatedValue("TransitionalAdolescentMale"); } }
            public string TransitionalAdolescentFemale { get { return GetTranslatedValue("TransitionalAdolescentFemale"); } }
            public string AdolescentMale { get { return GetTranslatedValue("AdolescentMale"); } }
            public string AdolescentFemale { get { return GetTranslatedValue("AdolescentFemale"); } }
            public string Child { get { return GetTranslatedValue("Child"); } }
            public string Baby { get { return GetTranslatedValue("Baby"); } }
            public string UnlockDevice { get { return GetTranslatedValue("UnlockDevice"); } }
            public string SetDeviceActionParameter { get { return GetTranslatedValue("SetDeviceActionParameter"); } }
            public string DeviceLocked { get { return GetTranslatedValue("DeviceLocked"); } }
            /// <summary>
            /// The key is taken verbatim from the property name, spelling included, and must be
            /// kept that way for the lookup to use the same key as before.
            /// </summary>
            public string DeviceOperationInreversiobleWarning { get { return GetTranslatedValue("DeviceOperationInreversiobleWarning"); } }
            public string Extensions { get { return GetTranslatedValue("Extensions"); } }
            public string OperatorExtensionsHint { get { return GetTranslatedValue("OperatorExtensionsHint"); } }
            public string KeyOperator { get { return GetTranslatedValue("KeyOperator"); } }
            public string Supervisor { get { return GetTranslatedValue("Supervisor"); } }
            public string Privileges { get { return GetTranslatedValue("Privileges"); } }
            /// <summary>
            /// Keys such as MiraVoPasswordOperatorError embed a product-style prefix exactly as
            /// written. Prefixes are part of the key and are not stripped or combined with a shared
            /// prefix anywhere in this class.
            /// </summary>
            public string MiraVoPasswordOperatorError { get { return GetTranslatedValue("MiraVoPasswordOperatorError"); } }
            public string MiraVoPrivilegesOperatorError { get { return GetTranslatedValue("MiraVoPrivilegesOperatorError"); } }
            public string TestPerformedInStatMode { get { return GetTranslatedValue("TestPerformedInStatMode"); } }
            /// <summary>
            /// The six unit-system properties through MiraVoUnits are plain lookups. The class does
            /// not choose among them, so selecting the right label for a given unit setting is done
            /// elsewhere.
            /// </summary>
            public string ConventionalUnits { get { return GetTranslatedValue("ConventionalUnits"); } }
            public string ConventionalUnitsWithGL { get { return GetTranslatedValue("ConventionalUnitsWithGL"); } }
            public string SiUnits { get { return GetTranslatedValue("SiUnits"); } }
            public string SiDutchUnits { get { return GetTranslatedValue("SiDutchUnits"); } }
            public string JapanUnits { get { return GetTranslatedValue("JapanUnits"); } }
            public string MiraVoUnits { get { return GetTranslatedValue("MiraVoUnits"); } }
            public string MaterialLevel { get { return GetTranslatedValue("MaterialLevel"); } }
            public string Invalid { get { return GetTranslatedValue("Invalid"); } }
            public string Undesirable { get { return GetTranslatedValue("Undesirable"); } }
            /// <summary>
            /// LIS on the next line uses an all-capitals key, and the key keeps that case exactly.
            /// No case folding is applied before the call.
            /// </summary>
            public string DownloadLogs { get { return GetTranslatedValue("DownloadLogs"); } }
            public string LIS { get { return GetTranslatedValue("LIS"); } }
            /// <summary>
            /// The sixteen report properties through UserListCSVReport come in eight PDF and CSV
            /// pairs, for TestDetails, TestList, QCTestDetails, QCTestList, OperatorList,
            /// QCMaterialList, TestMaterialList and UserList. Each member of a pair has its own
            /// key, so the two formats can carry different text.
            /// </summary>
            public string TestDetailsPDFReport { get { return GetTranslatedValue("TestDetailsPDFReport"); } }
            public string TestDetailsCSVReport { get { return GetTranslatedValue("TestDetailsCSVReport"); } }
            public string TestListPDFReport { get { return GetTranslatedValue("TestListPDFReport"); } }
            public string TestListCSVReport { get { return GetTranslatedValue("TestListCSVReport"); } }
            public string QCTestDetailsPDFReport { get { return GetTranslatedValue("QCTestDetailsPDFReport"); } }
            public string QCTestDetailsCSVReport { get { return GetTranslatedValue("QCTestDetailsCSVReport"); } }
            public string QCTestListPDFReport { get { return GetTranslatedValue("QCTestListPDFReport"); } }
            public string QCTestListCSVReport { get { return GetTranslatedValue("QCTestListCSVReport"); } }
            public string OperatorListPDFReport { get { return GetTranslatedValue("OperatorListPDFReport"); } }
            public string OperatorListCSVReport { get { return GetTranslatedValue("OperatorListCSVReport"); } }
            public string QCMaterialListPDFReport { get { return GetTranslatedValue("QCMaterialListPDFReport"); } }
            public string QCMaterialListCSVReport { get { return GetTranslatedValue("QCMaterialListCSVReport"); } }
            public string TestMaterialListPDFReport { get { return GetTranslatedValue("TestMaterialListPDFReport"); } }
            public string TestMaterialListCSVReport { get { return GetTranslatedValue("TestMaterialListCSVReport"); } }
            public string UserListPDFReport { get { return GetTranslatedValue("UserListPDFReport"); } }
            public string UserListCSVReport { get { return GetTranslatedValue("UserListCSVReport"); } }
            /// <summary>
            /// The properties from here are separate keys with no shared prefix. Each one is read
            /// with one call to GetTranslatedValue per access.
            /// </summary>
            public string DisconnectedDuringPreparation { get { return GetTranslatedValue("DisconnectedDuringPreparation"); } }
            public string TestResultIsAbnormal { get { return GetTranslatedValue("TestResultIsAbnormal"); } }
            public string LacticAcid { get { return GetTranslatedValue("LacticAcid"); } }
            public string Methods { get { return GetTranslatedValue("Methods"); } }
            public string SingleCertificateExtensionWarning { get { return GetTranslatedValue("SingleCertificateExtensionWarning"); } }
            /// <summary>
            /// Three Score keys and three Probability keys follow, each for Bacterial, Viral and
            /// Severity, plus a standalone Probability key. They are independent lookups, and no
            /// numeric score or probability is computed or formatted in this class.
            /// </summary>
            public string BacterialInfectionScore { get { return GetTranslatedValue("BacterialInfectionScore"); } }
            public string ViralInfectionScore { get { return GetTranslatedValue("ViralInfectionScore"); } }
            public string SeverityRiskScore { get { return GetTranslatedValue("SeverityRiskScore"); } }
            public string BacterialInfectionProbability { get { return GetTranslatedValue("BacterialInfectionProbability"); } }
            public string ViralInfectionProbability { get { return GetTranslatedValue("ViralInfectionProbability"); } }
            public string SeverityRiskProbability { get { return GetTranslatedValue("SeverityRiskProbability"); } }
            public string Probability { get { return GetTranslatedValue("Probability"); } }
            /// <summary>
            /// Passed, LoadLock and the settings labels after it continue the one-key-per-property
            /// pattern, with no shared state between getters.
            /// </summary>
            public string Passed { get { return GetTranslatedValue("Passed"); } }
            public string LoadLock { get { return GetTranslatedValue("LoadLock"); } }
            public string ObserveDaylightSavingTime { get { return GetTranslatedValue("ObserveDaylightSavingTime"); } }
            public string RequireDoubleEntryForManuallyEnteredSampleIds { get { return GetTranslatedValue("RequireDoubleEntryForManuallyEnteredSampleIds"); } }
            /// <summary>
            /// VeryLow, Moderate and VeryHigh are three separate keys. This class defines no Low or
            /// High properties, so the set of levels here is these three.
            /// </summary>
            public string VeryLow { get { return GetTranslatedValue("VeryLow"); } }
            public string Moderate { get { return GetTranslatedValue("Moderate"); } }
            public string VeryHigh { get { return GetTranslatedValue("VeryHigh"); } }
            /// <summary>
            /// SampleId and the field-error keys that follow return message text only. No
            /// validation is performed here, and any values the messages refer to are supplied by
            /// the code that shows them.
            /// </summary>
            public string SampleId { get { return GetTranslatedValue("SampleId"); } }
            public string LengthBetweenFieldError { get { return GetTranslatedValue("LengthBetweenFieldError"); } }
            public string AlphanumericFieldError { get { return GetTranslatedValue("AlphanumericFieldError"); } }
            /// <summary>
            /// Keys with a Telrivel prefix keep that prefix exactly as written, since the literal
            /// is the lookup key.
            /// </summary>
            public string TelrivelOperatorIdError { get { return GetTranslatedValue("TelrivelOperatorIdError"); } }
            public string TelrivelPasswordOperatorError { get { return GetTranslatedValue("TelrivelPasswordOperatorError"); } }
            public string OperatorIdDoesNotMeetDeviceRequirementsError { get { return GetTranslatedValue("OperatorIdDoesNotMeetDeviceRequirementsError"); } }
            /// <summary>
            /// The order-related keys start here. The status labels Pending, PartiallyDone, Done
            /// and Cancelled that follow are four independent properties, and the class does no
            /// conversion from an order status value to text.
            /// </summary>
            public string OrderLisId { get { return GetTranslatedValue("OrderLisId"); } }
            public string RequestedTests { get { return GetTranslatedValue("RequestedTests"); } }
            public string OrderStatus { get { return GetTranslatedValue("OrderStatus"); } }
            public string OrderDate { get { return GetTranslatedValue("OrderDate"); } }
            public string Pending { get { return GetTranslatedValue("Pending"); } }
            public string PartiallyDone { get { return GetTranslatedValue("PartiallyDone"); } }
            public string Done { get { return GetTranslatedValue("Done"); } }
            public string Cancelled { get { return GetTranslatedValue("Cancelled"); } }
            public string EnableOrders { get { return GetTranslatedValue("EnableOrders"); } }
            public string CancelOrderDialogMessage { get { return GetTranslatedValue("CancelOrderDialogMessage"); } }
            public string CancellationReason { get { return GetTranslatedValue("CancellationReason"); } }
            /// <summary>
            /// Order and Orders are distinct keys, so singular and plural text is looked up
            /// separately rather than derived from one another.
            /// </summary>
            public string Order { get { return GetTranslatedValue("Order"); } }
            public string Orders { get { return GetTranslatedValue("Orders"); } }
            public string Status { get { return GetTranslatedValue("Status"); } }
            public string Date { get { return GetTranslatedValue("Date"); } }
            public string Connected { get { return GetTranslatedValue("Connected"); } }
            public string Unauthorized { get { return GetTranslatedValue("Unauthorized"); } }
            /// <summary>
            /// AboutTELROZOLink keeps its mixed capitalisation in the key literal, and the call
            /// sends that exact casing.
            /// </summary>
            public string AboutTELROZOLink { get { return GetTranslatedValue("AboutTELROZOLink"); } }
            public string Connection { get { return GetTranslatedValue("Connection"); } }
            public string ConnectionState { get { return GetTranslatedValue("ConnectionState"); } }
            public string NoConnections { get { return GetTranslatedValue("NoConnections"); } }
            /// <summary>
            /// The four proxy properties through ProxyUsername return labels only. They hold no
            /// proxy settings themselves, since each getter only returns looked-up text.
            /// </summary>
            public string ProxyEnabled { get { return GetTranslatedValue("ProxyEnabled"); } }
            public string ProxyPassword { get { return GetTranslatedValue("ProxyPassword"); } }
            public string ProxyAddress { get { return GetTranslatedValue("ProxyAddress"); } }
            public string ProxyUsername { get { return GetTranslatedValue("ProxyUsername"); } }
            /// <summary>
            /// Bluetooth and server-connection messages follow. Each returns text for display, and
            /// deciding when a given state applies is done by the caller.
            /// </summary>
            public string BluetoothDisabled { get { return GetTranslatedValue("BluetoothDisabled"); } }
            public string BluetoothRequestDenied { get { return GetTranslatedValue("BluetoothRequestDenied"); } }
            public string ServerAddressIsNotValidFormat { get { return GetTranslatedValue("ServerAddressIsNotValidFormat"); } }
            public string ServerNotResponding { get { return GetTranslatedValue("ServerNotResponding"); } }
            public string OrdersNoDeviceForTestError { get { return GetTranslatedValue("OrdersNoDeviceForTestError"); } }
            public string OrdersUnsavedDeviceTestWarningMessage { get { return GetTranslatedValue("OrdersUnsavedDeviceTestWarningMessage"); } }
            public string OrdersDeviceTestListFiltersWarningMessage { get { return GetTranslatedValue("OrdersDeviceTestListFiltersWarningMessage"); } }
            /// <summary>
            /// The Levey-Jennings and chart keys are independent lookups. This class computes
            /// nothing from Mean or StandardDeviation, which are label keys like the rest.
            /// </summary>
            public string LeveyJennings { get { return GetTranslatedValue("LeveyJennings"); } }
            public string EnableLeveyJenningsCharts { get { return GetTranslatedValue("EnableLeveyJenningsCharts"); } }
            public string LeveyJenningsChartsNotAvailableError { get { return GetTranslatedValue("LeveyJenningsChartsNotAvailableError"); } }
            public string GlobalChartsSwitchInfo { get { return GetTranslatedValue("GlobalChartsSwitchInfo"); } }
            public string ReportChartsDisabledInfo { get { return GetTranslatedValue("ReportChartsDisabledInfo"); } }
            public string ChartSettings { get { return GetTranslatedValue("ChartSettings"); } }
            public string Mean { get { return GetTranslatedValue("Mean"); } }
            public string StandardDeviation { get { return GetTranslatedValue("StandardDeviation"); } }
            public string ActualRange { get { return GetTranslatedValue("ActualRange"); } }
            /// <summary>
            /// Each of these keys is looked up on every access, like all properties in this class.
            /// </summary>
            public string ShowDoneAndCancelledOrders { get { return GetTranslatedValue("ShowDoneAndCancelledOrders"); } }
            public string NoBluetooth { get { return GetTranslatedValue("NoBluetooth"); } }
            public string StartTestOperatorError { get { return GetTranslatedValue("StartTestOperatorError"); } }
            public string HideOperatorList { get { return GetTranslatedValue("HideOperatorList"); } }
            public string OperatorListVisibilitySwitchInfo { get { return GetTranslatedValue("OperatorListVisibilitySwitchInfo"); } }
            public string LicenseExpiredErrorMessage { get { return GetTranslatedValue("LicenseExpiredErrorMessage"); } }
            /// <summary>
            /// The comment-related message keys return fixed text. Limits such as a maximum comment
            /// count or length are not defined here, so any number a message refers to comes from
            /// elsewhere.
            /// </summary>
            public string DeviceComments { get { return GetTranslatedValue("DeviceComments"); } }
            public string MaximumCommentsAssigned { get { return GetTranslatedValue("MaximumCommentsAssigned"); } }
            public string CommentTooLongForSomeDevices { get { return GetTranslatedValue("CommentTooLongForSomeDevices"); } }
            public string CommentAlreadyExists { get { return GetTranslatedValue("CommentAlreadyExists"); } }
            public string ContainsNonPrintableCharacters { get { return GetTranslatedValue("ContainsNonPrintableCharacters"); } }
            /// <summary>
            /// LaboratoryId and the abbreviated keys below it are used exactly as written.
            /// </summary>
            public string LaboratoryId { get { return GetTranslatedValue("LaboratoryId"); } }
            /// <summary>
            /// W_LMV, W_SMV and the other underscored names keep the underscore in the key literal.
            /// The key is the property name as it stands, with no conversion between underscores
            /// and other separators.
            /// </summary>
            public string W_LMV { get { return GetTranslatedValue("W_LMV"); } }
            public string W_SMV { get { return GetTranslatedValue("W_SMV"); } }
            public string AbsoluteMixedCellCount { get { return GetTranslatedValue("AbsoluteMixedCellCount"); } }
            public string MixedCellPercentage { get { return GetTranslatedValue("MixedCellPercentage"); } }
            public string RDW_SD { get { return GetTranslatedValue("RDW_SD"); } }
            public string P_LCR { get { return GetTranslatedValue("P_LCR"); } }
            public string MeanPlateletVolume { get { return GetTranslatedValue("MeanPlateletVolume"); } }
            public string PDW { get { return GetTranslatedValue("PDW"); } }
            /// <summary>
            /// Masked, OutOfScope, Unreliable and NotSpecified are four separate keys. No mapping
            /// from a result flag to one of them is done in this class.
            /// </summary>
            public string Masked { get { return GetTranslatedValue("Masked"); } }
            public string OutOfScope { get { return GetTranslatedValue("OutOfScope"); } }
            public string Unreliable { get { return GetTranslatedValue("Unreliable"); } }
            public string NotSpecified { get { return GetTranslatedValue("NotSpecified"); } }
            /// <summary>
            /// The server and template error messages from here return plain text. They take no
            /// arguments, so any line number or detail shown with them is added by the caller.
            /// </summary>
            public string ConnectedToDifferentServer { get { return GetTranslatedValue("ConnectedToDifferentServer"); } }
            public string ParsingErrorOnServerSide { get { return GetTranslatedValue("ParsingErrorOnServerSide"); } }
            public string InvalidTemplateFormat { get { return GetTranslatedValue("InvalidTemplateFormat"); } }
            public string Line { get { return GetTranslatedValue("Line"); } }
            public string Validation { get { return GetTranslatedValue("Validation"); } }
            /// <summary>
            /// The CSV operator-import messages through OperatorExtensionsRequiredCsvMessage are
            /// fixed strings. The parsing and checking they describe are not performed in this
            /// class.
            /// </summary>
            public string ErrorWhenAddingOperatorsCsv { get { return GetTranslatedValue("ErrorWhenAddingOperatorsCsv"); } }
            public string InvalidNumberOfColumns { get { return GetTranslatedValue("InvalidNumberOfColumns"); } }
            public string InvalidDateFormat { get { return GetTranslatedValue("InvalidDateFormat"); } }
            public string OperatorExistsOrDuplicated { get { return GetTranslatedValue("OperatorExistsOrDuplicated"); } }
            /// <summary>
            /// This key is the longest in the file and is still passed whole as one literal. It is
            /// not built by joining a shorter key with a suffix.
            /// </summary>
            public string OperatorIdDoesNotMeetDeviceRequirementsErrorWithoutExplanationAndProceed { get { return GetTranslatedValue("OperatorIdDoesNotMeetDeviceRequirementsErrorWithoutExplanationAndProceed"); } }
            public string OperatorExtensionsRequiredCsvMessage { get { return GetTranslatedValue("OperatorExtensionsRequiredCsvMessage"); } }
            public string GetTemplate { get { return GetTranslatedValue("GetTemplate"); } }
            public string UploadList { get { return GetTranslatedValue("UploadList"); } }
            /// <summary>
            /// The location-related keys start here and follow the same single-lookup pattern as
            /// the rest.
            /// </summary>
            public string Locations { get { return GetTranslatedValue("Locations"); } }
            public string EditLocation { get { return GetTranslatedValue("EditLocation"); } }
            public string MultiTimezoneEnabled { get { return GetTranslatedValue("MultiTimezoneEnabled"); } }
            public string DisplayDisabledLocations { get { return GetTranslatedValue("DisplayDisabledLocations"); } }
            public string EnableLocationWarning { get { return GetTranslatedValue("EnableLocationWarning"); } }
            public string DefaultTimezone { get { return GetTranslatedValue("DefaultTimezone"); } }
            public string CannotEnableLocationDueToLocationWithSameNameExists { get { return GetTranslatedValue("CannotEnableLocationDueToLocationWithSameNameExists"); } }
            /// <summary>
            /// ProthrombinTime and Seconds are separate keys. Joining a value with its unit text is
            /// left to the caller.
            /// </summary>
            public string ProthrombinTime { get { return GetTranslatedValue("ProthrombinTime"); } }
            public string Seconds { get { return GetTranslatedValue("Seconds"); } }
            public string STATAllowed { get { return GetTranslatedValue("STATAllowed"); } }
            public string WebserverAllowed { get { return GetTranslatedValue("WebserverAllowed"); } }
            /// <summary>
            /// PasswordWeak, PasswordStrong and their Hint keys are paired by name only. Each of
            /// the four is its own lookup, and no password strength is evaluated here.
            /// </summary>
            public string PasswordWeak { get { return GetTranslatedValue("PasswordWeak"); } }
            public string PasswordWeakHint { get { return GetTranslatedValue("PasswordWeakHint"); } }
            public string PasswordStrong { get { return GetTranslatedValue("PasswordStrong"); } }
            public string PasswordStrongHint { get { return GetTranslatedValue("PasswordStrongHint"); } }
            /// <summary>
            /// Keys with an XpreciaPrime prefix keep that prefix verbatim, like the other prefixed
            /// keys in this file.
            /// </summary>
            public string XpreciaPrimePasswordWeakOperatorError { get { return GetTranslatedValue("XpreciaPrimePasswordWeakOperatorError"); } }
            public string XpreciaPrimePasswordStrongOperatorError { get { return GetTranslatedValue("XpreciaPrimePasswordStrongOperatorError"); } }
            public string XpreciaPrimeOperatorIdError { get { return GetTranslatedValue("XpreciaPrimeOperatorIdError"); } }
            /// <summary>
            /// The per-location limit errors return text without a number. The limits they describe
            /// are not defined in this class.
            /// </summary>
            public string MaxPatientsPerLocationError { get { return GetTranslatedValue("MaxPatientsPerLocationError"); } }
            public string OperatorLimitForLocationError { get { return GetTranslatedValue("OperatorLimitForLocationError"); } }
            public string OperatorLimitForDeviceInLocationError { get { return GetTranslatedValue("OperatorLimitForDeviceInLocationError"); } }
            /// <summary>
            /// The four SFTP properties through SFTPPassword return field labels only. No address,
            /// port, user name or password value is held in this class.
            /// </summary>
            public string SFTPAddress { get { return GetTranslatedValue("SFTPAddress"); } }
            public string SFTPPort { get { return GetTranslatedValue("SFTPPort"); } }
            public string SFTPUsername { get { return GetTranslatedValue("SFTPUsername"); } }
            public string SFTPPassword { get { return GetTranslatedValue("SFTPPassword"); } }
            /// <summary>
            /// The two lot-number messages are the last keys in this block. Adding a new text
            /// follows the same pattern: a getter-only string property whose key literal equals its
            /// name.
            /// </summary>
            public string LotNumberMustBeEnabledToUseMaterials { get { return GetTranslatedValue("LotNumberMustBeEnabledToUseMaterials"); } }
            public string DisablingLotNumberWarning { get { return GetTranslatedValue("DisablingLotNumberWarning"); } }
        }
    }
}

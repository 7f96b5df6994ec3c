/*
 * Supplies one read-only string per label or message, each got by passing the property's own name,
 * taken at compile time with nameof, to GetTranslatedValue and returning that result unchanged. No
 * fields are kept and nothing is cached, so every read is a fresh call. Properties can therefore
 * be read in any order, any number of times, from any place. Because the argument is the
 * identifier itself, the property name and the key passed are always the same text, and no
 * separate table has to be kept in step. ClientSection is nested in MobileTranslation and declared
 * partial, and this part adds only these accessors.
 */
using System;
using System.Collections.Generic;

namespace ELRETRA.DeviceConnector.Mobile.Languages;

public partial class MobileTranslation : Solrilor.Languages.Core.ITranslation
{
    public partial class ClientSection : ISection
    {
        /// <summary>
        /// nameof(IdMaxMinRange) is a constant folded in by the compiler, so this line amounts to
        /// GetTranslatedValue("IdMaxMinRange"); no reflection or string building happens on a read.
        /// Renaming the property through a refactoring changes the argument as well, so any
        /// translation data matched against the old text would have to be renamed along with it.
        /// </summary>
        public string IdMaxMinRange => GetTranslatedValue(nameof(IdMaxMinRange));
        /// <summary>
        /// The property is expression-bodied, so the call runs on every read rather than once at
        /// construction. A view that reads it again after the language changes gets whatever
        /// GetTranslatedValue returns at that moment.
        /// </summary>
        public string DeactivateAfterExpire => GetTranslatedValue(nameof(DeactivateAfterExpire));
        public string AutoFill => GetTranslatedValue(nameof(AutoFill));
        public string QCOnlyAfterLock => GetTranslatedValue(nameof(QCOnlyAfterLock));
        /// <summary>
        /// The five schedule-type labels that follow are separate properties, not one indexed
        /// lookup. A caller showing a schedule type must choose the property itself, since this
        /// code has no mapping from a type value to its text.
        /// </summary>
        public string LowScheduleType => GetTranslatedValue(nameof(LowScheduleType));
        public string NormScheduleType => GetTranslatedValue(nameof(NormScheduleType));
        public string HighScheduleType => GetTranslatedValue(nameof(HighScheduleType));
        public string ExtraScheduleType => GetTranslatedValue(nameof(ExtraScheduleType));
        public string ConCuvScheduleType => GetTranslatedValue(nameof(ConCuvScheduleType));
        public string QCOnDays => GetTranslatedValue(nameof(QCOnDays));
        public string NotValidRange => GetTranslatedValue(nameof(NotValidRange));
        /// <summary>
        /// Never, OnSelectedDays, AfterNumberOfTests and AfterPeriodOfTime are independent keys.
        /// Nothing here ties them to each other or to an option value, so their order in this file
        /// has no effect on behaviour.
        /// </summary>
        public string Never => GetTranslatedValue(nameof(Never));
        public string OnSelectedDays => GetTranslatedValue(nameof(OnSelectedDays));
        public string AfterNumberOfTests => GetTranslatedValue(nameof(AfterNumberOfTests));
        public string AfterPeriodOfTime => GetTranslatedValue(nameof(AfterPeriodOfTime));
        /// <summary>
        /// nameof on a simple name yields that name whatever symbol it binds to, so this passes
        /// "Name" no matter which other members called Name exist.
        /// </summary>
        public string Name => GetTranslatedValue(nameof(Name));
        /// <summary>
        /// A member called System inside ClientSection means that, in an expression written in this
        /// nested class, the simple name System binds to this string property before the System
        /// namespace. Code added here such as System.Math.Max(...) then needs global::System.
        /// Type-name positions are not affected, and nameof(System) still yields the text "System".
        /// </summary>
        public string System => GetTranslatedValue(nameof(System));
        public string AutologoutAfter => GetTranslatedValue(nameof(AutologoutAfter));
        public string Autologout => GetTranslatedValue(nameof(Autologout));
        public string AutologoutHint => GetTranslatedValue(nameof(AutologoutHint));
        public string WorkflowSettings => GetTranslatedValue(nameof(WorkflowSettings));
        /// <summary>
        /// The two workflow labels and their tooltips further down are four separate keys. They are
        /// paired only by naming, and nothing in this code requires a tooltip to exist for each
        /// workflow.
        /// </summary>
        public string WorkflowOne => GetTranslatedValue(nameof(WorkflowOne));
        public string WorkflowTwo => GetTranslatedValue(nameof(WorkflowTwo));
        public string DeviceReadyToAcceptTest => GetTranslatedValue(nameof(DeviceReadyToAcceptTest));
        public string WorkflowOneTooltip => GetTranslatedValue(nameof(WorkflowOneTooltip));
        public string WorkflowTwoTooltip => GetTranslatedValue(nameof(WorkflowTwoTooltip));
        public string NewLocation => GetTranslatedValue(nameof(NewLocation));
        public string LocationName => GetTranslatedValue(nameof(LocationName));
        public string Accept => GetTranslatedValue(nameof(Accept));
        public string DeviceErrorsOccurred => GetTranslatedValue(nameof(DeviceErrorsOccurred));
        /// <summary>
        /// C# rejects two members of one class with the same name, across all partial declarations
        /// too, so each key can appear only once in ClientSection, and a repeated name fails to
        /// compile. The ClearAllAlertsFor... properties differ by suffix and so pass different
        /// keys.
        /// </summary>
        public string ClearAllAlertsForDevice => GetTranslatedValue(nameof(ClearAllAlertsForDevice));
        public string ReviewIndividually => GetTranslatedValue(nameof(ReviewIndividually));
        public string DontShowAgain => GetTranslatedValue(nameof(DontShowAgain));
        public string OptionalHint => GetTranslatedValue(nameof(OptionalHint));
        public string ClearAllAlertsForTests => GetTranslatedValue(nameof(ClearAllAlertsForTests));
        public string ResultsWarnings => GetTranslatedValue(nameof(ResultsWarnings));
        public string ReviewedBy => GetTranslatedValue(nameof(ReviewedBy));
        public string ClearAllAlertsForQC => GetTranslatedValue(nameof(ClearAllAlertsForQC));
        public string QCWarnings => GetTranslatedValue(nameof(QCWarnings));
        public string ClearAllAlertsForOperators => GetTranslatedValue(nameof(ClearAllAlertsForOperators));
        public string CertificatesExpiring => GetTranslatedValue(nameof(CertificatesExpiring));
        public string OperatorsCertificateExpiringTitle => GetTranslatedValue(nameof(OperatorsCertificateExpiringTitle));
        /// <summary>
        /// The singular and plural outdated-connector messages are two keys. GetTranslatedValue
        /// receives no count here, so the reading code chooses between them.
        /// </summary>
        public string ConnectorIsOutdated => GetTranslatedValue(nameof(ConnectorIsOutdated));
        public string ConnectorsAreOutdated => GetTranslatedValue(nameof(ConnectorsAreOutdated));
        public string ClearAllAlertsForConnector => GetTranslatedValue(nameof(ClearAllAlertsForConnector));
        public string VerifiedBy => GetTranslatedValue(nameof(VerifiedBy));
        public string DownloadDeviceConnector => GetTranslatedValue(nameof(DownloadDeviceConnector));
        public string SelectOS => GetTranslatedValue(nameof(SelectOS));
        public string NotVerified => GetTranslatedValue(nameof(NotVerified));
        public string LastAction => GetTranslatedValue(nameof(LastAction));
        public string Warning => GetTranslatedValue(nameof(Warning));
        public string RemovingAuthorizationMessage => GetTranslatedValue(nameof(RemovingAuthorizationMessage));
        /// <summary>
        /// Low, High and Extra are distinct from the LowScheduleType family above. A different name
        /// gives a different key, so the short and long forms can be translated separately even
        /// where one language uses the same word. Medium sits near the end of the file instead of
        /// beside these.
        /// </summary>
        public string Low => GetTranslatedValue(nameof(Low));
        public string High => GetTranslatedValue(nameof(High));
        public string Extra => GetTranslatedValue(nameof(Extra));
        public string ControlCuvette => GetTranslatedValue(nameof(ControlCuvette));
        public string RangeLimit => GetTranslatedValue(nameof(RangeLimit));
        public string TargetVariation => GetTranslatedValue(nameof(TargetVariation));
        public string Target => GetTranslatedValue(nameof(Target));
        public string SetExpirationDate => GetTranslatedValue(nameof(SetExpirationDate));
        public string SetExpirationDates => GetTranslatedValue(nameof(SetExpirationDates));
        /// <summary>
        /// Each LIS label and confirmation is its own lookup. EnableLis and DisableLis, like
        /// LisEnableConfirmation and LisDisableConfirmation, are not derived from one another, so
        /// both members of each pair need their own translation.
        /// </summary>
        public string LisConfiguration => GetTranslatedValue(nameof(LisConfiguration));
        public string CommunicationSettings => GetTranslatedValue(nameof(CommunicationSettings));
        public string Manual => GetTranslatedValue(nameof(Manual));
        public string Automatic => GetTranslatedValue(nameof(Automatic));
        public string AutomaticWithReview => GetTranslatedValue(nameof(AutomaticWithReview));
        public string LisMode => GetTranslatedValue(nameof(LisMode));
        public string Shown => GetTranslatedValue(nameof(Shown));
        public string More => GetTranslatedValue(nameof(More));
        public string SessionSettings => GetTranslatedValue(nameof(SessionSettings));
        public string UnitsSettings => GetTranslatedValue(nameof(UnitsSettings));
        public string UnitChangeWarning => GetTranslatedValue(nameof(UnitChangeWarning));
        public string UnitChangeConfirmation => GetTranslatedValue(nameof(UnitChangeConfirmation));
        public string IncludesOtherDevices => GetTranslatedValue(nameof(IncludesOtherDevices));
        public string Confirm => GetTranslatedValue(nameof(Confirm));
        public string InvalidIPAddress => GetTranslatedValue(nameof(InvalidIPAddress));
        /// <summary>
        /// Online, Connecting and Offline hold no connection state. A caller showing a state has to
        /// map it to one of these three properties itself.
        /// </summary>
        public string Online => GetTranslatedValue(nameof(Online));
        public string Connecting => GetTranslatedValue(nameof(Connecting));
        public string Offline => GetTranslatedValue(nameof(Offline));
        public string Connect => GetTranslatedValue(nameof(Connect));
        public string Disconnect => GetTranslatedValue(nameof(Disconnect));
        public string NotSent => GetTranslatedValue(nameof(NotSent));
        public string Queue => GetTranslatedValue(nameof(Queue));
        public string Sent => GetTranslatedValue(nameof(Sent));
        public string LisIsOffline => GetTranslatedValue(nameof(LisIsOffline));
        public string EnableLis => GetTranslatedValue(nameof(EnableLis));
        public string DisableLis => GetTranslatedValue(nameof(DisableLis));
        public string LisEnableConfirmation => GetTranslatedValue(nameof(LisEnableConfirmation));
        public string LisDisableConfirmation => GetTranslatedValue(nameof(LisDisableConfirmation));
        /// <summary>
        /// Only the key is passed, with no arguments. A minimum length, or any other number shown
        /// to the user with these messages, cannot come through this call.
        /// </summary>
        public string PasswordIsNotLongEnough => GetTranslatedValue(nameof(PasswordIsNotLongEnough));
        public string MinimumCharactersError => GetTranslatedValue(nameof(MinimumCharactersError));
        public string UnsavedChanges => GetTranslatedValue(nameof(UnsavedChanges));
        public string UnsavedPageChangesMessage => GetTranslatedValue(nameof(UnsavedPageChangesMessage));
        public string TestResultIs => GetTranslatedValue(nameof(TestResultIs));
        public string BelowZeroError => GetTranslatedValue(nameof(BelowZeroError));
        public string NotNumber => GetTranslatedValue(nameof(NotNumber));
        public string StayOnPage => GetTranslatedValue(nameof(StayOnPage));
        /// <summary>
        /// The storage labels return text only. Sizes and free-space figures shown beside them are
        /// not computed or formatted by these properties.
        /// </summary>
        public string DatabaseSize => GetTranslatedValue(nameof(DatabaseSize));
        public string FreeSpace => GetTranslatedValue(nameof(FreeSpace));
        public string AlmostFull => GetTranslatedValue(nameof(AlmostFull));
        public string Full => GetTranslatedValue(nameof(Full));
        public string Free => GetTranslatedValue(nameof(Free));
        /// <summary>
        /// The backup and restore labels are looked up afresh on every read, like the rest. A
        /// backup screen rebinding during a long operation therefore picks up the text
        /// GetTranslatedValue gives at the time of that read.
        /// </summary>
        public string Backups => GetTranslatedValue(nameof(Backups));
        public string PerformBackup => GetTranslatedValue(nameof(PerformBackup));
        public string StopBackup => GetTranslatedValue(nameof(StopBackup));
        public string PerformedOn => GetTranslatedValue(nameof(PerformedOn));
        public string RestoreBackup => GetTranslatedValue(nameof(RestoreBackup));
        public string BackingUp => GetTranslatedValue(nameof(BackingUp));
        public string InProgress => GetTranslatedValue(nameof(InProgress));
        public string ReadyOnServer => GetTranslatedValue(nameof(ReadyOnServer));
        public string StopBackupWarning => GetTranslatedValue(nameof(StopBackupWarning));
        public string DeleteBackupWarning => GetTranslatedValue(nameof(DeleteBackupWarning));
        public string RestoreBackupWarning => GetTranslatedValue(nameof(RestoreBackupWarning));
        public string SystemNotAvailable => GetTranslatedValue(nameof(SystemNotAvailable));
        public string BackupRestoreInProgressInfo => GetTranslatedValue(nameof(BackupRestoreInProgressInfo));
        public string NextBackupSchedule => GetTranslatedValue(nameof(NextBackupSchedule));
        public string NextBackupSchedulePreview => GetTranslatedValue(nameof(NextBackupSchedulePreview));
        /// <summary>
        /// In an expression inside ClientSection, the simple name Version now refers to this string
        /// property, so a static call on the System.Version type from this nested class needs a
        /// qualified name. Declaring a variable of that type is unaffected.
        /// </summary>
        public string Version => GetTranslatedValue(nameof(Version));
        public string Outdated => GetTranslatedValue(nameof(Outdated));
        public string CannotRestoreBackupOfNewerVersion => GetTranslatedValue(nameof(CannotRestoreBackupOfNewerVersion));
        public string ServerStorageStatus => GetTranslatedValue(nameof(ServerStorageStatus));
        public string Size => GetTranslatedValue(nameof(Size));
        public string NoSchedule => GetTranslatedValue(nameof(NoSchedule));
        public string RequestTimeout => GetTranslatedValue(nameof(RequestTimeout));
        public string SelectConfigSource => GetTranslatedValue(nameof(SelectConfigSource));
        public string ConfigSource => GetTranslatedValue(nameof(ConfigSource));
        public string Copy => GetTranslatedValue(nameof(Copy));
        public string CopyConfigWarning => GetTranslatedValue(nameof(CopyConfigWarning));
        public string DownloadAuditLogs => GetTranslatedValue(nameof(DownloadAuditLogs));
        public string DownloadSystemLogs => GetTranslatedValue(nameof(DownloadSystemLogs));
        public string DownloadingLogsTooltip => GetTranslatedValue(nameof(DownloadingLogsTooltip));
        public string RemoveBusyStateWarning => GetTranslatedValue(nameof(RemoveBusyStateWarning));
        public string StartTestDeviceBusyError => GetTranslatedValue(nameof(StartTestDeviceBusyError));
        public string CustomerInfo => GetTranslatedValue(nameof(CustomerInfo));
        public string ReportText => GetTranslatedValue(nameof(ReportText));
        /// <summary>
        /// The report-logo messages and the signature messages further down are parallel but
        /// separate sets of keys. Changing text in one set does not carry over to the other.
        /// </summary>
        public string UploadReportLogo => GetTranslatedValue(nameof(UploadReportLogo));
        public string ReportLogoToBig => GetTranslatedValue(nameof(ReportLogoToBig));
        public string PreviewReport => GetTranslatedValue(nameof(PreviewReport));
        public string CurrentUsedLogo => GetTranslatedValue(nameof(CurrentUsedLogo));
        public string NewLogoPreview => GetTranslatedValue(nameof(NewLogoPreview));
        public string RestoreDefaultLogo => GetTranslatedValue(nameof(RestoreDefaultLogo));
        public string RestoreDefaultLogoWarning => GetTranslatedValue(nameof(RestoreDefaultLogoWarning));
        public string ReportLogoInvalidFormat => GetTranslatedValue(nameof(ReportLogoInvalidFormat));
        /// <summary>
        /// nameof keeps the identifier's capitals exactly, so the argument here is "DOB". The same
        /// holds for LOT and Id below, and for mixed forms such as QcMaterials beside QCMaterial:
        /// the casing passed always matches the declaration.
        /// </summary>
        public string DOB => GetTranslatedValue(nameof(DOB));
        public string SystemLanguage => GetTranslatedValue(nameof(SystemLanguage));
        public string QCTest => GetTranslatedValue(nameof(QCTest));
        public string LisIp => GetTranslatedValue(nameof(LisIp));
        public string LisPort => GetTranslatedValue(nameof(LisPort));
        public string NoDataAvailable => GetTranslatedValue(nameof(NoDataAvailable));
        public string Account => GetTranslatedValue(nameof(Account));
        public string Settings => GetTranslatedValue(nameof(Settings));
        /// <summary>
        /// The 25 language names from Bosnian to Turkish are ordinary keys in alphabetical order.
        /// Nothing in this code lists or iterates these members, so adding a property here does not
        /// by itself put a language into any list.
        /// </summary>
        public string Bosnian => GetTranslatedValue(nameof(Bosnian));
        public string Bulgarian => GetTranslatedValue(nameof(Bulgarian));
        public string Croatian => GetTranslatedValue(nameof(Croatian));
        public string Czech => GetTranslatedValue(nameof(Czech));
        public string Danish => GetTranslatedValue(nameof(Danish));
        public string Dutch => GetTranslatedValue(nameof(Dutch));
        public string English => GetTranslatedValue(nameof(English));
        public string Estonian => GetTranslatedValue(nameof(Estonian));
        public string Finnish => GetTranslatedValue(nameof(Finnish));
        public string French => GetTranslatedValue(nameof(French));
        public string German => GetTranslatedValue(nameof(German));
        public string Italian => GetTranslatedValue(nameof(Italian));
        public string Kazakh => GetTranslatedValue(nameof(Kazakh));
        public string Latvian => GetTranslatedValue(nameof(Latvian));
        public string Lithuanian => GetTranslatedValue(nameof(Lithuanian));
        public string Norwegian => GetTranslatedValue(nameof(Norwegian));
        public string Polish => GetTranslatedValue(nameof(Polish));
        public string Portuguese => GetTranslatedValue(nameof(Portuguese));
        public string Romanian => GetTranslatedValue(nameof(Romanian));
        public string Russian => GetTranslatedValue(nameof(Russian));
        public string Serbian => GetTranslatedValue(nameof(Serbian));
        public string Slovakian => GetTranslatedValue(nameof(Slovakian));
        public string Spanish => GetTranslatedValue(nameof(Spanish));
        public string Swedish => GetTranslatedValue(nameof(Swedish));
        public string Turkish => GetTranslatedValue(nameof(Turkish));
        /// <summary>
        /// Each signature outcome (saved, too big, invalid format, delete warning) has its own key.
        /// No size or format check happens in these properties; they only return text.
        /// </summary>
        public string SignatureSettings => GetTranslatedValue(nameof(SignatureSettings));
        public string UploadSignatureScan => GetTranslatedValue(nameof(UploadSignatureScan));
        public string SignatureScanTooBig => GetTranslatedValue(nameof(SignatureScanTooBig));
        public string SignatureName => GetTranslatedValue(nameof(SignatureName));
        public string UploadSignature => GetTranslatedValue(nameof(UploadSignature));
        public string SignatureSaved => GetTranslatedValue(nameof(SignatureSaved));
        public string NewSignaturePreview => GetTranslatedValue(nameof(NewSignaturePreview));
        public string SignatureScan => GetTranslatedValue(nameof(SignatureScan));
        public string CurrentSignatureScan => GetTranslatedValue(nameof(CurrentSignatureScan));
        public string DeleteSignatureWarning => GetTranslatedValue(nameof(DeleteSignatureWarning));
        public string DeleteSignature => GetTranslatedValue(nameof(DeleteSignature));
        public string SignatureFormatInvalid => GetTranslatedValue(nameof(SignatureFormatInvalid));
        public string Mandatory => GetTranslatedValue(nameof(Mandatory));
        public string Disabled => GetTranslatedValue(nameof(Disabled));
        /// <summary>
        /// Timezone and SetComputerTimezone supply labels only and read no clock or system setting.
        /// </summary>
        public string Timezone => GetTranslatedValue(nameof(Timezone));
        public string SetComputerTimezone => GetTranslatedValue(nameof(SetComputerTimezone));
        public string NewComment => GetTranslatedValue(nameof(NewComment));
        public string EditComment => GetTranslatedValue(nameof(EditComment));
        public string DeleteCommentWarning => GetTranslatedValue(nameof(DeleteCommentWarning));
        public string SearchQueued => GetTranslatedValue(nameof(SearchQueued));
        public string SearchingQueue => GetTranslatedValue(nameof(SearchingQueue));
        public string EnablePasswordExpiration => GetTranslatedValue(nameof(EnablePasswordExpiration));
        public string LisType => GetTranslatedValue(nameof(LisType));
        public string LisDefault => GetTranslatedValue(nameof(LisDefault));
        /// <summary>
        /// The property supplies only the message. The one-default-per-type rule it names is not
        /// checked anywhere in this code.
        /// </summary>
        public string ThereCanBeOnlyOneDefaultForEachPatientType => GetTranslatedValue(nameof(ThereCanBeOnlyOneDefaultForEachPatientType));
        public string Other => GetTranslatedValue(nameof(Other));
        public string NoRangeSet => GetTranslatedValue(nameof(NoRangeSet));
        public string ChartDateRangeWarning => GetTranslatedValue(nameof(ChartDateRangeWarning));
        public string Clear => GetTranslatedValue(nameof(Clear));
        public string EnableMaterials => GetTranslatedValue(nameof(EnableMaterials));
        public string Materials => GetTranslatedValue(nameof(Materials));
        public string QcMaterials => GetTranslatedValue(nameof(QcMaterials));
        public string TestMaterials => GetTranslatedValue(nameof(TestMaterials));
        public string DisplayDisabledMaterial => GetTranslatedValue(nameof(DisplayDisabledMaterial));
        public string LOT => GetTranslatedValue(nameof(LOT));
        public string ExpirationDate => GetTranslatedValue(nameof(ExpirationDate));
        public string Level => GetTranslatedValue(nameof(Level));
        public string ValueMin => GetTranslatedValue(nameof(ValueMin));
        public string ValueMax => GetTranslatedValue(nameof(ValueMax));
        public string Device => GetTranslatedValue(nameof(Device));
        /// <summary>
        /// QC and test material strings come in matching pairs: Active, Disabled, NoSelected,
        /// ClearAllAlerts, Expiring, Disable and the singular and plural nouns. Each member of a
        /// pair is its own key, so adding a message for one kind of material does not add it for
        /// the other.
        /// </summary>
        public string QCMaterialActive => GetTranslatedValue(nameof(QCMaterialActive));
        public string QCMaterialDisabled => GetTranslatedValue(nameof(QCMaterialDisabled));
        public string NoQCMaterialsSelected => GetTranslatedValue(nameof(NoQCMaterialsSelected));
        public string ClearAllAlertsForQCMaterials => GetTranslatedValue(nameof(ClearAllAlertsForQCMaterials));
        public string QCMaterialsExpiring => GetTranslatedValue(nameof(QCMaterialsExpiring));
        public string AssignTo => GetTranslatedValue(nameof(AssignTo));
        public string TargetValue => GetTranslatedValue(nameof(TargetValue));
        public string SelectLocationFirst => GetTranslatedValue(nameof(SelectLocationFirst));
        public string SelectDeviceTypeFirst => GetTranslatedValue(nameof(SelectDeviceTypeFirst));
        public string SelectModel => GetTranslatedValue(nameof(SelectModel));
        public string SelectLevel => GetTranslatedValue(nameof(SelectLevel));
        public string EnterValue => GetTranslatedValue(nameof(EnterValue));
        public string EnterName => GetTranslatedValue(nameof(EnterName));
        public string EnterLotNumber => GetTranslatedValue(nameof(EnterLotNumber));
        /// <summary>
        /// No duplicate-lot check is done by this property; it returns the message for such a case
        /// and nothing more.
        /// </summary>
        public string LotExistsError => GetTranslatedValue(nameof(LotExistsError));
        public string DisableQCMaterial => GetTranslatedValue(nameof(DisableQCMaterial));
        public string TestMaterialActive => GetTranslatedValue(nameof(TestMaterialActive));
        public string TestMaterialDisabled => GetTranslatedValue(nameof(TestMaterialDisabled));
        public string NoTestMaterialsSelected => GetTranslatedValue(nameof(NoTestMaterialsSelected));
        public string QCMaterial => GetTranslatedValue(nameof(QCMaterial));
        public string TestMaterial => GetTranslatedValue(nameof(TestMaterial));
        /// <summary>
        /// Warnings about limits, such as this one and MaxNumberOfDevicesWarning and
        /// MaxLocationNumberForUserReached below, carry no limit value. Any count or maximum has to
        /// be supplied by the code showing the text.
        /// </summary>
        public string MaterialDeviceMaxMaterialLimitReachedWarning => GetTranslatedValue(nameof(MaterialDeviceMaxMaterialLimitReachedWarning));
        public string DisableTestMaterial => GetTranslatedValue(nameof(DisableTestMaterial));
        public string ClearAllAlertsForTestMaterials => GetTranslatedValue(nameof(ClearAllAlertsForTestMaterials));
        public string TestMaterialsExpiring => GetTranslatedValue(nameof(TestMaterialsExpiring));
        public string MaxNumberOfDevicesWarning => GetTranslatedValue(nameof(MaxNumberOfDevicesWarning));
        public string OperatorDisplayIdentifier => GetTranslatedValue(nameof(OperatorDisplayIdentifier));
        public string DiaSpectEnhanced => GetTranslatedValue(nameof(DiaSpectEnhanced));
        public string DisabledLisQCButton => GetTranslatedValue(nameof(DisabledLisQCButton));
        public string NotAllQCSentToLis => GetTranslatedValue(nameof(NotAllQCSentToLis));
        public string SelectAll => GetTranslatedValue(nameof(SelectAll));
        public string Deleted => GetTranslatedValue(nameof(Deleted));
        public string MaxLocationNumberForUserReached => GetTranslatedValue(nameof(MaxLocationNumberForUserReached));
        public string QCTestsLisMode => GetTranslatedValue(nameof(QCTestsLisMode));
        public string Manufacturer => GetTranslatedValue(nameof(Manufacturer));
        public string TechnicalSupport => GetTranslatedValue(nameof(TechnicalSupport));
        public string Disclaimer => GetTranslatedValue(nameof(Disclaimer));
        public string DisclaimerContent => GetTranslatedValue(nameof(DisclaimerContent));
        public string About => GetTranslatedValue(nameof(About));
        /// <summary>
        /// Each license outcome (empty, invalid, expired, wrong format, file too big, existing id,
        /// different hardware key) has its own key. Choosing among them is not done by these
        /// properties.
        /// </summary>
        public string License => GetTranslatedValue(nameof(License));
        public string LicenseFormatInvalid => GetTranslatedValue(nameof(LicenseFormatInvalid));
        public string UploadLicenseFile => GetTranslatedValue(nameof(UploadLicenseFile));
        public string LicenseIdExists => GetTranslatedValue(nameof(LicenseIdExists));
        public string HardwareKeyIsDifferent => GetTranslatedValue(nameof(HardwareKeyIsDifferent));
        public string InvalidLicenseExpirationDate => GetTranslatedValue(nameof(InvalidLicenseExpirationDate));
        public string LicenseIsNotValid => GetTranslatedValue(nameof(LicenseIsNotValid));
        public string InvalidLicenseData => GetTranslatedValue(nameof(InvalidLicenseData));
        public string LicenseFileIsTooBig => GetTranslatedValue(nameof(LicenseFileIsTooBig));
        public string LicenseSaved => GetTranslatedValue(nameof(LicenseSaved));
        public string LicenseData => GetTranslatedValue(nameof(LicenseData));
        public string Id => GetTranslatedValue(nameof(Id));
        public string HardwareKey => GetTranslatedValue(nameof(HardwareKey));
        public string CustomerName => GetTranslatedValue(nameof(CustomerName));
        /// <summary>
        /// As with System and Version, the simple name Type in an expression inside this nested
        /// class binds to this property rather than to System.Type. A call such as
        /// Type.GetType(...) written here would need a qualified name.
        /// </summary>
        public string Type => GetTranslatedValue(nameof(Type));
        public string LicenseEmpty => GetTranslatedValue(nameof(LicenseEmpty));
        public string LicenseInvalid => GetTranslatedValue(nameof(LicenseInvalid));
        public string LicenseExpired => GetTranslatedValue(nameof(LicenseExpired));
        public string LicenseIsValidTooltip => GetTranslatedValue(nameof(LicenseIsValidTooltip));
        public string LicenseIsExpiringTooltip => GetTranslatedValue(nameof(LicenseIsExpiringTooltip));
        public string LicenseIsExpiredTooltip => GetTranslatedValue(nameof(LicenseIsExpiredTooltip));
        /// <summary>
        /// RemainingDays passes no number, so the day count shown with it, and with the license
        /// expiring tooltip above, comes from the reader.
        /// </summary>
        public string RemainingDays => GetTranslatedValue(nameof(RemainingDays));
        public string ForgotPasswordInfo => GetTranslatedValue(nameof(ForgotPasswordInfo));
        public string DeviceCommunicationTypeChangeWarning => GetTranslatedValue(nameof(DeviceCommunicationTypeChangeWarning));
        public string CommunicationType => GetTranslatedValue(nameof(CommunicationType));
        public string AvailableDevices => GetTranslatedValue(nameof(AvailableDevices));
        public string DisconnectDeviceWarning => GetTranslatedValue(nameof(DisconnectDeviceWarning));
        public string Off => GetTranslatedValue(nameof(Off));
        /// <summary>
        /// ReminderTime/LockTime, ReminderCount/LockCount and ReminderDay/LockDay are three pairs
        /// of separate keys, so each label in a pair can be translated on its own.
        /// </summary>
        public string ReminderTime => GetTranslatedValue(nameof(ReminderTime));
        public string LockTime => GetTranslatedValue(nameof(LockTime));
        public string ReminderCount => GetTranslatedValue(nameof(ReminderCount));
        public string LockCount => GetTranslatedValue(nameof(LockCount));
        public string ReminderDay => GetTranslatedValue(nameof(ReminderDay));
        public string LockDay => GetTranslatedValue(nameof(LockDay));
        public string Prewarning => GetTranslatedValue(nameof(Prewarning));
        public string QCLevels => GetTranslatedValue(nameof(QCLevels));
        public string QCMode => GetTranslatedValue(nameof(QCMode));
        public string Days => GetTranslatedValue(nameof(Days));
        public string Medium => GetTranslatedValue(nameof(Medium));
        /// <summary>
        /// This property returns only the error text. No comparison of prewarning and warning
        /// values is made here.
        /// </summary>
        public string PrewarningWarningRangeError => GetTranslatedValue(nameof(PrewarningWarningRangeError));
        public string RefreshList => GetTranslatedValue(nameof(RefreshList));
        /// <summary>
        /// Being last in the file has no effect. Each property is an independent member, and
        /// declaration order changes neither the lookup nor the key passed.
        /// </summary>
        public string AlertsFilterLabelFirst => GetTranslatedValue(nameof(AlertsFilterLabelFirst));
    }
}

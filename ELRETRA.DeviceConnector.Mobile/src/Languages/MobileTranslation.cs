/*
 * Holds the mobile client's localized text, organized as one translation object that owns a
 * current language and six section objects. The constructor builds each section once and hands it
 * this instance, so every section refers back to the same parent. ChangeLanguage only replaces
 * CurrentLanguage and leaves those section objects in place. Each ClientSection property is
 * computed on every read by passing a fixed string key to GetTranslatedValue, so the section
 * stores no text of its own. The constructor never assigns CurrentLanguage, so it holds its
 * default value until ChangeLanguage is called.
 */
using Solrilor.Languages.Core;

namespace ELRETRA.DeviceConnector.Mobile.Languages
{
    public partial class MobileTranslation : ITranslation
    {
        /// <summary>
        /// The private setter limits assignment to code inside MobileTranslation, including its
        /// nested section classes. In the code here, only ChangeLanguage assigns it, so outside
        /// callers can read the language but can switch it only through that method.
        /// </summary>
        public LanguageBase CurrentLanguage { get; private set; }

        /// <summary>
        /// These are get-only auto-properties, so each section reference is fixed once the
        /// constructor assigns it. The same section object is returned for the whole life of this
        /// translation, including after any number of language changes.
        /// </summary>
        public ClientSection Client { get; }
        public OperatorsReportSection OperatorsReport { get; }
        public TestsReportSection TestsReport { get; }
        public QCTestsReportSection QCTestsReport { get; }
        public UsersReportSection UsersReport { get; }
        public AlertsMessagesSection AlertsMessages { get; }

        /// <summary>
        /// Passing this from inside the constructor hands each section a parent whose later
        /// sections are not yet assigned. For example, when ClientSection is built, TestsReport has
        /// not been assigned. A section constructor that reached into a sibling section at that
        /// moment would find it unset, so cross-section access belongs in later calls.
        /// </summary>
        public MobileTranslation()
        {
            // The order of these assignments decides what each section constructor can see through
            // its parent. Client is created first, so at this point none of the other five section
            // properties has been assigned.
            Client = new ClientSection(this);
            OperatorsReport = new OperatorsReportSection(this);
            TestsReport = new TestsReportSection(this);
            QCTestsReport = new QCTestsReportSection(this);
            UsersReport = new UsersReportSection(this);
            // AlertsMessages is assigned last, so all six section properties are set only after
            // this line completes.
            AlertsMessages = new AlertsMessagesSection(this);
        }

        /// <summary>
        /// Only the language reference is swapped; the six sections keep their identity, and
        /// nothing is rebuilt or notified. Strings a caller read before this call are ordinary
        /// string values and stay as they were. Only reads made afterwards go through the lookup
        /// again.
        /// </summary>
        public void ChangeLanguage(LanguageBase language)
        {
            CurrentLanguage = language;
        }

        public partial class ClientSection : ISection
        {
            /// <summary>
            /// Being readonly, this field can be set only while the section is being constructed.
            /// MobileTranslation's constructor passes itself when it creates the section, which
            /// links the section to its owning translation.
            /// </summary>
            private readonly MobileTranslation _parent;

            /// <summary>
            /// Every property in this section is expression-bodied, so nothing is cached and each
            /// read calls GetTranslatedValue again with a string literal. That literal matches the
            /// property name character for character. A refactoring rename changes the property but
            /// not the literal, so the two must be kept in step by hand.
            /// </summary>
            public string WelcomeMessage => GetTranslatedValue("WelcomeMessage");

            public string Tests => GetTranslatedValue("Tests");

            public string FirstName => GetTranslatedValue("FirstName");

            public string MiddleName => GetTranslatedValue("MiddleName");

            public string LastName => GetTranslatedValue("LastName");

            /// <summary>
            /// TestResult, Hemoglobin, Hematocrit and Percentage are independent keys; nothing here
            /// joins a measurement name to its unit, so a caller that needs both text pieces makes
            /// two reads.
            /// </summary>
            public string TestResult => GetTranslatedValue("TestResult");

            public string Hemoglobin => GetTranslatedValue("Hemoglobin");

            public string Hematocrit => GetTranslatedValue("Hematocrit");

            public string Percentage => GetTranslatedValue("Percentage");

            /// <summary>
            /// FieldRequired, RequiredError and the later Required are three separate keys. Which
            /// one a screen reads decides which entry is looked up; they share no text through this
            /// code.
            /// </summary>
            public string FieldRequired => GetTranslatedValue("FieldRequired");

            public string ReportFormatQuery => GetTranslatedValue("ReportFormatQuery");

            public string TestTime => GetTranslatedValue("TestTime");

            public string LotNumber => GetTranslatedValue("LotNumber");

            public string DeviceModel => GetTranslatedValue("DeviceModel");

            public string Devices => GetTranslatedValue("Devices");

            public string Alerts => GetTranslatedValue("Alerts");

            public string Chart => GetTranslatedValue("Chart");

            public string DataTable => GetTranslatedValue("DataTable");

            public string LisStatus => GetTranslatedValue("LisStatus");

            public string SendToLis => GetTranslatedValue("SendToLis");

            public string Location => GetTranslatedValue("Location");

            public string Comments => GetTranslatedValue("Comments");

            public string Details => GetTranslatedValue("Details");

            public string Cancel => GetTranslatedValue("Cancel");

            public string Canceled => GetTranslatedValue("Canceled");

            /// <summary>
            /// OperatorId and the later OperatorID pass keys that differ only in letter case. They
            /// are two distinct properties, and the one a screen binds to decides which key is
            /// requested.
            /// </summary>
            public string OperatorId => GetTranslatedValue("OperatorId");

            public string Edit => GetTranslatedValue("Edit");

            public string Save => GetTranslatedValue("Save");

            public string Discard => GetTranslatedValue("Discard");

            public string DateOfBirth => GetTranslatedValue("DateOfBirth");

            /// <summary>
            /// DateFormat and TimeFormat come back through the same lookup as every label, as plain
            /// strings. A caller that uses them as format patterns gets whatever text the entry for
            /// the current lookup holds.
            /// </summary>
            public string DateFormat => GetTranslatedValue("DateFormat");

            public string Search => GetTranslatedValue("Search");

            public string TestDetails => GetTranslatedValue("TestDetails");

            public string Infant => GetTranslatedValue("Infant");

            /// <summary>
            /// Man/Woman and Male/Female are two separate key pairs, and Infant sits beside them.
            /// Each property returns only its own entry, with no mapping between the pairs.
            /// </summary>
            public string Man => GetTranslatedValue("Man");

            public string Woman => GetTranslatedValue("Woman");

            public string Male => GetTranslatedValue("Male");

            public string Female => GetTranslatedValue("Female");

            /// <summary>
            /// Two keys exist for the same empty-selection condition, one for the report action and
            /// one for the LIS action, so each action can show different wording.
            /// </summary>
            public string NoTestsSelectedReport => GetTranslatedValue("NoTestsSelectedReport");

            public string NoTestsSelectedLis => GetTranslatedValue("NoTestsSelectedLis");

            public string NoOperatorsSelected => GetTranslatedValue("NoOperatorsSelected");

            /// <summary>
            /// These are dialog button captions. No is simply the translated text for the key "No"
            /// and is not tied to any boolean value.
            /// </summary>
            public string OK => GetTranslatedValue("OK");

            public string Yes => GetTranslatedValue("Yes");

            public string No => GetTranslatedValue("No");

            public string DeviceSerialNumber => GetTranslatedValue("DeviceSerialNumber");

            public string DeviceName => GetTranslatedValue("DeviceName");

            public string QCTests => GetTranslatedValue("QCTests");

            public string QCTestStatus => GetTranslatedValue("QCTestStatus");

            public string QCTestTime => GetTranslatedValue("QCTestTime");

            public string Normal => GetTranslatedValue("Normal");

            public string OutOfRange => GetTranslatedValue("OutOfRange");

            public string LogIn => GetTranslatedValue("LogIn");

            public string Logout => GetTranslatedValue("Logout");

            /// <summary>
            /// Each session title key has a companion key with the suffix Desc. A dialog that shows
            /// both a title and a description performs two independent lookups.
            /// </summary>
            public string SessionExpiring => GetTranslatedValue("SessionExpiring");

            public string SessionExpiringDesc => GetTranslatedValue("SessionExpiringDesc");

            public string SessionExpired => GetTranslatedValue("SessionExpired");

            public string SessionExpiredDesc => GetTranslatedValue("SessionExpiredDesc");

            public string Username => GetTranslatedValue("Username");

            public string Password => GetTranslatedValue("Password");

            public string LoginError => GetTranslatedValue("LoginError");

            public string RequiredError => GetTranslatedValue("RequiredError");

            public string ForgotPassword => GetTranslatedValue("ForgotPassword");

            public string SetAxisValue => GetTranslatedValue("SetAxisValue");

            public string SyncIntervalRange => GetTranslatedValue("SyncIntervalRange");

            public string Reset => GetTranslatedValue("Reset");

            public string TimeFormat => GetTranslatedValue("TimeFormat");

            public string NewTestDetails => GetTranslatedValue("NewTestDetails");

            public string WaitingForResults => GetTranslatedValue("WaitingForResults");

            public string NewDevice => GetTranslatedValue("NewDevice");

            public string Add => GetTranslatedValue("Add");

            public string ValueCannotBeEmpty => GetTranslatedValue("ValueCannotBeEmpty");

            public string DeviceNameAlreadyExists => GetTranslatedValue("DeviceNameAlreadyExists");

            public string NoConnectorsAvailable => GetTranslatedValue("NoConnectorsAvailable");

            public string Connectors => GetTranslatedValue("Connectors");

            public string Address => GetTranslatedValue("Address");

            public string Close => GetTranslatedValue("Close");

            public string Printer => GetTranslatedValue("Printer");

            public string Sound => GetTranslatedValue("Sound");

            public string StandByTime => GetTranslatedValue("StandByTime");

            /// <summary>
            /// The key is "LanguageString", not "Language". This property has no link to
            /// CurrentLanguage; it returns a translated label like every other member.
            /// </summary>
            public string LanguageString => GetTranslatedValue("LanguageString");

            public string Continue => GetTranslatedValue("Continue");

            public string Reports => GetTranslatedValue("Reports");

            public string ReportSettings => GetTranslatedValue("ReportSettings");

            public string AccountsSettings => GetTranslatedValue("AccountsSettings");

            public string Backup => GetTranslatedValue("Backup");

            public string InstituteName => GetTranslatedValue("InstituteName");

            public string Configuration => GetTranslatedValue("Configuration");

            public string GeneralConfiguration => GetTranslatedValue("GeneralConfiguration");

            public string GeneralSettings => GetTranslatedValue("GeneralSettings");

            public string ResultConfiguration => GetTranslatedValue("ResultConfiguration");

            public string StorageConfiguration => GetTranslatedValue("StorageConfiguration");

            public string QcConfiguration => GetTranslatedValue("QcConfiguration");

            public string OperatorConfiguration => GetTranslatedValue("OperatorConfiguration");

            /// <summary>
            /// From here on, many settings labels have a companion whose key adds the suffix Hint.
            /// The label and its hint are separate lookups, so adding a new setting with help text
            /// takes two properties.
            /// </summary>
            public string SynchAfterTest => GetTranslatedValue("SynchAfterTest");

            public string SynchAfterTestHint => GetTranslatedValue("SynchAfterTestHint");

            public string SynchStandBy => GetTranslatedValue("SynchStandBy");

            public string SynchStandByHint => GetTranslatedValue("SynchStandByHint");

            public string SynchStandByTimeCycle => GetTranslatedValue("SynchStandByTimeCycle");

            public string ShowHematocrit => GetTranslatedValue("ShowHematocrit");

            public string RangesEnabled => GetTranslatedValue("RangesEnabled");

            /// <summary>
            /// The three range labels line up with the Infant, Female and Male categories above
            /// only by naming. No code here ties a range label to a sex label.
            /// </summary>
            public string ChildRange => GetTranslatedValue("ChildRange");

            public string FemaleRange => GetTranslatedValue("FemaleRange");

            public string MaleRange => GetTranslatedValue("MaleRange");

            public string OverwriteQcResults => GetTranslatedValue("OverwriteQcResults");

            public string AutoDeleteEnabled => GetTranslatedValue("AutoDeleteEnabled");

            public string AutoDeleteDelay => GetTranslatedValue("AutoDeleteDelay");

            public string OverwriteQcResultsHint => GetTranslatedValue("OverwriteQcResultsHint");

            public string AutoDeleteEnabledHint => GetTranslatedValue("AutoDeleteEnabledHint");

            public string Operator => GetTranslatedValue("Operator");

            public string Operators => GetTranslatedValue("Operators");

            public string OperatorName => GetTranslatedValue("OperatorName");

            /// <summary>
            /// This is the second operator-identifier key; see OperatorId above, from which it
            /// differs only in letter case.
            /// </summary>
            public string OperatorID => GetTranslatedValue("OperatorID");

            public string NoCertificate => GetTranslatedValue("NoCertificate");

            public string QCLock => GetTranslatedValue("QCLock");

            public string Comment => GetTranslatedValue("Comment");

            public string PrimaryUnit => GetTranslatedValue("PrimaryUnit");

            public string SecondaryUnit => GetTranslatedValue("SecondaryUnit");

            public string AutoSync => GetTranslatedValue("AutoSync");

            public string SyncInterval => GetTranslatedValue("SyncInterval");

            public string SyncIntervalHint => GetTranslatedValue("SyncIntervalHint");

            public string RebootTime => GetTranslatedValue("RebootTime");

            public string RebootTimeHint => GetTranslatedValue("RebootTimeHint");

            public string SelfTestMinDuration => GetTranslatedValue("SelfTestMinDuration");

            public string SelfTestMinDurationHint => GetTranslatedValue("SelfTestMinDurationHint");

            /// <summary>
            /// The key literal uses exactly the same spelling as the property name. An entry in the
            /// language data must use this same spelling to be found.
            /// </summary>
            public string OperatorIndetification => GetTranslatedValue("OperatorIndetification");

            public string CaseSensitive => GetTranslatedValue("CaseSensitive");

            public string IdPattern => GetTranslatedValue("IdPattern");

            public string PatternString => GetTranslatedValue("PatternString");

            public string LaboratoryIdentification => GetTranslatedValue("LaboratoryIdentification");

            public string CombinationType => GetTranslatedValue("CombinationType");

            public string ScheduleType => GetTranslatedValue("ScheduleType");

            /// <summary>
            /// QCLock, QCLockCounter and QCLockCounterOutOfRange are three independent keys. The
            /// QcLockCounterHint key further down uses different capitalization from these three.
            /// </summary>
            public string QCLockCounter => GetTranslatedValue("QCLockCounter");

            public string QCLockCounterOutOfRange => GetTranslatedValue("QCLockCounterOutOfRange");

            public string CommentList => GetTranslatedValue("CommentList");

            public string CommentEditable => GetTranslatedValue("CommentEditable");

            public string Hour => GetTranslatedValue("Hour");

            /// <summary>
            /// This is a validation message key; the equality check on range values that triggers
            /// it is not made here. This section only supplies the text.
            /// </summary>
            public string RangesValuesCannotBeEqual => GetTranslatedValue("RangesValuesCannotBeEqual");

            public string RepeatPassword => GetTranslatedValue("RepeatPassword");

            /// <summary>
            /// The minimum character count is not passed in, since properties take no arguments.
            /// Any number shown to the user is either part of the translated entry or added by the
            /// caller.
            /// </summary>
            public string PasswordMinimumCharacters => GetTranslatedValue("PasswordMinimumCharacters");

            public string RepeatedPasswordDoesNotMatch => GetTranslatedValue("RepeatedPasswordDoesNotMatch");

            public string SystemSetup => GetTranslatedValue("SystemSetup");

            public string SystemSetupInfo => GetTranslatedValue("SystemSetupInfo");

            public string BeginSetup => GetTranslatedValue("BeginSetup");

            public string PasswordTimeExpiration => GetTranslatedValue("PasswordTimeExpiration");

            public string SystemSetupDone => GetTranslatedValue("SystemSetupDone");

            public string SetupProceed => GetTranslatedValue("SetupProceed");

            public string LoginTitle => GetTranslatedValue("LoginTitle");

            public string Role => GetTranslatedValue("Role");

            public string User => GetTranslatedValue("User");

            public string ReportFormats => GetTranslatedValue("ReportFormats");

            public string LogLevel => GetTranslatedValue("LogLevel");

            /// <summary>
            /// TcpStartPort, PortRange and PortRangeOutOfRange supply text only. The port bounds
            /// themselves are not known to this section.
            /// </summary>
            public string TcpStartPort => GetTranslatedValue("TcpStartPort");

            public string PortRange => GetTranslatedValue("PortRange");

            public string PortRangeOutOfRange => GetTranslatedValue("PortRangeOutOfRange");

            public string AutomaticBackup => GetTranslatedValue("AutomaticBackup");

            public string AutomaticBackupRemoval => GetTranslatedValue("AutomaticBackupRemoval");

            public string BackupSettings => GetTranslatedValue("BackupSettings");

            public string BackupPerformingEvery => GetTranslatedValue("BackupPerformingEvery");

            public string BackupTime => GetTranslatedValue("BackupTime");

            public string RemoveBackupsOlderThan => GetTranslatedValue("RemoveBackupsOlderThan");

            public string AutomaticBackupRemovalInfo => GetTranslatedValue("AutomaticBackupRemovalInfo");

            public string ConfirmAutomaticBackupRemoval => GetTranslatedValue("ConfirmAutomaticBackupRemoval");

            /// <summary>
            /// External and Local are bare option labels, and Folder, ExternalPath, Drive and
            /// FileLocation are separate keys. A backup location screen composes them itself.
            /// </summary>
            public string External => GetTranslatedValue("External");

            public string Local => GetTranslatedValue("Local");

            public string Folder => GetTranslatedValue("Folder");

            public string ExternalPath => GetTranslatedValue("ExternalPath");

            public string InvalidPath => GetTranslatedValue("InvalidPath");

            public string Drive => GetTranslatedValue("Drive");

            public string DriveInaccessible => GetTranslatedValue("DriveInaccessible");

            public string FileLocation => GetTranslatedValue("FileLocation");

            public string Admin => GetTranslatedValue("Admin");

            public string EnableMiddleName => GetTranslatedValue("EnableMiddleName");

            public string EnableOperatorId => GetTranslatedValue("EnableOperatorId");

            public string EnableGraphicalCharts => GetTranslatedValue("EnableGraphicalCharts");

            /// <summary>
            /// The casing "PDF" is part of the key literal, so the entry must use the same casing
            /// to be found.
            /// </summary>
            public string SignatureInPDFReports => GetTranslatedValue("SignatureInPDFReports");

            public string SuperUser => GetTranslatedValue("SuperUser");

            public string NoUsersSelected => GetTranslatedValue("NoUsersSelected");

            public string UserExists => GetTranslatedValue("UserExists");

            public string DisplayDisabledUsers => GetTranslatedValue("DisplayDisabledUsers");

            public string DisplayDisabledOperators => GetTranslatedValue("DisplayDisabledOperators");

            public string EditUser => GetTranslatedValue("EditUser");

            public string DisableUser => GetTranslatedValue("DisableUser");

            public string NewUser => GetTranslatedValue("NewUser");

            public string NewUserRegistered => GetTranslatedValue("NewUserRegistered");

            /// <summary>
            /// TemporaryPassword is a caption key only; no password value passes through this
            /// section.
            /// </summary>
            public string TemporaryPassword => GetTranslatedValue("TemporaryPassword");

            public string AccountSettings => GetTranslatedValue("AccountSettings");

            public string ChangePassword => GetTranslatedValue("ChangePassword");

            public string CurrentPassword => GetTranslatedValue("CurrentPassword");

            public string NewPassword => GetTranslatedValue("NewPassword");

            public string RepeatNewPassword => GetTranslatedValue("RepeatNewPassword");

            public string PasswordChanged => GetTranslatedValue("PasswordChanged");

            public string IncorrectCurrentPassword => GetTranslatedValue("IncorrectCurrentPassword");

            public string NewAndCurrentPasswordsAreTheSame => GetTranslatedValue("NewAndCurrentPasswordsAreTheSame");

            public string Users => GetTranslatedValue("Users");

            public string ResetUsersPassword => GetTranslatedValue("ResetUsersPassword");

            public string CopyPassword => GetTranslatedValue("CopyPassword");

            public string PasswordCopied => GetTranslatedValue("PasswordCopied");

            public string PasswordReset => GetTranslatedValue("PasswordReset");

            public string Actions => GetTranslatedValue("Actions");

            public string FirstLoginNeedToChangePassword => GetTranslatedValue("FirstLoginNeedToChangePassword");

            /// <summary>
            /// Both, Either and Alternated are three separate option labels, each returning only
            /// its own entry.
            /// </summary>
            public string Both => GetTranslatedValue("Both");

            public string Either => GetTranslatedValue("Either");

            public string Alternated => GetTranslatedValue("Alternated");

            /// <summary>
            /// These labels name schedule choices as text only; the schedule logic itself is not
            /// part of this section.
            /// </summary>
            public string TimeSinceLast => GetTranslatedValue("TimeSinceLast");

            public string NumberOfTestsSinceLast => GetTranslatedValue("NumberOfTestsSinceLast");

            public string OnSpecificDateAndTime => GetTranslatedValue("OnSpecificDateAndTime");

            public string QuoTestPatientRequireFields => GetTranslatedValue("QuoTestPatientRequireFields");

            public string FamilyName => GetTranslatedValue("FamilyName");

            public string GivenName => GetTranslatedValue("GivenName");

            public string DateOfBirthFull => GetTranslatedValue("DateOfBirthFull");

            public string NotRequired => GetTranslatedValue("NotRequired");

            public string NotRequiredHint => GetTranslatedValue("NotRequiredHint");

            public string Required => GetTranslatedValue("Required");

            public string RequiredHint => GetTranslatedValue("RequiredHint");

            public string QueryListEnabledHint => GetTranslatedValue("QueryListEnabledHint");

            /// <summary>
            /// The seven weekday names are individual keys rather than an indexed lookup. Turning a
            /// DayOfWeek value into text therefore needs a caller-side switch over these seven
            /// properties.
            /// </summary>
            public string Monday => GetTranslatedValue("Monday");

            public string Tuesday => GetTranslatedValue("Tuesday");

            public string Wednesday => GetTranslatedValue("Wednesday");

            public string Thursday => GetTranslatedValue("Thursday");

            public string Friday => GetTranslatedValue("Friday");

            public string Saturday => GetTranslatedValue("Saturday");

            public string Sunday => GetTranslatedValue("Sunday");

            /// <summary>
            /// This error and the self-test range error below are keys only; the limits they refer
            /// to are not available to this section.
            /// </summary>
            public string DayAndTimeMaxError => GetTranslatedValue("DayAndTimeMaxError");

            public string SelfTestMinDurationOutOfRanges => GetTranslatedValue("SelfTestMinDurationOutOfRanges");

            public string STATOperatorHint => GetTranslatedValue("STATOperatorHint");

            public string STATReagentHint => GetTranslatedValue("STATReagentHint");

            public string STATQcHint => GetTranslatedValue("STATQcHint");

            public string QcLockCounterHint => GetTranslatedValue("QcLockCounterHint");

            public string STATHint => GetTranslatedValue("STATHint");

            public string NewOperator => GetTranslatedValue("NewOperator");

            public string Email => GetTranslatedValue("Email");

            public string Certificates => GetTranslatedValue("Certificates");

            public string Certificate => GetTranslatedValue("Certificate");

            public string DisableOperator => GetTranslatedValue("DisableOperator");

            public string OperatorIdExists => GetTranslatedValue("OperatorIdExists");

            public string ValidEmail => GetTranslatedValue("ValidEmail");

            public string EditOperator => GetTranslatedValue("EditOperator");

            public string InstrumentFlag => GetTranslatedValue("InstrumentFlag");

            public string Limits => GetTranslatedValue("Limits");

            /// <summary>
            /// TargetResultAboveUpper and TargetResultBelowLower are named after UpperLimit and
            /// LowerLimit, but nothing here compares values. The section just returns the message
            /// text for whichever key is read.
            /// </summary>
            public string TargetResult => GetTranslatedValue("TargetResult");

            public string UpperLimit => GetTranslatedValue("UpperLimit");

            public string LowerLimit => GetTranslatedValue("LowerLimit");

            public string LimitRangesError => GetTranslatedValue("LimitRangesError");

            public string TargetResultError => GetTranslatedValue("TargetResultError");

            public string TargetResultAboveUpper => GetTranslatedValue("TargetResultAboveUpper");

            public string TargetResultBelowLower => GetTranslatedValue("TargetResultBelowLower");

            public string DeleteDeviceConfirmation => GetTranslatedValue("DeleteDeviceConfirmation");

            public string LotEditTitle => GetTranslatedValue("LotEditTitle");

            /// <summary>
            /// This block is a set of result-flag labels, one key per flag. Converting a device
            /// flag into one of these properties is left to the caller.
            /// </summary>
            public string Unknown => GetTranslatedValue("Unknown");

            public string BelowNormal => GetTranslatedValue("BelowNormal");

            public string AboveNormal => GetTranslatedValue("AboveNormal");

            public string BelowAbsoluteLow => GetTranslatedValue("BelowAbsoluteLow");

            public string AboveAbsoluteHigh => GetTranslatedValue("AboveAbsoluteHigh");

            public string OffLowScale => GetTranslatedValue("OffLowScale");

            public string OffHighScale => GetTranslatedValue("OffHighScale");

            public string Abnormal => GetTranslatedValue("Abnormal");

            public string NoValue => GetTranslatedValue("NoValue");

            public string TestResultHasNoValue => GetTranslatedValue("TestResultHasNoValue");

            /// <summary>
            /// The two specific failure causes and the generic Failed label are separate entries,
            /// so a caller picks whichever fits.
            /// </summary>
            public string FailedDueToNoise => GetTranslatedValue("FailedDueToNoise");

            public string FailedDueToDrift => GetTranslatedValue("FailedDueToDrift");

            public string Failed => GetTranslatedValue("Failed");

            public string QCTestEditTitle => GetTranslatedValue("QCTestEditTitle");

            public string NoSpacesError => GetTranslatedValue("NoSpacesError");

            public string Show => GetTranslatedValue("Show");

            public string NoMoreResultsFound => GetTranslatedValue("NoMoreResultsFound");

            /// <summary>
            /// All, ShowAllDeviceTypes and ShowAllLocations are distinct keys, so each filter can
            /// show its own wording for the catch-all choice.
            /// </summary>
            public string All => GetTranslatedValue("All");

            public string ShowAllDeviceTypes => GetTranslatedValue("ShowAllDeviceTypes");

            public string ShowAllLocations => GetTranslatedValue("ShowAllLocations");

            public string LocationInfo => GetTranslatedValue("LocationInfo");

            public string LocationDoesNotExist => GetTranslatedValue("LocationDoesNotExist");

            public string LocationAlreadyExists => GetTranslatedValue("LocationAlreadyExists");

            public string DeleteLocationConfirmation => GetTranslatedValue("DeleteLocationConfirmation");

            public string LocationHasAssignedDevices => GetTranslatedValue("LocationHasAssignedDevices");

            public string LocationHasAssignedOperators => GetTranslatedValue("LocationHasAssignedOperators");

            /// <summary>
            /// The key literal keeps the lowercase "in" exactly as written in the property name,
            /// and the language entry must match it.
            /// </summary>
            public string LocationHasAssignedOrdersinProgress => GetTranslatedValue("LocationHasAssignedOrdersinProgress");

            public string UserIsDisabled => GetTranslatedValue("UserIsDisabled");

            public string UserIsActive => GetTranslatedValue("UserIsActive");

            public string OperatorIsActive => GetTranslatedValue("OperatorIsActive");

            public string OperatorIsDisabled => GetTranslatedValue("OperatorIsDisabled");

            public string Active => GetTranslatedValue("Active");

            /// <summary>
            /// Both keys describe an overlong field. Because properties take no arguments, any
            /// maximum length shown with the WithMax variant comes from the entry text or from the
            /// caller.
            /// </summary>
            public string TooLongFieldError => GetTranslatedValue("TooLongFieldError");

            public string TooLongFieldErrorWithMax => GetTranslatedValue("TooLongFieldErrorWithMax");

            public string ContainsSpecialCharacters => GetTranslatedValue("ContainsSpecialCharacters");

            public string ContainsWhiteSpaces => GetTranslatedValue("ContainsWhiteSpaces");

            public string Unassigned => GetTranslatedValue("Unassigned");

            public string Enabled => GetTranslatedValue("Enabled");

            public string AcceptUnknown => GetTranslatedValue("AcceptUnknown");

            public string SeparateRequest => GetTranslatedValue("SeparateRequest");

            public string SeparateRequestHint => GetTranslatedValue("SeparateRequestHint");

            public string Laboratory => GetTranslatedValue("Laboratory");

            public string StatMode => GetTranslatedValue("StatMode");

            public string Optional => GetTranslatedValue("Optional");

            public string WildcardChar => GetTranslatedValue("WildcardChar");

            /// <summary>
            /// LabelShowOnRequest is the last member and, like all the others, does a fresh lookup
            /// on every read. Reading it repeatedly in a loop repeats the lookup each time.
            /// </summary>
            public string LabelShowOnRequest => GetTranslatedValue("LabelShowOnRequest");
        }
    }
}

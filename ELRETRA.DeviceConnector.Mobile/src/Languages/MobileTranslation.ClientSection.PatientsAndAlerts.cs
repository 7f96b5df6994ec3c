/*
 * Exposes a block of read-only text properties on ClientSection, the class nested inside
 * MobileTranslation, which implement ISection and ITranslation respectively. Each property returns
 * the result of GetTranslatedValue, called with the property's own identifier as the key. Nothing
 * is cached or stored here: every read makes a fresh call, so callers get whatever
 * GetTranslatedValue yields at that moment. Because each key comes from nameof, the property name
 * and the lookup string are the same text, and no getter adds a prefix, trims, formats or combines
 * anything. Blank lines group related texts for readability only; the code gives the grouping no
 * meaning.
 */
using Solrilor.Languages.Core;

namespace ELRETRA.DeviceConnector.Mobile.Languages;

public partial class MobileTranslation : ITranslation
{
	public partial class ClientSection : ISection
	{
    /// <summary>
    /// Worked trace of the shape every property here shares: reading AlertsFilterLabelSecond calls
    /// GetTranslatedValue("AlertsFilterLabelSecond") and returns its result. nameof yields the bare
    /// member name, with no ClientSection or MobileTranslation qualifier and with the casing
    /// exactly as written.
    /// </summary>
    public string AlertsFilterLabelSecond => GetTranslatedValue(nameof(AlertsFilterLabelSecond));
        public string DeviceConnectorOffline => GetTranslatedValue(nameof(DeviceConnectorOffline));
        public string IAccept => GetTranslatedValue(nameof(IAccept));
        public string QuickReconnectTooltip => GetTranslatedValue(nameof(QuickReconnectTooltip));
        /// <summary>
        /// To add a text, add a property whose name is exactly the key wanted and copy this getter
        /// shape. The nameof argument must name the same property. Naming a different one, such as
        /// nameof(Info) inside another getter, still compiles but returns that other entry's text.
        /// </summary>
        public string Info => GetTranslatedValue(nameof(Info));
        /// <summary>
        /// These two limit errors use separate keys, "NewDeviceLimitReachedError" and
        /// "LicenseUploadDeviceLimitError", so each can be worded independently. Nothing here links
        /// them or picks between them.
        /// </summary>
        public string NewDeviceLimitReachedError => GetTranslatedValue(nameof(NewDeviceLimitReachedError));
        public string LicenseUploadDeviceLimitError => GetTranslatedValue(nameof(LicenseUploadDeviceLimitError));
        public string NotConnected => GetTranslatedValue(nameof(NotConnected));

        /// <summary>
        /// The six HIS texts pass "HisConfiguration", "HisIp", "HisPort", "HisStatus", "EnableHis"
        /// and "DisableHis". His leads the first four keys but trails the last two, so a search for
        /// keys starting with His finds only four of them.
        /// </summary>
        public string HisConfiguration => GetTranslatedValue(nameof(HisConfiguration));
        public string HisIp => GetTranslatedValue(nameof(HisIp));
        public string HisPort => GetTranslatedValue(nameof(HisPort));
        public string HisStatus => GetTranslatedValue(nameof(HisStatus));
        public string EnableHis => GetTranslatedValue(nameof(EnableHis));
        public string DisableHis => GetTranslatedValue(nameof(DisableHis));

        /// <summary>
        /// The enable and disable confirmations are two independent keys. No code here ties either
        /// one to EnableHis or DisableHis; any pairing happens wherever these properties are read.
        /// </summary>
        public string HisEnableConfirmation => GetTranslatedValue(nameof(HisEnableConfirmation));
        public string HisDisableConfirmation => GetTranslatedValue(nameof(HisDisableConfirmation));

        /// <summary>
        /// A lone key, "UpgradeToFullVersionMessage". Like every getter here, it returns the
        /// looked-up text unchanged.
        /// </summary>
        public string UpgradeToFullVersionMessage => GetTranslatedValue(nameof(UpgradeToFullVersionMessage));

        public string ConfigurationSaved => GetTranslatedValue(nameof(ConfigurationSaved));
        public string DeleteConnectorWarning => GetTranslatedValue(nameof(DeleteConnectorWarning));
        public string ThereAreSomeSleepingDevices => GetTranslatedValue(nameof(ThereAreSomeSleepingDevices));
        /// <summary>
        /// Comma and Semicolon are text properties like the rest. These getters never supply a
        /// literal ',' or ';' character themselves; they return only what GetTranslatedValue gives
        /// for the keys "Comma" and "Semicolon".
        /// </summary>
        public string CsvDataDelimiter => GetTranslatedValue(nameof(CsvDataDelimiter));
        public string Comma => GetTranslatedValue(nameof(Comma));
        public string Semicolon => GetTranslatedValue(nameof(Semicolon));

        public string ConsumableLot => GetTranslatedValue(nameof(ConsumableLot));

        public string UsernameAllowedSignsError => GetTranslatedValue(nameof(UsernameAllowedSignsError));

        /// <summary>
        /// The key is "QuoPatientFieldsError" exactly as spelled. Renaming the property would
        /// change the string passed to GetTranslatedValue.
        /// </summary>
        public string QuoPatientFieldsError => GetTranslatedValue(nameof(QuoPatientFieldsError));
        public string ClearSerialNumberConfirmation => GetTranslatedValue(nameof(ClearSerialNumberConfirmation));
        /// <summary>
        /// Minimum and maximum range errors are separate keys, so the two messages can differ.
        /// Neither getter inserts a bound or value into its text.
        /// </summary>
        public string HemoResultRangeMinError => GetTranslatedValue(nameof(HemoResultRangeMinError));
        public string HemoResultRangeMaxError => GetTranslatedValue(nameof(HemoResultRangeMaxError));

        public string LocationDoesNotExistOrHasBeenDeleted => GetTranslatedValue(nameof(LocationDoesNotExistOrHasBeenDeleted));
        public string DeleteCertificateConfirmation => GetTranslatedValue(nameof(DeleteCertificateConfirmation));

        /// <summary>
        /// "Stay" and "UnsavedDialogChangesMessage" are fetched independently. Whether they appear
        /// together is decided by whatever reads them, not here.
        /// </summary>
        public string Stay => GetTranslatedValue(nameof(Stay));
        public string UnsavedDialogChangesMessage => GetTranslatedValue(nameof(UnsavedDialogChangesMessage));
        public string QCTestComments => GetTranslatedValue(nameof(QCTestComments));

        /// <summary>
        /// A single warning key. The getter does no comparison of QC material levels; it only
        /// returns text.
        /// </summary>
        public string SecondQcMaterialLevelLessWarning => GetTranslatedValue(nameof(SecondQcMaterialLevelLessWarning));

        /// <summary>
        /// "FirstLevelLimits" and "SecondLevelLimits" are two keys. "Delete" is a short generic key
        /// that any caller may share, so changing its text affects every place that reads it.
        /// </summary>
        public string FirstLevelLimits => GetTranslatedValue(nameof(FirstLevelLimits));
        public string SecondLevelLimits => GetTranslatedValue(nameof(SecondLevelLimits));
        public string Delete => GetTranslatedValue(nameof(Delete));
        public string CertificateDatePickerError => GetTranslatedValue(nameof(CertificateDatePickerError));
        public string FullName => GetTranslatedValue(nameof(FullName));
        public string CreatedAt => GetTranslatedValue(nameof(CreatedAt));

        /// <summary>
        /// The key "SameRangesError" holds text only; no range equality is checked by this getter.
        /// </summary>
        public string SameRangesError => GetTranslatedValue(nameof(SameRangesError));
        public string DeviceConnected => GetTranslatedValue(nameof(DeviceConnected));
        public string SynchronizeDevice => GetTranslatedValue(nameof(SynchronizeDevice));

        /// <summary>
        /// These five endpoint status texts are read one by one. Which one is shown for a given
        /// connector state is not chosen by this code.
        /// </summary>
        public string WaitForDeviceEndpoints => GetTranslatedValue(nameof(WaitForDeviceEndpoints));
        public string OpenedOnConnector => GetTranslatedValue(nameof(OpenedOnConnector));
        public string NoConnectionEndpointsCurrentlyOpened => GetTranslatedValue(nameof(NoConnectionEndpointsCurrentlyOpened));
        public string SystemSearchingForOpenedConnectionEndpoints => GetTranslatedValue(nameof(SystemSearchingForOpenedConnectionEndpoints));
        public string ConnectionEndpointsOpened => GetTranslatedValue(nameof(ConnectionEndpointsOpened));

        public string SearchBy => GetTranslatedValue(nameof(SearchBy));

        /// <summary>
        /// StatisticsTitle, TestsPerformed and QcTestsPerformed are labels. Their getters count
        /// nothing and return only the looked-up strings.
        /// </summary>
        public string StatisticsTitle => GetTranslatedValue(nameof(StatisticsTitle));
        public string TestsPerformed => GetTranslatedValue(nameof(TestsPerformed));
        public string QcTestsPerformed => GetTranslatedValue(nameof(QcTestsPerformed));

        /// <summary>
        /// The unit texts, including the MinutesLeftUnit and TestsLeftUnit variants, are returned
        /// bare. No getter formats or inserts a number, so any count shown beside them is joined to
        /// the text outside these properties.
        /// </summary>
        public string DaysUnit => GetTranslatedValue(nameof(DaysUnit));
        public string MinutesUnit => GetTranslatedValue(nameof(MinutesUnit));
        public string MinutesLeftUnit => GetTranslatedValue(nameof(MinutesLeftUnit));
        public string TestsUnit => GetTranslatedValue(nameof(TestsUnit));
        public string TestsLeftUnit => GetTranslatedValue(nameof(TestsLeftUnit));
        /// <summary>
        /// "QCReminderWhen" and "QCRequiredAfter" are separate keys. The timing they describe is
        /// not computed or held anywhere in this class.
        /// </summary>
        public string QCReminderWhen => GetTranslatedValue(nameof(QCReminderWhen));
        public string QCRequiredAfter => GetTranslatedValue(nameof(QCRequiredAfter));

        public string QCMaterialsIdentification => GetTranslatedValue(nameof(QCMaterialsIdentification));
        public string TestMaterialsIdentification => GetTranslatedValue(nameof(TestMaterialsIdentification));

        /// <summary>
        /// EnableAutoLogout and TimeToAutoLogout return label text. Despite the names, nothing here
        /// turns auto logout on or holds a duration.
        /// </summary>
        public string EnableAutoLogout => GetTranslatedValue(nameof(EnableAutoLogout));
        public string TimeToAutoLogout => GetTranslatedValue(nameof(TimeToAutoLogout));

        /// <summary>
        /// The three Bluetooth texts are independent keys. The getters do not query or change any
        /// Bluetooth state.
        /// </summary>
        public string BluetoothActivation => GetTranslatedValue(nameof(BluetoothActivation));
        public string BluetoothActivationWarning => GetTranslatedValue(nameof(BluetoothActivationWarning));
        public string BluetoothActivationMessage => GetTranslatedValue(nameof(BluetoothActivationMessage));
        /// <summary>
        /// The key is "MicroInrLinkInrcResults", with the identifier's mixed casing kept as is.
        /// </summary>
        public string MicroInrLinkInrcResults => GetTranslatedValue(nameof(MicroInrLinkInrcResults));

        public string InstituteNameHint => GetTranslatedValue(nameof(InstituteNameHint));

        public string DeviceReleasedMessage => GetTranslatedValue(nameof(DeviceReleasedMessage));

        /// <summary>
        /// "CommentsListNotYetImplemented" is an ordinary text key. Its getter behaves like every
        /// other one here.
        /// </summary>
        public string CommentsListNotYetImplemented => GetTranslatedValue(nameof(CommentsListNotYetImplemented));
        public string Verified => GetTranslatedValue(nameof(Verified));

        public string TooManyRequestsWarning => GetTranslatedValue(nameof(TooManyRequestsWarning));

        /// <summary>
        /// The login-blocking group. MaxFailedLoginAttemptsBeforeBlocking is typed string and
        /// yields the looked-up text, so it cannot carry the attempt limit itself, and none of
        /// these getters counts attempts.
        /// </summary>
        public string TooManyFailedLoginAttempts => GetTranslatedValue(nameof(TooManyFailedLoginAttempts));
        public string OneLoginAttemptRemaining => GetTranslatedValue(nameof(OneLoginAttemptRemaining));
        public string UnblockUserTooltip => GetTranslatedValue(nameof(UnblockUserTooltip));
        public string UnblockUserMessage => GetTranslatedValue(nameof(UnblockUserMessage));
        public string UnblockUserAccount => GetTranslatedValue(nameof(UnblockUserAccount));
        public string MaxFailedLoginAttemptsBeforeBlocking => GetTranslatedValue(nameof(MaxFailedLoginAttemptsBeforeBlocking));

        /// <summary>
        /// SupportEmail and SupportPhone go through the same lookup as any label. Nothing here
        /// checks that the returned text is a usable address or number.
        /// </summary>
        public string SupportInformation => GetTranslatedValue(nameof(SupportInformation));
        public string SupportEmail => GetTranslatedValue(nameof(SupportEmail));
        public string SupportPhone => GetTranslatedValue(nameof(SupportPhone));
        /// <summary>
        /// The key "IncorrectDataInSystemConfig" returns a message only. This getter validates no
        /// configuration.
        /// </summary>
        public string IncorrectDataInSystemConfig => GetTranslatedValue(nameof(IncorrectDataInSystemConfig));
        public string Phone => GetTranslatedValue(nameof(Phone));

        /// <summary>
        /// Two parallel sets of password-rule texts. The Should... keys and the Require... /
        /// BlockPreviousPasswords keys are distinct strings, so changing one set's wording leaves
        /// the other untouched.
        /// </summary>
        public string ShouldContainSpecialCharacters => GetTranslatedValue(nameof(ShouldContainSpecialCharacters));
        public string ShouldContainLowerAndUppercaseLetter => GetTranslatedValue(nameof(ShouldContainLowerAndUppercaseLetter));
        public string SamePasswordAsInThePast => GetTranslatedValue(nameof(SamePasswordAsInThePast));

        public string RequireSpecialCharacter => GetTranslatedValue(nameof(RequireSpecialCharacter));
        public string RequireUpperAndLowercaseLetters => GetTranslatedValue(nameof(RequireUpperAndLowercaseLetters));
        public string BlockPreviousPasswords => GetTranslatedValue(nameof(BlockPreviousPasswords));

        /// <summary>
        /// "INR" and "INRc" differ only by the trailing lowercase c. nameof keeps that difference,
        /// so they are two separate keys, and "HbA1c" keeps its mixed casing too.
        /// </summary>
        public string Page => GetTranslatedValue(nameof(Page));
        public string NewPredefinedViewPreset => GetTranslatedValue(nameof(NewPredefinedViewPreset));
        public string HbA1c => GetTranslatedValue(nameof(HbA1c));
        public string INR => GetTranslatedValue(nameof(INR));
        public string INRc => GetTranslatedValue(nameof(INRc));
        public string EditPredefinedViewPreset => GetTranslatedValue(nameof(EditPredefinedViewPreset));
        public string AtLeastOneColumnIsRequired => GetTranslatedValue(nameof(AtLeastOneColumnIsRequired));

        /// <summary>
        /// A single key. The getter starts no download and returns only text.
        /// </summary>
        public string DownloadUserManual => GetTranslatedValue(nameof(DownloadUserManual));
        
        public string Glucose => GetTranslatedValue(nameof(Glucose));
        public string Lactate => GetTranslatedValue(nameof(Lactate));

        /// <summary>
        /// Specimen labels "SpecimenType", "WholeBlood" and "Plasma", plus "TrayPosition", are each
        /// separate lookups with no shared state.
        /// </summary>
        public string SpecimenType => GetTranslatedValue(nameof(SpecimenType));
        public string WholeBlood => GetTranslatedValue(nameof(WholeBlood));
        public string Plasma => GetTranslatedValue(nameof(Plasma));
        public string TrayPosition => GetTranslatedValue(nameof(TrayPosition));

        /// <summary>
        /// The view-preset texts here and in the next group are plain lookups. Saving, selecting
        /// and deleting presets happen outside these getters.
        /// </summary>
        public string ClearSelectedPreset => GetTranslatedValue(nameof(ClearSelectedPreset));
        public string PredefinedViews => GetTranslatedValue(nameof(PredefinedViews));
        public string UsersViews => GetTranslatedValue(nameof(UsersViews));

        public string DeleteViewPresetConfirmation => GetTranslatedValue(nameof(DeleteViewPresetConfirmation));
        public string SetView => GetTranslatedValue(nameof(SetView));
        public string UnsavedChangesGeneric => GetTranslatedValue(nameof(UnsavedChangesGeneric));
        public string NewViewPreset => GetTranslatedValue(nameof(NewViewPreset));

        /// <summary>
        /// From here on, the block form { get =&gt; ...; } is used. It compiles to the same
        /// get-only property as the =&gt; form above, with one GetTranslatedValue call per read and
        /// no backing field.
        /// </summary>
        public string PatientLabelVariation { get => GetTranslatedValue(nameof(PatientLabelVariation)); }
        public string None { get => GetTranslatedValue(nameof(None)); }
        public string LicenseLite { get => GetTranslatedValue(nameof(LicenseLite)); }
        /// <summary>
        /// PatientId and PatientPID, and likewise the Donor and Participant pairs, are distinct
        /// keys. The getters do not relate them to each other.
        /// </summary>
        public string PatientId { get => GetTranslatedValue(nameof(PatientId)); }
        public string DonorId { get => GetTranslatedValue(nameof(DonorId)); }
        public string ParticipantId { get => GetTranslatedValue(nameof(ParticipantId)); }
        public string PatientPID { get => GetTranslatedValue(nameof(PatientPID)); }
        public string DonorDID { get => GetTranslatedValue(nameof(DonorDID)); }
        public string ParticipantPID { get => GetTranslatedValue(nameof(ParticipantPID)); }
        public string PatientName { get => GetTranslatedValue(nameof(PatientName)); }
        public string DonorName { get => GetTranslatedValue(nameof(DonorName)); }
        public string ParticipantName { get => GetTranslatedValue(nameof(ParticipantName)); }
        public string PatientType { get => GetTranslatedValue(nameof(PatientType)); }
        public string DonorType { get => GetTranslatedValue(nameof(DonorType)); }
        public string ParticipantType { get => GetTranslatedValue(nameof(ParticipantType)); }
        /// <summary>
        /// The three duplicate-ID keys are "PatientPIDExists", "DonorDINExists" and
        /// "ParticipantPIDExists". The donor key carries DIN where the neighbouring DonorDID key
        /// carries DID, because each property passes exactly its own name.
        /// </summary>
        public string PatientPIDExists { get => GetTranslatedValue(nameof(PatientPIDExists)); }
        public string DonorDINExists { get => GetTranslatedValue(nameof(DonorDINExists)); }
        public string ParticipantPIDExists { get => GetTranslatedValue(nameof(ParticipantPIDExists)); }
        public string PatientInfo { get => GetTranslatedValue(nameof(PatientInfo)); }
        public string DonorInfo { get => GetTranslatedValue(nameof(DonorInfo)); }
        public string ParticipantInfo { get => GetTranslatedValue(nameof(ParticipantInfo)); }
        /// <summary>
        /// "Patient", "Donor" and "Participant" are one-word keys. Each returns only its own text,
        /// and no getter here selects among the three.
        /// </summary>
        public string Patient { get => GetTranslatedValue(nameof(Patient)); }
        public string Donor { get => GetTranslatedValue(nameof(Donor)); }
        public string Participant { get => GetTranslatedValue(nameof(Participant)); }
        /// <summary>
        /// The ...String variants are a further set of keys alongside the one-word ones above. The
        /// suffix is part of the looked-up name and does not change how the value is obtained.
        /// </summary>
        public string PatientString { get => GetTranslatedValue(nameof(PatientString)); }
        public string DonorString { get => GetTranslatedValue(nameof(DonorString)); }
        public string ParticipantString { get => GetTranslatedValue(nameof(ParticipantString)); }

        /// <summary>
        /// From here, most texts come in threes whose names differ only by Patient, Donor or
        /// Participant. Each form is its own key and its own property, so a new text for one form
        /// needs a property for that form alone; nothing derives one form from another.
        /// </summary>
        public string OverwritePatientResult => GetTranslatedValue(nameof(OverwritePatientResult));
        public string OverwriteDonorResult => GetTranslatedValue(nameof(OverwriteDonorResult));
        public string OverwriteParticipantResult => GetTranslatedValue(nameof(OverwriteParticipantResult));

        /// <summary>
        /// The hint keys end in Hint, for example "OverwriteDonorResultHint", and are looked up
        /// separately from the matching OverwriteDonorResult texts.
        /// </summary>
        public string OverwritePatientResultHint => GetTranslatedValue(nameof(OverwritePatientResultHint));
        public string OverwriteDonorResultHint => GetTranslatedValue(nameof(OverwriteDonorResultHint));
        public string OverwriteParticipantResultHint => GetTranslatedValue(nameof(OverwriteParticipantResultHint));

        public string PatientIdentification => GetTranslatedValue(nameof(PatientIdentification));
        public string DonorIdentification => GetTranslatedValue(nameof(DonorIdentification));
        public string ParticipantIdentification => GetTranslatedValue(nameof(ParticipantIdentification));

        /// <summary>
        /// The keys begin with the uppercase STAT exactly as written, such as
        /// "STATParticipantHint".
        /// </summary>
        public string STATPatientHint => GetTranslatedValue(nameof(STATPatientHint));
        public string STATDonorHint => GetTranslatedValue(nameof(STATDonorHint));
        public string STATParticipantHint => GetTranslatedValue(nameof(STATParticipantHint));

        public string ForThisPatient => GetTranslatedValue(nameof(ForThisPatient));
        public string ForThisDonor => GetTranslatedValue(nameof(ForThisDonor));
        public string ForThisParticipant => GetTranslatedValue(nameof(ForThisParticipant));

        /// <summary>
        /// The LIS-related pairs here and at NotAllSentToLis... return text only. No LIS state is
        /// read by these getters.
        /// </summary>
        public string DisabledLisButtonForPatients => GetTranslatedValue(nameof(DisabledLisButtonForPatients));
        public string DisabledLisButtonForDonors => GetTranslatedValue(nameof(DisabledLisButtonForDonors));
        public string DisabledLisButtonForParticipants => GetTranslatedValue(nameof(DisabledLisButtonForParticipants));

        public string NotAllSentToLisForPatients => GetTranslatedValue(nameof(NotAllSentToLisForPatients));
        public string NotAllSentToLisForDonors => GetTranslatedValue(nameof(NotAllSentToLisForDonors));
        public string NotAllSentToLisForParticipants => GetTranslatedValue(nameof(NotAllSentToLisForParticipants));

        /// <summary>
        /// Each RequestXList key returns a label. Reading the property sends no request.
        /// </summary>
        public string RequestPatientList => GetTranslatedValue(nameof(RequestPatientList));
        public string RequestDonorList => GetTranslatedValue(nameof(RequestDonorList));
        public string RequestParticipantList => GetTranslatedValue(nameof(RequestParticipantList));

        public string PatientListSaved => GetTranslatedValue(nameof(PatientListSaved));
        public string DonorListSaved => GetTranslatedValue(nameof(DonorListSaved));
        public string ParticipantListSaved => GetTranslatedValue(nameof(ParticipantListSaved));

        public string PatientTest => GetTranslatedValue(nameof(PatientTest));
        public string DonorTest => GetTranslatedValue(nameof(DonorTest));
        public string ParticipantTest => GetTranslatedValue(nameof(ParticipantTest));

        public string PatientTypes => GetTranslatedValue(nameof(PatientTypes));
        public string DonorTypes => GetTranslatedValue(nameof(DonorTypes));
        public string ParticipantTypes => GetTranslatedValue(nameof(ParticipantTypes));

        /// <summary>
        /// The ParticipantType key is "DeleteParticipantTypeWarning". The extra space before =&gt;
        /// in its declaration has no effect on the property or its key.
        /// </summary>
        public string DeletePatientTypeWarning => GetTranslatedValue(nameof(DeletePatientTypeWarning));
        public string DeleteDonorTypeWarning => GetTranslatedValue(nameof(DeleteDonorTypeWarning));
        public string DeleteParticipantTypeWarning  => GetTranslatedValue(nameof(DeleteParticipantTypeWarning));

        /// <summary>
        /// These name-clash messages are text only. No getter here checks whether a type name
        /// already exists.
        /// </summary>
        public string PatientTypeNameAlreadyExists => GetTranslatedValue(nameof(PatientTypeNameAlreadyExists));
        public string DonorTypeNameAlreadyExists => GetTranslatedValue(nameof(DonorTypeNameAlreadyExists));
        public string ParticipantTypeNameAlreadyExists => GetTranslatedValue(nameof(ParticipantTypeNameAlreadyExists));

        public string CannotDeletePatientType => GetTranslatedValue(nameof(CannotDeletePatientType));
        public string CannotDeleteDonorType => GetTranslatedValue(nameof(CannotDeleteDonorType));
        public string CannotDeleteParticipantType => GetTranslatedValue(nameof(CannotDeleteParticipantType));

        /// <summary>
        /// "PatientTestsLisMode" and its siblings return labels; no mode is stored here.
        /// </summary>
        public string PatientTestsLisMode => GetTranslatedValue(nameof(PatientTestsLisMode));
        public string DonorTestsLisMode => GetTranslatedValue(nameof(DonorTestsLisMode));
        public string ParticipantTestsLisMode => GetTranslatedValue(nameof(ParticipantTestsLisMode));

        public string PatientTestComments => GetTranslatedValue(nameof(PatientTestComments));
        public string DonorTestComments => GetTranslatedValue(nameof(DonorTestComments));
        public string ParticipantTestComments => GetTranslatedValue(nameof(ParticipantTestComments));

        public string PatientInformation => GetTranslatedValue(nameof(PatientInformation));
        public string DonorInformation => GetTranslatedValue(nameof(DonorInformation));
        public string ParticipantInformation => GetTranslatedValue(nameof(ParticipantInformation));

        /// <summary>
        /// The key passed is the two-character string "SN".
        /// </summary>
        public string SN => GetTranslatedValue(nameof(SN));

        /// <summary>
        /// Connector texts sit between generic keys "Port" and "Error". Those short keys may be
        /// read from many places, so their wording is shared wherever they are used.
        /// </summary>
        public string Port => GetTranslatedValue(nameof(Port));
        public string TokenHasChanged => GetTranslatedValue(nameof(TokenHasChanged));
        public string VerifyConnector => GetTranslatedValue(nameof(VerifyConnector));
        public string ConnectorVerificationConfirmation => GetTranslatedValue(nameof(ConnectorVerificationConfirmation));
        public string RevokeConnectorAccess => GetTranslatedValue(nameof(RevokeConnectorAccess));
        /// <summary>
        /// "ResetConnectorToken" and "ResetConnectorTokenMessage" are separate keys. Neither getter
        /// touches any token.
        /// </summary>
        public string ResetConnectorToken => GetTranslatedValue(nameof(ResetConnectorToken));
        public string ResetConnectorTokenMessage => GetTranslatedValue(nameof(ResetConnectorTokenMessage));
        public string FailedToLoadPdfDocument => GetTranslatedValue(nameof(FailedToLoadPdfDocument));
        public string Error => GetTranslatedValue(nameof(Error));

        /// <summary>
        /// "TooManyLogsToCollectMessage" and "Stop" are separate lookups with nothing tying them
        /// together in this code.
        /// </summary>
        public string TooManyLogsToCollectMessage => GetTranslatedValue(nameof(TooManyLogsToCollectMessage));
        public string Stop => GetTranslatedValue(nameof(Stop));

        /// <summary>
        /// Date filter labels. DateFromBeforeToError is message text only; these getters compare no
        /// dates.
        /// </summary>
        public string DateFrom => GetTranslatedValue(nameof(DateFrom));
        public string DateTo => GetTranslatedValue(nameof(DateTo));
        public string ListFilters => GetTranslatedValue(nameof(ListFilters));
        public string DateFromBeforeToError => GetTranslatedValue(nameof(DateFromBeforeToError));
        public string ListHasSomeActiveFilters => GetTranslatedValue(nameof(ListHasSomeActiveFilters));
        public string LoadingItems => GetTranslatedValue(nameof(LoadingItems));

        /// <summary>
        /// SMTP form texts. SmtpConnectionSuccessful and SmtpConnectionRefused are just strings,
        /// and no getter here opens a connection.
        /// </summary>
        public string SmtpConfiguration => GetTranslatedValue(nameof(SmtpConfiguration));
        public string EnableSmtp => GetTranslatedValue(nameof(EnableSmtp));
        public string Host => GetTranslatedValue(nameof(Host));
        public string SmtpPortHint => GetTranslatedValue(nameof(SmtpPortHint));
        public string UseAuthentication => GetTranslatedValue(nameof(UseAuthentication));
        /// <summary>
        /// HidePassword and ShowPassword are two keys. Choosing which to display belongs to
        /// whatever reads them.
        /// </summary>
        public string HidePassword => GetTranslatedValue(nameof(HidePassword));
        public string ShowPassword => GetTranslatedValue(nameof(ShowPassword));
        public string TestConnection => GetTranslatedValue(nameof(TestConnection));
        public string SmtpConnectionSuccessful => GetTranslatedValue(nameof(SmtpConnectionSuccessful));
        public string SmtpConnectionRefused => GetTranslatedValue(nameof(SmtpConnectionRefused));

        /// <summary>
        /// A label and its description, stored under two separate keys.
        /// </summary>
        public string NotificationsEmail => GetTranslatedValue(nameof(NotificationsEmail));
        public string NotificationsEmailDescription => GetTranslatedValue(nameof(NotificationsEmailDescription));

        public string Views => GetTranslatedValue(nameof(Views));
        public string ReportWasSentSuccessfully => GetTranslatedValue(nameof(ReportWasSentSuccessfully));
        public string ThereWasAnIssueWhileSendingReport => GetTranslatedValue(nameof(ThereWasAnIssueWhileSendingReport));
        public string SendReport => GetTranslatedValue(nameof(SendReport));
        public string Send => GetTranslatedValue(nameof(Send));
        /// <summary>
        /// The ...EmailBodyTemplate properties here and below return the looked-up text unmodified.
        /// No getter fills any values into it.
        /// </summary>
        public string ReportEmailBodyTemplate => GetTranslatedValue(nameof(ReportEmailBodyTemplate));
        public string DeviceNotFoundError => GetTranslatedValue(nameof(DeviceNotFoundError));
        public string ActivateAccountEmailBodyTemplate => GetTranslatedValue(nameof(ActivateAccountEmailBodyTemplate));
        public string ResetPasswordEmailBodyTemplate => GetTranslatedValue(nameof(ResetPasswordEmailBodyTemplate));

        /// <summary>
        /// "ResetPassword" and "PasswordResetConfirmation" are separate keys despite the shared
        /// wording.
        /// </summary>
        public string ResetPassword => GetTranslatedValue(nameof(ResetPassword));
        public string PasswordResetConfirmation => GetTranslatedValue(nameof(PasswordResetConfirmation));

        public string ForgotPasswordEmailBodyTemplate => GetTranslatedValue(nameof(ForgotPasswordEmailBodyTemplate));

        /// <summary>
        /// Verification-code flow texts. Each is a standalone lookup, and no code is generated or
        /// checked here.
        /// </summary>
        public string SendViaEmail => GetTranslatedValue(nameof(SendViaEmail));
        public string SendVerificationCode => GetTranslatedValue(nameof(SendVerificationCode));
        public string VerificationCode => GetTranslatedValue(nameof(VerificationCode));
        public string VerificationCodeHasBeenSentToYourEmail => GetTranslatedValue(nameof(VerificationCodeHasBeenSentToYourEmail));
        public string UserWithGivenUsernameAndEmailWasNotFound => GetTranslatedValue(nameof(UserWithGivenUsernameAndEmailWasNotFound));
        public string VerificationCodeIsNotValid => GetTranslatedValue(nameof(VerificationCodeIsNotValid));
        public string PasswordWasResetSuccessfully => GetTranslatedValue(nameof(PasswordWasResetSuccessfully));

        /// <summary>
        /// "Results" and "Unit" are short generic keys.
        /// </summary>
        public string Results => GetTranslatedValue(nameof(Results));
        public string Unit => GetTranslatedValue(nameof(Unit));


        /// <summary>
        /// Blood-count labels. RDW_CV keeps its underscore in the key, so the string passed is
        /// "RDW_CV".
        /// </summary>
        public string WhiteBloodCellCount => GetTranslatedValue(nameof(WhiteBloodCellCount));
        public string RedBloodCellCount => GetTranslatedValue(nameof(RedBloodCellCount));
        public string PlateletCount => GetTranslatedValue(nameof(PlateletCount));
        public string MeanCellVolume => GetTranslatedValue(nameof(MeanCellVolume));
        public string MeanCellHemoglobin => GetTranslatedValue(nameof(MeanCellHemoglobin));
        public string MeanCellHemoglobinConcentration => GetTranslatedValue(nameof(MeanCellHemoglobinConcentration));
        public string RDW_CV => GetTranslatedValue(nameof(RDW_CV));

        /// <summary>
        /// Absolute-count and percentage labels come in pairs of separate keys per cell type. No
        /// value is calculated here.
        /// </summary>
        public string AbsoluteNeutrophilCount => GetTranslatedValue(nameof(AbsoluteNeutrophilCount));
        public string NeutrophilPercentage => GetTranslatedValue(nameof(NeutrophilPercentage));
        public string AbsoluteLymphocyteCount => GetTranslatedValue(nameof(AbsoluteLymphocyteCount));
        public string LymphocytePercentage => GetTranslatedValue(nameof(LymphocytePercentage));
        public string AbsoluteMonocyteCount => GetTranslatedValue(nameof(AbsoluteMonocyteCount));
        public string MonocytePercentage => GetTranslatedValue(nameof(MonocytePercentage));
        public string AbsoluteEosinophilCount => GetTranslatedValue(nameof(AbsoluteEosinophilCount));
        public string EosinophilPercentage => GetTranslatedValue(nameof(EosinophilPercentage));
        public string AbsoluteBasophilCount => GetTranslatedValue(nameof(AbsoluteBasophilCount));
        public string BasophilPercentage => GetTranslatedValue(nameof(BasophilPercentage));

        /// <summary>
        /// Email alert option labels. Each returns text only and enables no alert.
        /// </summary>
        public string EmailNotifications => GetTranslatedValue(nameof(EmailNotifications));
        public string OutOfRangeEmailAlertOption => GetTranslatedValue(nameof(OutOfRangeEmailAlertOption));
        public string OutOfDeviceScopeEmailAlertOption => GetTranslatedValue(nameof(OutOfDeviceScopeEmailAlertOption));
        /// <summary>
        /// The key keeps the lowercase v in "OperatorNotvalidEmailAlertOption" exactly as the
        /// identifier spells it.
        /// </summary>
        public string OperatorNotvalidEmailAlertOption => GetTranslatedValue(nameof(OperatorNotvalidEmailAlertOption));
        /// <summary>
        /// The three max-length options follow the Patient, Donor, Participant triple pattern;
        /// OperatorIdMaxLengthEmailAlertOption is a fourth, separate key.
        /// </summary>
        public string PatientIdMaxLengthEmailAlertOption => GetTranslatedValue(nameof(PatientIdMaxLengthEmailAlertOption));
        public string DonorIdMaxLengthEmailAlertOption => GetTranslatedValue(nameof(DonorIdMaxLengthEmailAlertOption));
        public string ParticipantIdMaxLengthEmailAlertOption => GetTranslatedValue(nameof(ParticipantIdMaxLengthEmailAlertOption));
        public string OperatorIdMaxLengthEmailAlertOption => GetTranslatedValue(nameof(OperatorIdMaxLengthEmailAlertOption));
        public string QcFailedEmailAlertOption => GetTranslatedValue(nameof(QcFailedEmailAlertOption));
        public string DeviceDisconnectedEmailAlertOption => GetTranslatedValue(nameof(DeviceDisconnectedEmailAlertOption));
        public string DeviceSnDuplicatedEmailAlertOption => GetTranslatedValue(nameof(DeviceSnDuplicatedEmailAlertOption));
        /// <summary>
        /// Long keys such as "DeviceSynchronizedIsDifferentThanSelectedEmailAlertOption" are passed
        /// whole. Like every key in this class, they are derived from the property name by nameof.
        /// </summary>
        public string DeviceDisconnectedIncompatibleSnEmailAlertOption => GetTranslatedValue(nameof(DeviceDisconnectedIncompatibleSnEmailAlertOption));
        public string DeviceSynchronizedIsDifferentThanSelectedEmailAlertOption => GetTranslatedValue(nameof(DeviceSynchronizedIsDifferentThanSelectedEmailAlertOption));
    }

}

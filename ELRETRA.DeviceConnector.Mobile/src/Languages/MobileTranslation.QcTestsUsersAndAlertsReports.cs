/*
 * Holds the localized label texts for QC test reports, users reports and alert messages in German,
 * English, Spanish, French and Italian, as sections nested inside MobileTranslation. Each section
 * looks up a text in two steps: the key picks a per-language map, then the owning
 * MobileTranslation's CurrentLanguage picks the text. The language is read at the moment of each
 * call, so a language change on that parent shows up on the next read without rebuilding anything.
 * The users and alerts sections expose one read-only property per key. The QC section is read by
 * passing keys straight to GetTranslatedValue. The QC and users sections each also offer a static
 * Default instance bound to its own new MobileTranslation.
 */
using Solrilor.Languages.Core;

namespace ELRETRA.DeviceConnector.Mobile.Languages
{
    public partial class MobileTranslation : ITranslation
    {
        public partial class QCTestsReportSection : ISection
        {
            /// <summary>
            /// The outer key is the string callers pass to GetTranslatedValue, and the inner map
            /// gives the text for each language. Every entry here fills exactly German, English,
            /// Spanish, French and Italian. The lookup has no fallback, so a new entry that leaves
            /// out one of them throws KeyNotFoundException whenever that language is current. Keys
            /// compare case-sensitively with the default string comparer, so a key such as
            /// "QCTestSApprovedBy" must be passed exactly as spelled. Entries like
            /// "QCTestA1cPrimary" repeat one text in every language but still need all five rows.
            /// The initializer uses indexer syntax, so a repeated key silently overwrites the
            /// earlier entry instead of throwing.
            /// </summary>
            private readonly Dictionary<string, Dictionary<LanguageBase, string>> _entries = new()
            {
                ["QCTestTime"] = new()
                {
                    [LanguagesStore.German] = "QC-Testzeit",
                    [LanguagesStore.English] = "QC Test Time",
                    [LanguagesStore.Spanish] = "Hora de análisis de CC",
                    [LanguagesStore.French] = "Heure test CQ",
                    [LanguagesStore.Italian] = "Orario test di QC",
                },
                ["QCTestStatus"] = new()
                {
                    [LanguagesStore.German] = "QC-Teststatus",
                    [LanguagesStore.English] = "QC Test Status",
                    [LanguagesStore.Spanish] = "Estado de análisis de CC",
                    [LanguagesStore.French] = "État test CQ",
                    [LanguagesStore.Italian] = "Stato del test di QC",
                },
                ["QCTestHemoglobin"] = new()
                {
                    [LanguagesStore.German] = "Hämoglobin",
                    [LanguagesStore.English] = "Hemoglobin",
                    [LanguagesStore.Spanish] = "Hemoglobina",
                    [LanguagesStore.French] = "Hémoglobine",
                    [LanguagesStore.Italian] = "Emoglobina",
                },
                ["QCTestA1cPrimary"] = new()
                {
                    [LanguagesStore.German] = "HbA1c",
                    [LanguagesStore.English] = "HbA1c",
                    [LanguagesStore.Spanish] = "HbA1c",
                    [LanguagesStore.French] = "HbA1c",
                    [LanguagesStore.Italian] = "HbA1c",
                },
                ["QCValuePassed"] = new()
                {
                    [LanguagesStore.German] = "Bestanden",
                    [LanguagesStore.English] = "Passed",
                    [LanguagesStore.Spanish] = "Aprobado",
                    [LanguagesStore.French] = "Réussi",
                    [LanguagesStore.Italian] = "Passato",
                },
                ["QCValueFailed"] = new()
                {
                    [LanguagesStore.German] = "Fehlgeschlagen",
                    [LanguagesStore.English] = "Failed",
                    [LanguagesStore.Spanish] = "Fallo",
                    [LanguagesStore.French] = "Échec",
                    [LanguagesStore.Italian] = "Errore",
                },
                ["QCValueNone"] = new()
                {
                    [LanguagesStore.German] = "Keine",
                    [LanguagesStore.English] = "None",
                    [LanguagesStore.Spanish] = "Ninguna",
                    [LanguagesStore.French] = "Aucune",
                    [LanguagesStore.Italian] = "Nessuno",
                },
                ["QCValueNoValue"] = new()
                {
                    [LanguagesStore.German] = "Kein Wert",
                    [LanguagesStore.English] = "No Value",
                    [LanguagesStore.Spanish] = "Sin valor",
                    [LanguagesStore.French] = "Aucune valeur",
                    [LanguagesStore.Italian] = "Nessun valore",
                },
                ["QCTestDeviceSn"] = new()
                {
                    [LanguagesStore.German] = "SN des Geräts",
                    [LanguagesStore.English] = "Device SN",
                    [LanguagesStore.Spanish] = "NS de instrumento",
                    [LanguagesStore.French] = "SN Appareil",
                    [LanguagesStore.Italian] = "Numero di serie del dispositivo",
                },
                ["QCTestDeviceName"] = new()
                {
                    [LanguagesStore.German] = "Name des Geräts",
                    [LanguagesStore.English] = "Device Name",
                    [LanguagesStore.Spanish] = "Nombre de instrumento",
                    [LanguagesStore.French] = "Nom Appareil",
                    [LanguagesStore.Italian] = "Nome del dispositivo",
                },
                ["QCTestDeviceModel"] = new()
                {
                    [LanguagesStore.German] = "Gerätemodell",
                    [LanguagesStore.English] = "Device Model",
                    [LanguagesStore.Spanish] = "Modelo de instrumento",
                    [LanguagesStore.French] = "Modèle d’instrument",
                    [LanguagesStore.Italian] = "Modello del dispositivo",
                },
                ["QCTestLocation"] = new()
                {
                    [LanguagesStore.German] = "Standort",
                    [LanguagesStore.English] = "Location",
                    [LanguagesStore.Spanish] = "Localización",
                    [LanguagesStore.French] = "Emplacement",
                    [LanguagesStore.Italian] = "Sede",
                },
                ["QCTestLotNumber"] = new()
                {
                    [LanguagesStore.German] = "Chargennummer",
                    [LanguagesStore.English] = "LOT number",
                    [LanguagesStore.Spanish] = "Número de LOT",
                    [LanguagesStore.French] = "Numéro de lot",
                    [LanguagesStore.Italian] = "Numero di LOTTO",
                },
                ["QCTestOperatorId"] = new()
                {
                    [LanguagesStore.German] = "Bediener-ID",
                    [LanguagesStore.English] = "Operator ID",
                    [LanguagesStore.Spanish] = "ID Operador",
                    [LanguagesStore.French] = "ID utilisateur",
                    [LanguagesStore.Italian] = "ID operatore",
                },
                ["QCTestDeviceLocation"] = new()
                {
                    [LanguagesStore.German] = "Gerätestandort",
                    [LanguagesStore.English] = "Device location",
                    [LanguagesStore.Spanish] = "Ubicación del instrumento",
                    [LanguagesStore.French] = "Emplacement Appareil",
                    [LanguagesStore.Italian] = "Sede del dispositivo",
                },
                ["QCTestComment"] = new()
                {
                    [LanguagesStore.German] = "Kommentar",
                    [LanguagesStore.English] = "Comment",
                    [LanguagesStore.Spanish] = "Comentario",
                    [LanguagesStore.French] = "Commentaires",
                    [LanguagesStore.Italian] = "Commento",
                },
                ["QCTestDevice"] = new()
                {
                    [LanguagesStore.German] = "Gerät",
                    [LanguagesStore.English] = "Device",
                    [LanguagesStore.Spanish] = "Instrumento",
                    [LanguagesStore.French] = "Appareil",
                    [LanguagesStore.Italian] = "Dispositivo",
                },
                ["QCTestTestDetails"] = new()
                {
                    [LanguagesStore.German] = "Testdetails",
                    [LanguagesStore.English] = "Test details",
                    [LanguagesStore.Spanish] = "Detalles del test",
                    [LanguagesStore.French] = "Détails Test",
                    [LanguagesStore.Italian] = "Dettagli del test",
                },
                ["QCTestReport"] = new()
                {
                    [LanguagesStore.German] = "Bericht",
                    [LanguagesStore.English] = "Report",
                    [LanguagesStore.Spanish] = "Informe",
                    [LanguagesStore.French] = "Rapport",
                    [LanguagesStore.Italian] = "Referto",
                },
                ["QCTestReportDate"] = new()
                {
                    [LanguagesStore.German] = "Datum",
                    [LanguagesStore.English] = "Date",
                    [LanguagesStore.Spanish] = "Fecha",
                    [LanguagesStore.French] = "Date",
                    [LanguagesStore.Italian] = "Data",
                },
                ["QCTestDetails"] = new()
                {
                    [LanguagesStore.German] = "QC-Details",
                    [LanguagesStore.English] = "QC Details",
                    [LanguagesStore.Spanish] = "Información sobre el CC",
                    [LanguagesStore.French] = "Détails CQ",
                    [LanguagesStore.Italian] = "Dettagli del QC",
                },
                ["QCTestSignature"] = new()
                {
                    [LanguagesStore.German] = "Unterschrift",
                    [LanguagesStore.English] = "Signature",
                    [LanguagesStore.Spanish] = "Firma",
                    [LanguagesStore.French] = "Signature",
                    [LanguagesStore.Italian] = "Firma",
                },
                ["QCTestSApprovedBy"] = new()
                {
                    [LanguagesStore.German] = "Genehmigt von",
                    [LanguagesStore.English] = "Approved by",
                    [LanguagesStore.Spanish] = "Aprobado por",
                    [LanguagesStore.French] = "Approuvé par",
                    [LanguagesStore.Italian] = "Approvato da",
                },
                ["QCTestResults"] = new()
                {
                    [LanguagesStore.German] = "QC-Testergebnisse",
                    [LanguagesStore.English] = "QC Test Results",
                    [LanguagesStore.Spanish] = "Resultados del análisis de CC",
                    [LanguagesStore.French] = "Résultats Test CQ",
                    [LanguagesStore.Italian] = "Risultati del test di QC",
                },
                ["QCTestChart"] = new()
                {
                    [LanguagesStore.German] = "Diagramm",
                    [LanguagesStore.English] = "Chart",
                    [LanguagesStore.Spanish] = "Gráfico",
                    [LanguagesStore.French] = "Tableau",
                    [LanguagesStore.Italian] = "Grafico",
                },
                ["QCNoRangeSet"] = new()
                {
                    [LanguagesStore.German] = "Kein Bereich festgelegt",
                    [LanguagesStore.English] = "No range set",
                    [LanguagesStore.Spanish] = "No se ha establecido ningún rango",
                    [LanguagesStore.French] = "Aucune plage configurée",
                    [LanguagesStore.Italian] = "Nessun range impostato",
                },
                ["QCTestOperatorName"] = new()
                {
                    [LanguagesStore.German] = "Name Bedienperson",
                    [LanguagesStore.English] = "Operator Name",
                    [LanguagesStore.Spanish] = "Nombre de operador",
                    [LanguagesStore.French] = "Nom Utilisateur",
                    [LanguagesStore.Italian] = "Nome dell'operatore",
                },
                ["QCLisStatus"] = new()
                {
                    [LanguagesStore.German] = "LIS-Status",
                    [LanguagesStore.English] = "LIS Status",
                    [LanguagesStore.Spanish] = "Estado del SIL",
                    [LanguagesStore.French] = "État SIL",
                    [LanguagesStore.Italian] = "Status LIS",
                },
                ["QCLisStatusNotSent"] = new()
                {
                    [LanguagesStore.German] = "Nicht gesendet",
                    [LanguagesStore.English] = "Not Sent",
                    [LanguagesStore.Spanish] = "No se ha enviado",
                    [LanguagesStore.French] = "Non envoyé",
                    [LanguagesStore.Italian] = "Non inviato",
                },
                ["QCLisStatusQueue"] = new()
                {
                    [LanguagesStore.German] = "Warteschlange",
                    [LanguagesStore.English] = "Queue",
                    [LanguagesStore.Spanish] = "En cola",
                    [LanguagesStore.French] = "File d’attente",
                    [LanguagesStore.Italian] = "Coda",
                },
                ["QCLisStatusSent"] = new()
                {
                    [LanguagesStore.German] = "Gesendet",
                    [LanguagesStore.English] = "Sent",
                    [LanguagesStore.Spanish] = "Se ha enviado",
                    [LanguagesStore.French] = "Envoyé",
                    [LanguagesStore.Italian] = "Inviato",
                },
            };

            /// <summary>
            /// Binds the section to the MobileTranslation whose CurrentLanguage drives every
            /// lookup. The language is not stored here, so the section follows only this parent's
            /// language and not that of any other MobileTranslation instance.
            /// </summary>
            public QCTestsReportSection(MobileTranslation parent)
            {
                // The parent is stored without a check. A null parent is accepted here and fails
                // only later, with a NullReferenceException on the first GetTranslatedValue call.
                _parent = parent;
            }

            /// <summary>
            /// Created once during static initialization, around its own new MobileTranslation.
            /// Lookups through Default therefore use that instance's CurrentLanguage, not the
            /// language of any other MobileTranslation the app holds.
            /// </summary>
            public static QCTestsReportSection Default { get; } = new QCTestsReportSection(new MobileTranslation());

            /// <summary>
            /// The key selects the per-language map, then the parent's current language selects the
            /// text. For example, "QCLisStatusQueue" with Italian current returns "Coda", and with
            /// German current returns "Warteschlange". An unknown key, or a language with no row,
            /// throws KeyNotFoundException, and a null key throws ArgumentNullException from the
            /// dictionary. There is no fallback to English or to the key itself, so callers get
            /// either a real translation or an exception.
            /// </summary>
            public string GetTranslatedValue(string key)
                => _entries[key][_parent.CurrentLanguage];
        }

        /// <summary>
        /// Uses the same two-level lookup as QCTestsReportSection, but takes its parent through a
        /// primary constructor. It also wraps each key in a named property, so callers use member
        /// names checked at compile time instead of raw key strings.
        /// </summary>
        public class UsersReportSection(MobileTranslation parent) : ISection
        {
            /// <summary>
            /// Copies the primary-constructor parameter into a readonly field, which
            /// GetTranslatedValue uses to read the parent's CurrentLanguage on each call.
            /// </summary>
            private readonly MobileTranslation _parent = parent;
            /// <summary>
            /// Each key equals the name of the property below that reads it, because each property
            /// passes nameof of itself. Renaming a property therefore changes the key it asks for,
            /// and the matching key here must be renamed too, or the getter throws
            /// KeyNotFoundException. Every entry holds all five languages. The texts for "Report",
            /// "ReportDate", "ApprovedBy" and "Signature" are separate copies of the QC section's
            /// entries, so editing one table leaves the other unchanged. The key is "UserName" even
            /// though the English text is "Username".
            /// </summary>
            private readonly Dictionary<string, Dictionary<LanguageBase, string>> _entries = new()
            {
                ["Report"] = new()
                {
                    [LanguagesStore.German] = "Bericht",
                    [LanguagesStore.English] = "Report",
                    [LanguagesStore.Spanish] = "Informe",
                    [LanguagesStore.French] = "Rapport",
                    [LanguagesStore.Italian] = "Referto",
                },
                ["ReportDate"] = new()
                {
                    [LanguagesStore.German] = "Datum",
                    [LanguagesStore.English] = "Date",
                    [LanguagesStore.Spanish] = "Fecha",
                    [LanguagesStore.French] = "Date",
                    [LanguagesStore.Italian] = "Data",
                },
                ["ApprovedBy"] = new()
                {
                    [LanguagesStore.German] = "Genehmigt von",
                    [LanguagesStore.English] = "Approved by",
                    [LanguagesStore.Spanish] = "Aprobado por",
                    [LanguagesStore.French] = "Approuvé par",
                    [LanguagesStore.Italian] = "Approvato da",
                },
                ["Signature"] = new()
                {
                    [LanguagesStore.German] = "Unterschrift",
                    [LanguagesStore.English] = "Signature",
                    [LanguagesStore.Spanish] = "Firma",
                    [LanguagesStore.French] = "Signature",
                    [LanguagesStore.Italian] = "Firma",
                },
                ["UserName"] = new()
                {
                    [LanguagesStore.German] = "Benutzername",
                    [LanguagesStore.English] = "Username",
                    [LanguagesStore.Spanish] = "Nombre de usuario",
                    [LanguagesStore.French] = "Nom d’utilisateur",
                    [LanguagesStore.Italian] = "Nome utente",
                },
                ["Role"] = new()
                {
                    [LanguagesStore.German] = "Rolle",
                    [LanguagesStore.English] = "Role",
                    [LanguagesStore.Spanish] = "Cargo",
                    [LanguagesStore.French] = "Rôle",
                    [LanguagesStore.Italian] = "Ruolo",
                },
                ["Active"] = new()
                {
                    [LanguagesStore.German] = "Aktiv",
                    [LanguagesStore.English] = "Active",
                    [LanguagesStore.Spanish] = "Activo",
                    [LanguagesStore.French] = "Actif",
                    [LanguagesStore.Italian] = "Attivo",
                },
                ["No"] = new()
                {
                    [LanguagesStore.German] = "Nein",
                    [LanguagesStore.English] = "No",
                    [LanguagesStore.Spanish] = "No",
                    [LanguagesStore.French] = "Non",
                    [LanguagesStore.Italian] = "No",
                },
                ["Users"] = new()
                {
                    [LanguagesStore.German] = "Benutzer",
                    [LanguagesStore.English] = "Users",
                    [LanguagesStore.Spanish] = "Usuarios",
                    [LanguagesStore.French] = "Utilisateurs",
                    [LanguagesStore.Italian] = "Utenti",
                },
                ["Yes"] = new()
                {
                    [LanguagesStore.German] = "Ja",
                    [LanguagesStore.English] = "Yes",
                    [LanguagesStore.Spanish] = "Sí",
                    [LanguagesStore.French] = "Oui",
                    [LanguagesStore.Italian] = "Sì",
                },
                ["Admin"] = new()
                {
                    [LanguagesStore.German] = "Admin",
                    [LanguagesStore.English] = "Admin",
                    [LanguagesStore.Spanish] = "Administrador",
                    [LanguagesStore.French] = "Admin",
                    [LanguagesStore.Italian] = "Admin",
                },
                ["SuperUser"] = new()
                {
                    [LanguagesStore.German] = "SuperUser",
                    [LanguagesStore.English] = "SuperUser",
                    [LanguagesStore.Spanish] = "Superusuario",
                    [LanguagesStore.French] = "Super utilisateur",
                    [LanguagesStore.Italian] = "Superuser",
                },
                ["User"] = new()
                {
                    [LanguagesStore.German] = "Benutzer",
                    [LanguagesStore.English] = "User",
                    [LanguagesStore.Spanish] = "Usuario",
                    [LanguagesStore.French] = "Utilisateur",
                    [LanguagesStore.Italian] = "Utente",
                },
            };

            /// <summary>
            /// Each getter runs a new lookup and caches nothing. For example, reading Report after
            /// the parent's language changes from German to French returns "Rapport" instead of
            /// "Bericht".
            /// </summary>
            public string Report
                => GetTranslatedValue(nameof(Report));
            public string ReportDate
                => GetTranslatedValue(nameof(ReportDate));
            public string ApprovedBy
                => GetTranslatedValue(nameof(ApprovedBy));
            public string Signature
                => GetTranslatedValue(nameof(Signature));
            /// <summary>
            /// nameof(UserName) yields "UserName", with a capital N, which matches the dictionary
            /// key exactly. A key written as "Username" would not be found.
            /// </summary>
            public string UserName
                => GetTranslatedValue(nameof(UserName));
            public string Role
                => GetTranslatedValue(nameof(Role));
            public string Active
                => GetTranslatedValue(nameof(Active));
            /// <summary>
            /// No and Yes are independent entries. Spanish and Italian reuse the English spelling
            /// "No", but each still needs its own row for the lookup to succeed.
            /// </summary>
            public string No
                => GetTranslatedValue(nameof(No));
            /// <summary>
            /// Users is the plural heading and User, further down, is a separate role label. German
            /// maps both to "Benutzer", so the two keys cannot be told apart by their German text.
            /// </summary>
            public string Users
                => GetTranslatedValue(nameof(Users));
            public string Yes
                => GetTranslatedValue(nameof(Yes));
            /// <summary>
            /// Admin, SuperUser and User are three distinct keys. Some of their texts are identical
            /// across languages, such as "Admin" in German, English, French and Italian, yet every
            /// language row is still required.
            /// </summary>
            public string Admin
                => GetTranslatedValue(nameof(Admin));
            public string SuperUser
                => GetTranslatedValue(nameof(SuperUser));
            public string User
                => GetTranslatedValue(nameof(User));

            /// <summary>
            /// Built the same way as QCTestsReportSection.Default: one shared instance for the
            /// type, tied to its own MobileTranslation rather than to any other.
            /// </summary>
            public static UsersReportSection Default { get; } = new UsersReportSection(new MobileTranslation());

            /// <summary>
            /// Performs the same two-step lookup as QCTestsReportSection.GetTranslatedValue, with
            /// the same exceptions for unknown keys, missing languages and null keys. It is public,
            /// so callers may pass a key directly without going through a property. For example,
            /// "SuperUser" with Spanish current returns "Superusuario".
            /// </summary>
            public string GetTranslatedValue(string key)
                => _entries[key][_parent.CurrentLanguage];
        }

        public partial class AlertsMessagesSection : ISection
        {
            /// <summary>
            /// The parent whose CurrentLanguage the alert texts follow. It is readonly, so a
            /// section cannot be moved to another MobileTranslation after construction.
            /// </summary>
            private readonly MobileTranslation _parent;

            /// <summary>
            /// Alert properties pass string literals, not nameof, so each key is independent of its
            /// property name. Renaming a property leaves its key unchanged, and a mistyped literal
            /// still compiles and shows up only at run time as a failed lookup. Every literal here
            /// currently matches its property name exactly.
            /// </summary>
            public string DeviceError
                => GetTranslatedValue("DeviceError");
            public string DeviceDisconnected
                => GetTranslatedValue("DeviceDisconnected");
            public string DeviceLocked
                => GetTranslatedValue("DeviceLocked");
            public string LisConnectionDown
                => GetTranslatedValue("LisConnectionDown");
            public string OperatorCertificateExpiring
                => GetTranslatedValue("OperatorCertificateExpiring");
            public string QCFailed
                => GetTranslatedValue("QCFailed");
            public string TestOutOfRange
                => GetTranslatedValue("TestOutOfRange");
            public string TestOutOfDeviceScope
                => GetTranslatedValue("TestOutOfDeviceScope");
            /// <summary>
            /// TestOperatorNotValidateWithList and QCOperatorNotValidateWithList differ only in
            /// their prefix. They read separate keys, so their texts can change independently.
            /// </summary>
            public string TestOperatorNotValidateWithList
                => GetTranslatedValue("TestOperatorNotValidateWithList");
            public string QCOperatorNotValidateWithList
                => GetTranslatedValue("QCOperatorNotValidateWithList");
            /// <summary>
            /// The four properties ending in CannotBeUsedBecauseOfIdMaxLength, for patient, donor,
            /// participant and operator, share a suffix but each reads its own key. A text change
            /// for one of them does not carry over to the others.
            /// </summary>
            public string PatientCannotBeUsedBecauseOfIdMaxLength
                => GetTranslatedValue("PatientCannotBeUsedBecauseOfIdMaxLength");
            public string DonorCannotBeUsedBecauseOfIdMaxLength
                => GetTranslatedValue("DonorCannotBeUsedBecauseOfIdMaxLength");
            public string ParticipantCannotBeUsedBecauseOfIdMaxLength
                => GetTranslatedValue("ParticipantCannotBeUsedBecauseOfIdMaxLength");
            public string OperatorCannotBeUsedBecauseOfIdMaxLength
                => GetTranslatedValue("OperatorCannotBeUsedBecauseOfIdMaxLength");
            public string QCMaterialExpiring
                => GetTranslatedValue("QCMaterialExpiring");
            public string TestMaterialExpiring
                => GetTranslatedValue("TestMaterialExpiring");
            public string DeviceDisconnectedIncompatibleSerialNumber
                => GetTranslatedValue("DeviceDisconnectedIncompatibleSerialNumber");
            /// <summary>
            /// DeviceSynchronizedIsDifferentThanSelected and
            /// DeviceCannotBeConnectedDueToSerialNumberDuplicated are long literals. Each must
            /// match its key character for character, since nothing checks the spelling before run
            /// time.
            /// </summary>
            public string DeviceSynchronizedIsDifferentThanSelected
                => GetTranslatedValue("DeviceSynchronizedIsDifferentThanSelected");
            public string DeviceCannotBeConnectedDueToSerialNumberDuplicated
                => GetTranslatedValue("DeviceCannotBeConnectedDueToSerialNumberDuplicated");
            public string DeviceTestDenied
                => GetTranslatedValue("DeviceTestDenied");
            public string DeviceUncertifiedOperator
                => GetTranslatedValue("DeviceUncertifiedOperator");
            public string DeviceAnalyzerLocked
                => GetTranslatedValue("DeviceAnalyzerLocked");
            public string DeviceAnalyzerUnlocked
                => GetTranslatedValue("DeviceAnalyzerUnlocked");
            public string DeviceRebootRequired
                => GetTranslatedValue("DeviceRebootRequired");
            /// <summary>
            /// DeviceHDAlert and DeviceHDWarning are separate keys, so each one resolves to its own
            /// text.
            /// </summary>
            public string DeviceHDAlert
                => GetTranslatedValue("DeviceHDAlert");
            public string DeviceHDWarning
                => GetTranslatedValue("DeviceHDWarning");
            public string DeviceTemperatureAlert
                => GetTranslatedValue("DeviceTemperatureAlert");
            public string DeviceQCLotAdded
                => GetTranslatedValue("DeviceQCLotAdded");
            /// <summary>
            /// DeviceQCVerificationFailed and DeviceQCVerificationPassed read distinct keys, as do
            /// the electronic QC pair below. A missing entry for either half of a pair fails only
            /// when that specific property is read.
            /// </summary>
            public string DeviceQCVerificationFailed
                => GetTranslatedValue("DeviceQCVerificationFailed");
            public string DeviceQCVerificationPassed
                => GetTranslatedValue("DeviceQCVerificationPassed");
            public string DeviceRemoteService
                => GetTranslatedValue("DeviceRemoteService");
            public string DeviceVersionUpdated
                => GetTranslatedValue("DeviceVersionUpdated");
            public string DeviceElectronicQCPassed
                => GetTranslatedValue("DeviceElectronicQCPassed");
            public string DeviceElectronicQCFailed
                => GetTranslatedValue("DeviceElectronicQCFailed");
            public string TestHasNoValue
                => GetTranslatedValue("TestHasNoValue");
            public string TestAbnormal
                => GetTranslatedValue("TestAbnormal");
            public string TestUndesirable
                => GetTranslatedValue("TestUndesirable");
            public string ConnectorOutdated
                => GetTranslatedValue("ConnectorOutdated");
            /// <summary>
            /// The last alert property. A new alert follows the same pattern: a read-only property
            /// calling GetTranslatedValue with a literal key that must resolve for every language
            /// that can be current.
            /// </summary>
            public string LicenseExpiring
                => GetTranslatedValue("LicenseExpiring");
        }
    }
}

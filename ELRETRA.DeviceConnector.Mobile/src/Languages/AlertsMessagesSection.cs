/*
 * Builds a fixed in-memory table of alert and status message texts. Each text is stored under a
 * string key and translated into German, English, Spanish, French and Italian, and a lookup
 * returns the one for the language the owning MobileTranslation currently reports. The constructor
 * fills the whole table eagerly, block by block, and keeps the parent so that GetTranslatedValue
 * reads the parent's CurrentLanguage at each call instead of fixing the language at build time.
 * Lookups are plain dictionary reads with no fallback, so a key or language missing from the table
 * reaches the caller as an exception. A static Default instance gives access without a
 * caller-supplied parent and is bound to a MobileTranslation of its own.
 */
using System.Collections.Generic;
using Solrilor.Languages.Core;

namespace ELRETRA.DeviceConnector.Mobile.Languages
{
    public partial class MobileTranslation : ITranslation
    {
        public partial class AlertsMessagesSection : ISection
        {
            /// <summary>
            /// The table has two levels: the outer key is the message key written in the
            /// constructor, the inner key is the language, and the value is the text. It is built
            /// with the default string comparer, so keys match ordinally and case-sensitively:
            /// "DeviceError" finds its entry, while "deviceerror" or "DeviceError " with a trailing
            /// space does not. The field is readonly, which stops reassignment but not mutation; in
            /// this class only the constructor writes to it.
            /// </summary>
            private readonly Dictionary<string, Dictionary<LanguageBase, string>> _entries = new();

            /// <summary>
            /// Fills the table completely before returning, so callers never see a partly built
            /// map. Each instance builds its own dictionaries: 39 keys times 5 languages gives 195
            /// text entries per construction, none shared with other instances.
            /// </summary>
            public AlertsMessagesSection(MobileTranslation parent)
            {
                // The parent is stored rather than its current language, so GetTranslatedValue
                // reads CurrentLanguage at call time. Switching the parent's language therefore
                // changes later lookups without rebuilding this table.
                _parent = parent;

                // Each block first assigns an empty inner dictionary through a collection
                // expression. The following lines read _entries["DeviceError"] before writing into
                // it, and that read would throw KeyNotFoundException if the key had not been added
                // yet. The outer indexer adds or replaces, so reusing a key name further down
                // would silently discard this block's texts and keep only the later ones.
                _entries["DeviceError"] = [];
                // Inner keys are the LanguagesStore values and are matched with LanguageBase's own
                // Equals and GetHashCode. A lookup therefore only succeeds when CurrentLanguage
                // compares equal to one of these five values; the order of the five assignments
                // has no effect.
                _entries["DeviceError"][LanguagesStore.German] = "Gerät hat Fehler gesendet!";
                _entries["DeviceError"][LanguagesStore.English] = "Device sent Error!";
                // Punctuation is stored as part of each text and varies. Here the Spanish text has
                // no final mark while the German and English ones end with an exclamation mark, so
                // callers display exactly what is stored.
                _entries["DeviceError"][LanguagesStore.Spanish] = "El instrumento ha enviado un error";
                _entries["DeviceError"][LanguagesStore.French] = "Erreur Envoi Appareil !";
                _entries["DeviceError"][LanguagesStore.Italian] = "Il dispositivo ha inviato un errore.";

                // DeviceDisconnected is distinct from DeviceDisconnectedIncompatibleSerialNumber
                // further down. A lookup matches the whole key string, never a prefix, so each
                // message needs its own exact name.
                _entries["DeviceDisconnected"] = [];
                _entries["DeviceDisconnected"][LanguagesStore.German] = "Gerät nicht angeschlossen!";
                _entries["DeviceDisconnected"][LanguagesStore.English] = "Device disconnected!";
                _entries["DeviceDisconnected"][LanguagesStore.Spanish] = "Instrumento desconectado";
                _entries["DeviceDisconnected"][LanguagesStore.French] = "Appareil déconnecté !";
                _entries["DeviceDisconnected"][LanguagesStore.Italian] = "Il dispositivo si è disconnesso.";

                // DeviceLocked is a separate key from DeviceAnalyzerLocked further down, with
                // different texts, so callers must pick the one that fits the event they report.
                // The Spanish and French texts here render the English QC abbreviation as CC and
                // CQ.
                _entries["DeviceLocked"] = [];
                _entries["DeviceLocked"][LanguagesStore.German] = "Gerät wegen QC-Sperre gesperrt!";
                _entries["DeviceLocked"][LanguagesStore.English] = "Device locked due to QC Lock!";
                _entries["DeviceLocked"][LanguagesStore.Spanish] = "Instrumento bloqueado a causa de un bloqueo de CC";
                _entries["DeviceLocked"][LanguagesStore.French] = "Appareil verrouillé à cause d’un verrouillage CQ !";
                _entries["DeviceLocked"][LanguagesStore.Italian] = "Il dispositivo è bloccato per un blocco QC.";

                // LIS appears as SIL in the Spanish and French texts. Only the value is
                // translated; the key name stays the same for every language.
                _entries["LisConnectionDown"] = [];
                _entries["LisConnectionDown"][LanguagesStore.German] = "LIS-Verbindung unterbrochen!";
                _entries["LisConnectionDown"][LanguagesStore.English] = "LIS connection down!";
                _entries["LisConnectionDown"][LanguagesStore.Spanish] = "La conexión con el SIL ha caído.";
                _entries["LisConnectionDown"][LanguagesStore.French] = "Interruption connexion SIL !";
                _entries["LisConnectionDown"][LanguagesStore.Italian] = "Connessione LIS assente.";

                // None of the texts in this table contain format placeholders such as {0}. Expiry
                // messages like this one therefore carry no date or remaining time:
                // GetTranslatedValue returns them verbatim, and any detail has to be added by the
                // caller.
                _entries["OperatorCertificateExpiring"] = [];
                _entries["OperatorCertificateExpiring"][LanguagesStore.German] = "Bedienerzertifikat läuft bald ab!";
                _entries["OperatorCertificateExpiring"][LanguagesStore.English] = "Operator's certificate is near to expire!";
                _entries["OperatorCertificateExpiring"][LanguagesStore.Spanish] = "El certificado de operador está a punto de caducar.";
                _entries["OperatorCertificateExpiring"][LanguagesStore.French] = "Le certificat de l’utilisateur est sur le point d’expirer !";
                _entries["OperatorCertificateExpiring"][LanguagesStore.Italian] = "Il certificato dell'operatore sta per scadere.";

                // One text covers two distinct causes, a missing range and a value outside the
                // range, so the displayed message alone does not tell them apart.
                _entries["QCFailed"] = [];
                _entries["QCFailed"][LanguagesStore.German] = "QC fehlgeschlagen, da kein Bereich festgelegt oder außerhalb des Bereichs!";
                _entries["QCFailed"][LanguagesStore.English] = "QC failed due to no range set or out of range!";
                _entries["QCFailed"][LanguagesStore.Spanish] = "El CC ha fallado porque no se ha establecido un rango o este se ha superado.";
                _entries["QCFailed"][LanguagesStore.French] = "Erreur de CQ, car aucune plage n’a été configurée ou le résultat est hors plage !";
                _entries["QCFailed"][LanguagesStore.Italian] = "QC non riuscito per mancanza range o per valore fuori range.";

                _entries["TestOutOfRange"] = [];
                _entries["TestOutOfRange"][LanguagesStore.German] = "Ergebnis außerhalb der Standardwertebereiche!";
                _entries["TestOutOfRange"][LanguagesStore.English] = "Result is out of standard value ranges!";
                _entries["TestOutOfRange"][LanguagesStore.Spanish] = "El resultado supera los rangos de valores normales.";
                _entries["TestOutOfRange"][LanguagesStore.French] = "Le résultat est hors des plages de valeurs standard !";
                _entries["TestOutOfRange"][LanguagesStore.Italian] = "Il risultato è fuori dai range dei valori standard.";

                _entries["TestOutOfDeviceScope"] = [];
                _entries["TestOutOfDeviceScope"][LanguagesStore.German] = "Ergebnis außerhalb des Messbereichs des Geräts!";
                _entries["TestOutOfDeviceScope"][LanguagesStore.English] = "Result is out of device measurement scope!";
                _entries["TestOutOfDeviceScope"][LanguagesStore.Spanish] = "El resultado está fuera de la capacidad de medición del instrumento.";
                _entries["TestOutOfDeviceScope"][LanguagesStore.French] = "Le résultat est hors de la portée de mesure de l’appareil !";
                _entries["TestOutOfDeviceScope"][LanguagesStore.Italian] = "Il risultato è fuori dalla portata di misurazione del dispositivo.";

                // The texts of TestOperatorNotValidateWithList and QCOperatorNotValidateWithList
                // below are identical in all five languages but live under separate keys. Editing
                // one leaves the other unchanged.
                _entries["TestOperatorNotValidateWithList"] = [];
                _entries["TestOperatorNotValidateWithList"][LanguagesStore.German] = "Bediener nicht auf der Liste verifiziert!";
                _entries["TestOperatorNotValidateWithList"][LanguagesStore.English] = "The operator is not verified on the list!";
                _entries["TestOperatorNotValidateWithList"][LanguagesStore.Spanish] = "El operador no está verificado en la lista.";
                _entries["TestOperatorNotValidateWithList"][LanguagesStore.French] = "L’utilisateur n’est pas vérifié sur la liste !";
                _entries["TestOperatorNotValidateWithList"][LanguagesStore.Italian] = "L'operatore non è verificato sull'elenco.";

                _entries["QCOperatorNotValidateWithList"] = [];
                _entries["QCOperatorNotValidateWithList"][LanguagesStore.German] = "Bediener nicht auf der Liste verifiziert!";
                _entries["QCOperatorNotValidateWithList"][LanguagesStore.English] = "The operator is not verified on the list!";
                _entries["QCOperatorNotValidateWithList"][LanguagesStore.Spanish] = "El operador no está verificado en la lista.";
                _entries["QCOperatorNotValidateWithList"][LanguagesStore.French] = "L’utilisateur n’est pas vérifié sur la liste !";
                _entries["QCOperatorNotValidateWithList"][LanguagesStore.Italian] = "L'operatore non è verificato sull'elenco.";

                // The four ...CannotBeUsedBecauseOfIdMaxLength keys share one sentence shape and
                // differ only in the subject. No maximum length is stored here or inserted into
                // the text.
                _entries["PatientCannotBeUsedBecauseOfIdMaxLength"] = [];
                _entries["PatientCannotBeUsedBecauseOfIdMaxLength"][LanguagesStore.German] = "Patient kann nicht mit Hemo Control DM verwendet werden, da ID zu lang!";
                _entries["PatientCannotBeUsedBecauseOfIdMaxLength"][LanguagesStore.English] = "Patient cannot be used with Hemo Control DM, because ID is too long!";
                _entries["PatientCannotBeUsedBecauseOfIdMaxLength"][LanguagesStore.Spanish] = "El paciente no se puede procesar con la GD de Hemo Control porque el ID es demasiado largo.";
                _entries["PatientCannotBeUsedBecauseOfIdMaxLength"][LanguagesStore.French] = "Le patient ne peut être utilisé avec Hemo Control DM, car l’ID est trop long !";
                _entries["PatientCannotBeUsedBecauseOfIdMaxLength"][LanguagesStore.Italian] = "Impossibile usare il paziente con Hemo Control DM perché il suo ID è troppo lungo.";

                _entries["DonorCannotBeUsedBecauseOfIdMaxLength"] = [];
                _entries["DonorCannotBeUsedBecauseOfIdMaxLength"][LanguagesStore.German] = "Spender kann nicht mit Hemo Control DM verwendet werden, da ID zu lang!";
                _entries["DonorCannotBeUsedBecauseOfIdMaxLength"][LanguagesStore.English] = "Donor cannot be used with Hemo Control DM, because ID is too long!";
                _entries["DonorCannotBeUsedBecauseOfIdMaxLength"][LanguagesStore.Spanish] = "El donante no se puede procesar con la GD de Hemo Control porque el ID es demasiado largo.";
                _entries["DonorCannotBeUsedBecauseOfIdMaxLength"][LanguagesStore.French] = "Le donneur ne peut être utilisé avec Hemo Control DM, car l’ID est trop long !";
                _entries["DonorCannotBeUsedBecauseOfIdMaxLength"][LanguagesStore.Italian] = "Impossibile utilizzare il donatore con Hemo Control DM perché il suo ID è troppo lungo.";

                _entries["ParticipantCannotBeUsedBecauseOfIdMaxLength"] = [];
                _entries["ParticipantCannotBeUsedBecauseOfIdMaxLength"][LanguagesStore.German] = "Teilnehmer kann nicht mit Hemo Control DM verwendet werden, da ID zu lang!";
                _entries["ParticipantCannotBeUsedBecauseOfIdMaxLength"][LanguagesStore.English] = "Participant cannot be used with Hemo Control DM, because ID is too long!";
                _entries["ParticipantCannotBeUsedBecauseOfIdMaxLength"][LanguagesStore.Spanish] = "El participante no se puede procesar con la GD de Hemo Control porque el ID es demasiado largo.";
                _entries["ParticipantCannotBeUsedBecauseOfIdMaxLength"][LanguagesStore.French] = "Le participant ne peut être utilisé avec Hemo Control DM, car l’ID est trop long !";
                _entries["ParticipantCannotBeUsedBecauseOfIdMaxLength"][LanguagesStore.Italian] = "Impossibile utilizzare il partecipante con Hemo Control DM perché il suo ID è troppo lungo.";

                _entries["OperatorCannotBeUsedBecauseOfIdMaxLength"] = [];
                _entries["OperatorCannotBeUsedBecauseOfIdMaxLength"][LanguagesStore.German] = "Bediener kann nicht mit Hemo Control DM verwendet werden, da ID zu lang!";
                _entries["OperatorCannotBeUsedBecauseOfIdMaxLength"][LanguagesStore.English] = "Operator cannot be used with Hemo Control DM, because ID is too long!";
                _entries["OperatorCannotBeUsedBecauseOfIdMaxLength"][LanguagesStore.Spanish] = "El operador no puede procesar con la GD de Hemo Control porque el ID es demasiado largo.";
                _entries["OperatorCannotBeUsedBecauseOfIdMaxLength"][LanguagesStore.French] = "L’utilisateur ne peut être utilisé avec Hemo Control DM, car l’ID est trop long !";
                _entries["OperatorCannotBeUsedBecauseOfIdMaxLength"][LanguagesStore.Italian] = "Impossibile utilizzare l'operatore con Hemo Control DM perché il suo ID è troppo lungo.";

                _entries["QCMaterialExpiring"] = [];
                _entries["QCMaterialExpiring"][LanguagesStore.German] = "QC-Material läuft bald ab!";
                _entries["QCMaterialExpiring"][LanguagesStore.English] = "QC material is near to expire!";
                _entries["QCMaterialExpiring"][LanguagesStore.Spanish] = "El material de CC va a caducar pronto.";
                _entries["QCMaterialExpiring"][LanguagesStore.French] = "Le matériel CQ est sur le point d’expirer !";
                _entries["QCMaterialExpiring"][LanguagesStore.Italian] = "Il materiale di QC sta per scadere.";

                _entries["TestMaterialExpiring"] = [];
                _entries["TestMaterialExpiring"][LanguagesStore.German] = "Testmaterial läuft bald ab!";
                _entries["TestMaterialExpiring"][LanguagesStore.English] = "Test material is near to expire!";
                _entries["TestMaterialExpiring"][LanguagesStore.Spanish] = "El material de análisis está a punto de caducar.";
                _entries["TestMaterialExpiring"][LanguagesStore.French] = "Le matériel de test est sur le point d’expirer !";
                _entries["TestMaterialExpiring"][LanguagesStore.Italian] = "Il materiale del test sta per scadere.";

                _entries["DeviceDisconnectedIncompatibleSerialNumber"] = [];
                _entries["DeviceDisconnectedIncompatibleSerialNumber"][LanguagesStore.German] = "Gerät wurde wegen einer mit dem vorherigen Zustand nicht kompatiblen Seriennummer getrennt";
                _entries["DeviceDisconnectedIncompatibleSerialNumber"][LanguagesStore.English] = "The device disconnected due to an incompatible serial number with previous state";
                _entries["DeviceDisconnectedIncompatibleSerialNumber"][LanguagesStore.Spanish] = "Instrumento desconectado debido a un número de serie incompatible con el estado anterior.";
                _entries["DeviceDisconnectedIncompatibleSerialNumber"][LanguagesStore.French] = "L’appareil est déconnecté en raison d’un numéro de série incompatible avec l’état précédent";
                _entries["DeviceDisconnectedIncompatibleSerialNumber"][LanguagesStore.Italian] = "Il dispositivo si è disconnesso a causa dell'incompatibilità del numero di serie con lo stato precedente";

                _entries["DeviceSynchronizedIsDifferentThanSelected"] = [];
                _entries["DeviceSynchronizedIsDifferentThanSelected"][LanguagesStore.German] = "Synchronisiertes Gerät ist anderes Modell als ausgewählt.";
                _entries["DeviceSynchronizedIsDifferentThanSelected"][LanguagesStore.English] = "The synchronized device is of a different model than the selected one.";
                _entries["DeviceSynchronizedIsDifferentThanSelected"][LanguagesStore.Spanish] = "El instrumento sincronizado es de un modelo distinto al del seleccionado.";
                _entries["DeviceSynchronizedIsDifferentThanSelected"][LanguagesStore.French] = "Le modèle de l’appareil synchronisé est différent de celui qui est sélectionné.";
                _entries["DeviceSynchronizedIsDifferentThanSelected"][LanguagesStore.Italian] = "Il modello del dispositivo sincronizzato è diverso da quello selezionato.";

                _entries["DeviceCannotBeConnectedDueToSerialNumberDuplicated"] = [];
                _entries["DeviceCannotBeConnectedDueToSerialNumberDuplicated"][LanguagesStore.German] = "Gerät kann wegen doppelter Seriennummer nicht angeschlossen werden";
                _entries["DeviceCannotBeConnectedDueToSerialNumberDuplicated"][LanguagesStore.English] = "The device cannot be connected due to serial number duplication";
                _entries["DeviceCannotBeConnectedDueToSerialNumberDuplicated"][LanguagesStore.Spanish] = "El instrumento no se puede conectar porque se ha duplicado el número de serie.";
                _entries["DeviceCannotBeConnectedDueToSerialNumberDuplicated"][LanguagesStore.French] = "L’appareil ne peut pas être connecté, car le numéro de série est dupliqué";
                _entries["DeviceCannotBeConnectedDueToSerialNumberDuplicated"][LanguagesStore.Italian] = "Impossibile connettere il dispositivo perché il numero di serie è duplicato";

                // The wording speaks of a rejected sample while the key says the test was denied.
                // Callers reach the text only through the exact key string, so the key must not be
                // renamed to match the wording without changing every caller.
                _entries["DeviceTestDenied"] = [];
                _entries["DeviceTestDenied"][LanguagesStore.German] = "Eine Probe wurde abgelehnt";
                _entries["DeviceTestDenied"][LanguagesStore.English] = "A sample was rejected";
                _entries["DeviceTestDenied"][LanguagesStore.Spanish] = "Una muestra ha sido rechazada";
                _entries["DeviceTestDenied"][LanguagesStore.French] = "Un échantillon a été rejeté";
                _entries["DeviceTestDenied"][LanguagesStore.Italian] = "Un campione è stato rifiutato";

                _entries["DeviceUncertifiedOperator"] = [];
                _entries["DeviceUncertifiedOperator"][LanguagesStore.German] = "Eine nicht registrierte Bedienperson hat versucht, sich anzumelden";
                _entries["DeviceUncertifiedOperator"][LanguagesStore.English] = "An unregistered operator attempted to log -in";
                _entries["DeviceUncertifiedOperator"][LanguagesStore.Spanish] = "Un operador no registrado ha intentado iniciar la sesión";
                _entries["DeviceUncertifiedOperator"][LanguagesStore.French] = "Un opérateur non enregistré a tenté de se connecter";
                _entries["DeviceUncertifiedOperator"][LanguagesStore.Italian] = "Un operatore non registrato ha tentato di accedere";

                // DeviceAnalyzerLocked and DeviceAnalyzerUnlocked are separate entries. Reporting
                // a lock and then an unlock takes two lookups with two keys; no single entry is
                // toggled.
                _entries["DeviceAnalyzerLocked"] = [];
                _entries["DeviceAnalyzerLocked"][LanguagesStore.German] = "Messgerät aufgrund eines möglichen internen Gerätefehlers gesperrt";
                _entries["DeviceAnalyzerLocked"][LanguagesStore.English] = "Analyzer locked following possible internal device error";
                _entries["DeviceAnalyzerLocked"][LanguagesStore.Spanish] = "Analizador bloqueado tras un posible error interno del dispositivo";
                _entries["DeviceAnalyzerLocked"][LanguagesStore.French] = "Analyseur verrouillé suite à une possible erreur interne du dispositif";
                _entries["DeviceAnalyzerLocked"][LanguagesStore.Italian] = "L'analizzatore è stato bloccato a seguito di un possibile errore interno del dispositivo";

                _entries["DeviceAnalyzerUnlocked"] = [];
                _entries["DeviceAnalyzerUnlocked"][LanguagesStore.German] = "Messgerät lokal entsperrt";
                _entries["DeviceAnalyzerUnlocked"][LanguagesStore.English] = "Analyzer was locally unlocked";
                _entries["DeviceAnalyzerUnlocked"][LanguagesStore.Spanish] = "El analizador se ha desbloqueado localmente";
                _entries["DeviceAnalyzerUnlocked"][LanguagesStore.French] = "L'analyseur a été déverrouillé localement";
                _entries["DeviceAnalyzerUnlocked"][LanguagesStore.Italian] = "L'analizzatore è stato sbloccato localmente";

                _entries["DeviceRebootRequired"] = [];
                _entries["DeviceRebootRequired"][LanguagesStore.German] = "Messgerät muss neu gestartet werden";
                _entries["DeviceRebootRequired"][LanguagesStore.English] = "Analyzer require reboot";
                _entries["DeviceRebootRequired"][LanguagesStore.Spanish] = "El analizador requiere un reinicio";
                _entries["DeviceRebootRequired"][LanguagesStore.French] = "L'analyseur doit être redémarré";
                _entries["DeviceRebootRequired"][LanguagesStore.Italian] = "L'analizzatore deve essere riavviato";

                // DeviceHDAlert covers a full or disconnected drive, while DeviceHDWarning below
                // covers an almost full one. The table holds no thresholds, so choosing between
                // the two is up to the caller.
                _entries["DeviceHDAlert"] = [];
                _entries["DeviceHDAlert"][LanguagesStore.German] = "Festplattenspeicher voll oder HD nicht angeschlossen";
                _entries["DeviceHDAlert"][LanguagesStore.English] = "Hard drive memory is full or HD not connected";
                _entries["DeviceHDAlert"][LanguagesStore.Spanish] = "La memoria del disco duro está llena o el disco duro no está conectado";
                _entries["DeviceHDAlert"][LanguagesStore.French] = "La mémoire du disque dur est pleine ou le disque dur n'est pas connecté";
                _entries["DeviceHDAlert"][LanguagesStore.Italian] = "La memoria del disco rigido è piena o l'HD non è collegato";

                _entries["DeviceHDWarning"] = [];
                _entries["DeviceHDWarning"][LanguagesStore.German] = "Festplattenspeicher fast voll";
                _entries["DeviceHDWarning"][LanguagesStore.English] = "Hard drive memory is almost full";
                _entries["DeviceHDWarning"][LanguagesStore.Spanish] = "La memoria del disco duro está casi llena";
                _entries["DeviceHDWarning"][LanguagesStore.French] = "La mémoire du disque dur est presque pleine";
                _entries["DeviceHDWarning"][LanguagesStore.Italian] = "La memoria del disco rigido è quasi piena";

                _entries["DeviceTemperatureAlert"] = [];
                _entries["DeviceTemperatureAlert"][LanguagesStore.German] = "Umgebungstemperatur außerhalb des zulässigen Bereichs";
                _entries["DeviceTemperatureAlert"][LanguagesStore.English] = "Environment Temperature outside allowed range";
                _entries["DeviceTemperatureAlert"][LanguagesStore.Spanish] = "Temperatura ambiental fuera del rango permitido";
                _entries["DeviceTemperatureAlert"][LanguagesStore.French] = "Température de l'environnement hors de la plage autorisée";
                _entries["DeviceTemperatureAlert"][LanguagesStore.Italian] = "Temperatura ambiente al di fuori dell'intervallo consentito";

                _entries["DeviceQCLotAdded"] = [];
                _entries["DeviceQCLotAdded"][LanguagesStore.German] = "Neue QC-Charge lokal hinzugefügt";
                _entries["DeviceQCLotAdded"][LanguagesStore.English] = "A new QC lot was locally added";
                _entries["DeviceQCLotAdded"][LanguagesStore.Spanish] = "Se ha añadido localmente un nuevo lote de control de calidad";
                _entries["DeviceQCLotAdded"][LanguagesStore.French] = "Un nouveau lot CQ a été ajouté localement";
                _entries["DeviceQCLotAdded"][LanguagesStore.Italian] = "È stato aggiunto localmente un nuovo lotto di QC";

                // Passed and failed outcomes of QC verification, and of electronic QC further
                // down, are stored as separate keys rather than one text with a status inserted.
                // This matches the placeholder-free texts used throughout the table.
                _entries["DeviceQCVerificationFailed"] = [];
                _entries["DeviceQCVerificationFailed"][LanguagesStore.German] = "QC-Verifizierung durchgeführt und fehlgeschlagen";
                _entries["DeviceQCVerificationFailed"][LanguagesStore.English] = "QC verification was performed and failed";
                _entries["DeviceQCVerificationFailed"][LanguagesStore.Spanish] = "Se ha realizado una verificación de control de calidad y ha fallado";
                _entries["DeviceQCVerificationFailed"][LanguagesStore.French] = "La vérification CQ a été effectuée et a échoué";
                _entries["DeviceQCVerificationFailed"][LanguagesStore.Italian] = "La verifica di QC non è andata a buon fine";

                _entries["DeviceQCVerificationPassed"] = [];
                _entries["DeviceQCVerificationPassed"][LanguagesStore.German] = "QC-Verifizierung erfolgreich durchgeführt";
                _entries["DeviceQCVerificationPassed"][LanguagesStore.English] = "QC verification was performed and passed";
                _entries["DeviceQCVerificationPassed"][LanguagesStore.Spanish] = "Se ha realizado una verificación de control de calidad y se ha superado";
                _entries["DeviceQCVerificationPassed"][LanguagesStore.French] = "La vérification CQ a été effectuée et a réussi";
                _entries["DeviceQCVerificationPassed"][LanguagesStore.Italian] = "La verifica di QC è andata a buon fine";

                // This text names a service provider directly in each language, so changing that
                // name means editing all five strings of this key.
                _entries["DeviceRemoteService"] = [];
                _entries["DeviceRemoteService"][LanguagesStore.German] = "Ein Sight-Techniker hat eine Fernverbindung zum Gerät hergestellt";
                _entries["DeviceRemoteService"][LanguagesStore.English] = "A Sight technician has remotely connected to the device";
                _entries["DeviceRemoteService"][LanguagesStore.Spanish] = "Un técnico de Sight ha establecido una conexión remota con el dispositivo";
                _entries["DeviceRemoteService"][LanguagesStore.French] = "Un technicien de Sight s'est connecté à distance à l'appareil";
                _entries["DeviceRemoteService"][LanguagesStore.Italian] = "Un tecnico di Sight si è collegato in remoto al dispositivo";

                _entries["DeviceVersionUpdated"] = [];
                _entries["DeviceVersionUpdated"][LanguagesStore.German] = "Eine neue SW-Version wurde installiert";
                _entries["DeviceVersionUpdated"][LanguagesStore.English] = "A new SW version was installed";
                _entries["DeviceVersionUpdated"][LanguagesStore.Spanish] = "Se ha instalado una nueva versión de SW";
                _entries["DeviceVersionUpdated"][LanguagesStore.French] = "Une nouvelle version du logiciel a été installée";
                _entries["DeviceVersionUpdated"][LanguagesStore.Italian] = "È stata installata una nuova versione SW";

                _entries["DeviceElectronicQCPassed"] = [];
                _entries["DeviceElectronicQCPassed"][LanguagesStore.German] = "Elektronische QC erfolgreich";
                _entries["DeviceElectronicQCPassed"][LanguagesStore.English] = "An electronic QC passed";
                _entries["DeviceElectronicQCPassed"][LanguagesStore.Spanish] = "Un control de calidad electrónico superado";
                _entries["DeviceElectronicQCPassed"][LanguagesStore.French] = "Réussite du CQ électronique";
                _entries["DeviceElectronicQCPassed"][LanguagesStore.Italian] = "Un QC elettronico è stato superato";

                _entries["DeviceElectronicQCFailed"] = [];
                _entries["DeviceElectronicQCFailed"][LanguagesStore.German] = "Elektronische QC fehlgeschlagen";
                _entries["DeviceElectronicQCFailed"][LanguagesStore.English] = "An electronic QC failed";
                _entries["DeviceElectronicQCFailed"][LanguagesStore.Spanish] = "Un control de calidad electrónico no superado";
                _entries["DeviceElectronicQCFailed"][LanguagesStore.French] = "Échec du CQ électronique";
                _entries["DeviceElectronicQCFailed"][LanguagesStore.Italian] = "Un QC elettronico non è stato superato";

                // TestHasNoValue, TestAbnormal and TestUndesirable are separate result messages
                // with no combined text. A result that is both abnormal and undesirable needs two
                // lookups.
                _entries["TestHasNoValue"] = [];
                _entries["TestHasNoValue"][LanguagesStore.German] = "Ergebnis hat keinen Wert!";
                _entries["TestHasNoValue"][LanguagesStore.English] = "Result has no value!";
                _entries["TestHasNoValue"][LanguagesStore.Spanish] = "El resultado no tiene valor.";
                _entries["TestHasNoValue"][LanguagesStore.French] = "Les résultats n'ont aucune valeur !";
                _entries["TestHasNoValue"][LanguagesStore.Italian] = "Il risultato non ha valore.";

                // Each language holds two sentences in one string. It is returned as a single
                // value, not split into a title and a body.
                _entries["TestAbnormal"] = [];
                _entries["TestAbnormal"][LanguagesStore.German] = "Ergebnis ist abnormal! Genaue Überprüfung und ggf. weitere Untersuchungen erforderlich!";
                _entries["TestAbnormal"][LanguagesStore.English] = "Result is abnormal! Should be reviewed carefully and may require further examination!";
                _entries["TestAbnormal"][LanguagesStore.Spanish] = "El resultado no es normal. Debe ser revisado cuidadosamente y puede requerir un examen adicional.";
                _entries["TestAbnormal"][LanguagesStore.French] = "Le résultat est anormal ! Il doit être examiné attentivement et peut nécessiter des examens complémentaires !";
                _entries["TestAbnormal"][LanguagesStore.Italian] = "Il risultato è alterato! Deve essere esaminato attentamente e può richiedere ulteriori controlli!";

                _entries["TestUndesirable"] = [];
                _entries["TestUndesirable"][LanguagesStore.German] = "Ergebnis ist unerwünscht!";
                _entries["TestUndesirable"][LanguagesStore.English] = "Result is undesirable!";
                _entries["TestUndesirable"][LanguagesStore.Spanish] = "El resultado no es el deseado.";
                _entries["TestUndesirable"][LanguagesStore.French] = "Le résultat est indésirable !";
                _entries["TestUndesirable"][LanguagesStore.Italian] = "Il risultato è indesiderabile!";

                // Like every entry, ConnectorOutdated and LicenseExpiring are fixed at
                // construction; no member of this class changes them afterwards.
                _entries["ConnectorOutdated"] = [];
                _entries["ConnectorOutdated"][LanguagesStore.German] = "Gerätekonnektor ist veraltet!";
                _entries["ConnectorOutdated"][LanguagesStore.English] = "Device Connector is outdated!";
                _entries["ConnectorOutdated"][LanguagesStore.Spanish] = "El conector del dispositivo está obsoleto.";
                _entries["ConnectorOutdated"][LanguagesStore.French] = "Le connecteur du dispositif est obsolète !";
                _entries["ConnectorOutdated"][LanguagesStore.Italian] = "Il connettore del dispositivo è obsoleto!";

                // This is the last block, so the table holds exactly the 39 keys written above. A
                // new message needs its own block with all five languages; otherwise lookups in a
                // language it lacks will throw.
                _entries["LicenseExpiring"] = [];
                _entries["LicenseExpiring"][LanguagesStore.German] = "Lizenz läuft bald ab!";
                _entries["LicenseExpiring"][LanguagesStore.English] = "License is about to expire!";
                _entries["LicenseExpiring"][LanguagesStore.Spanish] = "La licencia está a punto de caducar.";
                _entries["LicenseExpiring"][LanguagesStore.French] = "La licence est sur le point d’expirer !";
                _entries["LicenseExpiring"][LanguagesStore.Italian] = "La licenza sta per scadere!";
            }

            /// <summary>
            /// Resolves a text with two dictionary reads: first the key, then the parent's
            /// CurrentLanguage as read at this moment. Example: with key "DeviceHDWarning" and
            /// CurrentLanguage equal to LanguagesStore.French, the first read yields that key's
            /// five texts and the second returns the French one. Nothing falls back to another
            /// language or to the key itself: an unknown key or a language outside the five throws
            /// KeyNotFoundException, and a null key throws ArgumentNullException.
            /// </summary>
            public string GetTranslatedValue(string key)
            {
                return _entries[key][_parent.CurrentLanguage];
            }

            /// <summary>
            /// The static initializer creates this instance once, before its first use, through
            /// target-typed new, which here means new AlertsMessagesSection(new
            /// MobileTranslation()). It is bound to that fresh MobileTranslation, so its lookups
            /// follow that object's CurrentLanguage, not the language of any other
            /// MobileTranslation instance.
            /// </summary>
            public static AlertsMessagesSection Default { get; } = new(new());
        }
    }
}

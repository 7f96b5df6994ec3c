/*
 * Holds the translated labels for operator, test and QC test reports in German, English, Spanish,
 * French and Italian. Each section keeps a table that maps a label key to a per-language
 * dictionary of strings. The section constructors fill that table once, and the string properties
 * look up a value each time they are read. The lookup uses the parent translation's
 * CurrentLanguage at that moment, so a language change shows up on the next read without
 * rebuilding anything.
 */
using Solrilor.Languages.Core;

namespace ELRETRA.DeviceConnector.Mobile.Languages;

public partial class MobileTranslation : ITranslation
{
	public partial class ClientSection : ISection
	{
		/// <summary>
		/// Created once, when the type is first used, around its own new MobileTranslation. Its
		/// labels follow that instance's CurrentLanguage and not the language of any other
		/// MobileTranslation.
		/// </summary>
		public static ClientSection Default { get; } = new(new MobileTranslation());

		/// <summary>
		/// Outer key is the label name and inner key is the language. A label and language pair
		/// must both be present for a lookup to succeed.
		/// </summary>
		private readonly Dictionary<string, Dictionary<LanguageBase, string>> _entries;

		/// <summary>
		/// Looks up the label first and then the language. The Dictionary indexers throw
		/// KeyNotFoundException if either key is missing; they never return null or fall back to
		/// another language.
		/// </summary>
		public string GetTranslatedValue(string key)
		{
			return _entries[key][_parent.CurrentLanguage];
		}
	}

	/// <summary>
	/// Report labels are read through named properties. Each property passes its own name as the
	/// key, so a property name and its entry key have to stay identical.
	/// </summary>
	public class OperatorsReportSection : ISection
	{
		/// <summary>
		/// Shared instance built at type initialization, with its own parent translation. Code that
		/// needs to follow a particular translation's language should construct the section with
		/// that translation instead.
		/// </summary>
		public static OperatorsReportSection Default { get; } = new(new MobileTranslation());

		/// <summary>
		/// The current language is read from here on every lookup and is never stored in the
		/// section, so changing the language on this parent is enough to switch every label.
		/// </summary>
		private readonly MobileTranslation _parent;
		/// <summary>
		/// The field initializer runs before the constructor body, so the table already exists when
		/// the constructor fills it.
		/// </summary>
		private readonly Dictionary<string, Dictionary<LanguageBase, string>> _entries = new();

		/// <summary>
		/// Adds each label with all five languages. Indexer assignment replaces an existing key, so
		/// a repeated label name keeps only its last definition. Inside one initializer a language
		/// listed twice makes Add throw ArgumentException while the object is being built.
		/// </summary>
		public OperatorsReportSection(MobileTranslation parent)
		{
			_parent = parent;
			// This table is separate from the one in TestsReportSection, even though both contain
			// the same first four labels, so editing a translation here does not change the tests
			// report.
			_entries["Report"] = new Dictionary<LanguageBase, string>
			{
				{ LanguagesStore.German ,"Bericht" },
				{ LanguagesStore.English ,"Report" },
				{ LanguagesStore.Spanish ,"Informe" },
				{ LanguagesStore.French ,"Rapport" },
				{ LanguagesStore.Italian ,"Referto" },
			};
			_entries["ReportDate"] = new Dictionary<LanguageBase, string>
			{
				{ LanguagesStore.German ,"Datum" },
				{ LanguagesStore.English ,"Date" },
				{ LanguagesStore.Spanish ,"Fecha" },
				{ LanguagesStore.French ,"Date" },
				{ LanguagesStore.Italian ,"Data" },
			};
			_entries["ApprovedBy"] = new Dictionary<LanguageBase, string>
			{
				{ LanguagesStore.German ,"Genehmigt von" },
				{ LanguagesStore.English ,"Approved by" },
				{ LanguagesStore.Spanish ,"Aprobado por" },
				{ LanguagesStore.French ,"Approuvé par" },
				{ LanguagesStore.Italian ,"Approvato da" },
			};
			_entries["Signature"] = new Dictionary<LanguageBase, string>
			{
				{ LanguagesStore.German ,"Unterschrift" },
				{ LanguagesStore.English ,"Signature" },
				{ LanguagesStore.Spanish ,"Firma" },
				{ LanguagesStore.French ,"Signature" },
				{ LanguagesStore.Italian ,"Firma" },
			};
			// The casing differs by language ("Id" versus "ID"), so callers get the exact string
			// stored for the current language.
			_entries["Id"] = new Dictionary<LanguageBase, string>
			{
				{ LanguagesStore.German ,"Id"},
				{ LanguagesStore.English ,"Id"},
				{ LanguagesStore.Spanish ,"ID"},
				{ LanguagesStore.French ,"Id"},
				{ LanguagesStore.Italian ,"ID"},
			};
			_entries["Name"] = new Dictionary<LanguageBase, string>
			{
				{ LanguagesStore.German ,"Name"},
				{ LanguagesStore.English ,"Name"},
				{ LanguagesStore.Spanish ,"Nombre"},
				{ LanguagesStore.French ,"Nom"},
				{ LanguagesStore.Italian ,"Nome"},
			};
			_entries["Email"] = new Dictionary<LanguageBase, string>
			{
				{ LanguagesStore.German ,"E-Mail"},
				{ LanguagesStore.English ,"Email"},
				{ LanguagesStore.Spanish ,"Correo electrónico"},
				{ LanguagesStore.French ,"Adresse électronique"},
				{ LanguagesStore.Italian ,"E-mail"},
			};
			_entries["Active"] = new Dictionary<LanguageBase, string>
			{
				{ LanguagesStore.German ,"Aktiv"},
				{ LanguagesStore.English ,"Active"},
				{ LanguagesStore.Spanish ,"Activo"},
				{ LanguagesStore.French ,"Actif"},
				{ LanguagesStore.Italian ,"Attivo"},
			};
			_entries["Yes"] = new Dictionary<LanguageBase, string>
			{
				{ LanguagesStore.German ,"Ja"},
				{ LanguagesStore.English ,"Yes"},
				{ LanguagesStore.Spanish ,"Sí"},
				{ LanguagesStore.French ,"Oui"},
				{ LanguagesStore.Italian ,"Sì"},
			};
			_entries["No"] = new Dictionary<LanguageBase, string>
			{
				{ LanguagesStore.German ,"Nein"},
				{ LanguagesStore.English ,"No"},
				{ LanguagesStore.Spanish ,"No"},
				{ LanguagesStore.French ,"Non"},
				{ LanguagesStore.Italian ,"No"}
			};
			_entries["Operators"] = new Dictionary<LanguageBase, string>
			{
				{ LanguagesStore.German ,"Bedienpersonen"},
				{ LanguagesStore.English ,"Operators"},
				{ LanguagesStore.Spanish ,"Operadores"},
				{ LanguagesStore.French ,"Utilisateurs"},
				{ LanguagesStore.Italian ,"Operatori"},
			};
			_entries["NoCertificate"] = new Dictionary<LanguageBase, string>
			{
				{ LanguagesStore.German ,"Kein Zertifikat" },
				{ LanguagesStore.English ,"No certificate"},
				{ LanguagesStore.Spanish ,"Sin certificado"},
				{ LanguagesStore.French ,"Pas de certificat"},
				{ LanguagesStore.Italian ,"Nessun certificato"},
			};
		}
		/// <summary>
		/// Example: with CurrentLanguage set to LanguagesStore.French, GetTranslatedValue("Yes")
		/// selects the "Yes" entry and then its French value, "Oui". A key that is not among the
		/// twelve labels below throws.
		/// </summary>
		public string GetTranslatedValue(string key)
		{
			return _entries[key][_parent.CurrentLanguage];
		}

		/// <summary>
		/// Each property does a fresh lookup on every read, with no caching. A value held by a
		/// caller does not change after a language switch, but the next read of the property does.
		/// </summary>
		public string Report => GetTranslatedValue("Report");
		public string ReportDate => GetTranslatedValue("ReportDate");
		public string ApprovedBy => GetTranslatedValue("ApprovedBy");
		public string Signature => GetTranslatedValue("Signature");
		public string Id => GetTranslatedValue("Id");
		public string Name => GetTranslatedValue("Name");
		public string Email => GetTranslatedValue("Email");
		public string Active => GetTranslatedValue("Active");
		public string Yes => GetTranslatedValue("Yes");
		public string No => GetTranslatedValue("No");
		public string Operators => GetTranslatedValue("Operators");
		public string NoCertificate => GetTranslatedValue("NoCertificate");
	}

	/// <summary>
	/// Works the same way as OperatorsReportSection, with its own table. It carries ten labels,
	/// including three LIS status texts, and passes each property's name as its key.
	/// </summary>
	public class TestsReportSection : ISection
	{
		/// <summary>
		/// A separate shared instance with its own parent, independent of the other sections'
		/// Default instances.
		/// </summary>
		public static TestsReportSection Default { get; } = new(new MobileTranslation());

		private readonly MobileTranslation _parent;
		private readonly Dictionary<string, Dictionary<LanguageBase, string>> _entries = new();

		/// <summary>
		/// Fills the table before the properties can be used. Every label here lists all five
		/// languages, so lookups succeed for any of those five current languages.
		/// </summary>
		public TestsReportSection(MobileTranslation parent)
		{
			_parent = parent;
			_entries["Report"] = new Dictionary<LanguageBase, string>
			{
				{ LanguagesStore.German ,"Bericht" },
				{ LanguagesStore.English ,"Report" },
				{ LanguagesStore.Spanish ,"Informe" },
				{ LanguagesStore.French ,"Rapport" },
				{ LanguagesStore.Italian ,"Referto" },
			};
			_entries["ReportDate"] = new Dictionary<LanguageBase, string>
			{
				{ LanguagesStore.German ,"Datum" },
				{ LanguagesStore.English ,"Date" },
				{ LanguagesStore.Spanish ,"Fecha" },
				{ LanguagesStore.French ,"Date" },
				{ LanguagesStore.Italian ,"Data" },
			};
			_entries["ApprovedBy"] = new Dictionary<LanguageBase, string>
			{
				{ LanguagesStore.German ,"Genehmigt von" },
				{ LanguagesStore.English ,"Approved by" },
				{ LanguagesStore.Spanish ,"Aprobado por" },
				{ LanguagesStore.French ,"Approuvé par" },
				{ LanguagesStore.Italian ,"Approvato da" },
			};
			_entries["Signature"] = new Dictionary<LanguageBase, string>
			{
				{ LanguagesStore.German ,"Unterschrift" },
				{ LanguagesStore.English ,"Signature" },
				{ LanguagesStore.Spanish ,"Firma" },
				{ LanguagesStore.French ,"Signature" },
				{ LanguagesStore.Italian ,"Firma" },
			};
			_entries["BirthDate"] = new Dictionary<LanguageBase, string>
			{
				{ LanguagesStore.German ,"Geburtsdatum" },
				{ LanguagesStore.English ,"Date of Birth" },
				{ LanguagesStore.Spanish ,"Fecha de nacimiento" },
				{ LanguagesStore.French ,"Date de naissance" },
				{ LanguagesStore.Italian ,"Data di nascita" },
			};
			_entries["Results"] = new Dictionary<LanguageBase, string>
			{
				{ LanguagesStore.German ,"Ergebnisse" },
				{ LanguagesStore.English ,"Results" },
				{ LanguagesStore.Spanish ,"Resultados" },
				{ LanguagesStore.French ,"Résultats" },
				{ LanguagesStore.Italian ,"Risultati" },
			};
			_entries["TestResults"] = new Dictionary<LanguageBase, string>
			{
				{ LanguagesStore.German ,"Testergebnisse" },
				{ LanguagesStore.English ,"Test Results" },
				{ LanguagesStore.Spanish ,"Resultados de los análisis" },
				{ LanguagesStore.French ,"Résultats du test" },
				{ LanguagesStore.Italian ,"Risultati del test" },
			};
			// These three status labels are selected individually through the properties below.
			// The table has no ordering or mapping from a status value to a label.
			_entries["LisStatusNotSent"] = new Dictionary<LanguageBase, string>
			{
				{ LanguagesStore.German ,"Nicht gesendet" },
				{ LanguagesStore.English ,"Not Sent" },
				{ LanguagesStore.Spanish ,"No se ha enviado" },
				{ LanguagesStore.French ,"Non envoyé" },
				{ LanguagesStore.Italian ,"Non inviato" },
			};
			_entries["LisStatusQueue"] = new Dictionary<LanguageBase, string>
			{
				{ LanguagesStore.German ,"Warteschlange" },
				{ LanguagesStore.English ,"Queue" },
				{ LanguagesStore.Spanish ,"En cola" },
				{ LanguagesStore.French ,"File d’attente" },
				{ LanguagesStore.Italian ,"Coda" },
			};
			_entries["LisStatusSent"] = new Dictionary<LanguageBase, string>
			{
				{ LanguagesStore.German ,"Gesendet" },
				{ LanguagesStore.English ,"Sent" },
				{ LanguagesStore.Spanish ,"Se ha enviado" },
				{ LanguagesStore.French ,"Envoyé" },
				{ LanguagesStore.Italian ,"Inviato" },
			};
		}

		/// <summary>
		/// The lookup is identical to the other sections. An unknown key or a language missing from
		/// an entry throws KeyNotFoundException instead of returning a default.
		/// </summary>
		public string GetTranslatedValue(string key)
		{
			return _entries[key][_parent.CurrentLanguage];
		}

		/// <summary>
		/// The first four labels repeat OperatorsReportSection's texts, but they are looked up in
		/// this section's own table.
		/// </summary>
		public string Report => GetTranslatedValue("Report");
		public string ReportDate => GetTranslatedValue("ReportDate");
		public string ApprovedBy => GetTranslatedValue("ApprovedBy");
		public string Signature => GetTranslatedValue("Signature");
		public string BirthDate => GetTranslatedValue("BirthDate");
		public string Results => GetTranslatedValue("Results");
		public string TestResults => GetTranslatedValue("TestResults");
		/// <summary>
		/// The key strings are the same as the property names. Renaming a property without renaming
		/// its entry key would make reading that property throw.
		/// </summary>
		public string LisStatusNotSent => GetTranslatedValue("LisStatusNotSent");
		public string LisStatusQueue => GetTranslatedValue("LisStatusQueue");
		public string LisStatusSent => GetTranslatedValue("LisStatusSent");
	}

	public partial class QCTestsReportSection : ISection
	{
		/// <summary>
		/// Gives the current language for this section's lookups, just as the parent field does in
		/// the other sections.
		/// </summary>
		private readonly MobileTranslation _parent;

		/// <summary>
		/// Each property sends its own name, exactly as written, to GetTranslatedValue. Every one
		/// of these names must exist as a key, with a value for the current language, or the read
		/// throws.
		/// </summary>
		public string QCTestTime => GetTranslatedValue("QCTestTime");
		public string QCTestStatus => GetTranslatedValue("QCTestStatus");
		public string QCTestHemoglobin => GetTranslatedValue("QCTestHemoglobin");
		public string QCTestA1cPrimary => GetTranslatedValue("QCTestA1cPrimary");
		public string QCValuePassed => GetTranslatedValue("QCValuePassed");
		public string QCValueFailed => GetTranslatedValue("QCValueFailed");
		public string QCValueNone => GetTranslatedValue("QCValueNone");
		public string QCValueNoValue => GetTranslatedValue("QCValueNoValue");
		public string QCTestDeviceSn => GetTranslatedValue("QCTestDeviceSn");
		public string QCTestDeviceName => GetTranslatedValue("QCTestDeviceName");
		public string QCTestDeviceModel => GetTranslatedValue("QCTestDeviceModel");
		public string QCTestLocation => GetTranslatedValue("QCTestLocation");
		public string QCTestLotNumber => GetTranslatedValue("QCTestLotNumber");
		public string QCTestOperatorId => GetTranslatedValue("QCTestOperatorId");
		public string QCTestDeviceLocation => GetTranslatedValue("QCTestDeviceLocation");
		public string QCTestComment => GetTranslatedValue("QCTestComment");
		public string QCTestDevice => GetTranslatedValue("QCTestDevice");
		public string QCTestTestDetails => GetTranslatedValue("QCTestTestDetails");

		/// <summary>
		/// These labels have the same key-equals-name rule. The key for QCTestSApprovedBy is that
		/// exact spelling.
		/// </summary>
		public string QCTestReport => GetTranslatedValue("QCTestReport");
		public string QCTestReportDate => GetTranslatedValue("QCTestReportDate");
		public string QCTestDetails => GetTranslatedValue("QCTestDetails");
		public string QCTestSignature => GetTranslatedValue("QCTestSignature");
		public string QCTestSApprovedBy => GetTranslatedValue("QCTestSApprovedBy");
		public string QCTestResults => GetTranslatedValue("QCTestResults");
		public string QCTestChart => GetTranslatedValue("QCTestChart");
		public string QCNoRangeSet => GetTranslatedValue("QCNoRangeSet");
		public string QCTestOperatorName => GetTranslatedValue("QCTestOperatorName");

		/// <summary>
		/// A status caption and three status values. Each of the four is read as its own key,
		/// independent of the tests report's LIS labels.
		/// </summary>
		public string QCLisStatus => GetTranslatedValue("QCLisStatus");
		public string QCLisStatusNotSent => GetTranslatedValue("QCLisStatusNotSent");
		public string QCLisStatusQueue => GetTranslatedValue("QCLisStatusQueue");
		public string QCLisStatusSent => GetTranslatedValue("QCLisStatusSent");
	}
}

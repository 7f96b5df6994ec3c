namespace ELRETRA.DeviceConnector.Mobile.Languages;

/// <summary>
/// One table of the translations: its texts by key, in the parent's current language.
/// </summary>
public interface ISection
{
    string GetTranslatedValue(string key);
}

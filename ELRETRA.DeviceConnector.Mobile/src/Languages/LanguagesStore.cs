/*
 * Defines five languages as shared static instances and also gathers them into one list, so code
 * that picks a language from the list gets the same objects as the named properties.
 */
using Solrilor.Languages.Core;

namespace ELRETRA.DeviceConnector.Mobile.Languages;

public static class LanguagesStore
{
    public static LanguageBase English { get; } = new LanguageBase("en", "English", "English");
    public static LanguageBase German { get; } = new LanguageBase("de", "Deutsch", "German");
    public static LanguageBase Spanish { get; } = new LanguageBase("es", "Español", "Spanish");
    public static LanguageBase French { get; } = new LanguageBase("fr", "Français", "French");
    public static LanguageBase Italian { get; } = new LanguageBase("it", "Italiano", "Italian");

    /// <summary>
    /// This list must stay below the language properties, because static initializers run in
    /// declaration order and an earlier list would hold nulls.
    /// </summary>
    public static List<LanguageBase> AllLanguages { get; } = new List<LanguageBase>
    {
        English,
        German,
        Spanish,
        French,
        Italian
    };
}

/*
 * Declares the contract for objects that can switch to another language.
 */
namespace Solrilor.Languages.Core
{
    public interface ITranslation
    {
        void ChangeLanguage(LanguageBase language);
    }
}

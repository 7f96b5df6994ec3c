namespace Solrilor.Languages.Core
{
    /// <summary>
    /// Lets callers change each text after it is looked up and before it is used, for example to
    /// insert values or add markup.
    /// </summary>
    public interface ITranslationInterceptor
    {
        /// <summary>
        /// This method intercepts each translation value, allowing it to be modified before it is used.
        /// </summary>
        /// <param name="translationKey">the translation section property name key containing the translation entires</param>
        /// <param name="translatedValue">the translation text value</param>
        /// <returns>the modified translation text value</returns>
        string Intercept(string translationKey, string translatedValue);
    }
}

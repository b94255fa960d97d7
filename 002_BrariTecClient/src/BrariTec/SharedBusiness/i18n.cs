using System.Globalization;
using System.Resources;

namespace BrariTec.SharedBusiness
{
    public static class i18n
    {
        private static readonly ResourceManager _resources = new ResourceManager("BrariTec.SharedBusiness.i18n", typeof(i18n).Assembly);

        /// <summary>
        /// The text in the language of the given code, from the i18n resources; the text itself
        /// when the language or the text has no translation.
        /// </summary>
        public static string Translate(string text, string langCode)
        {
            try
            {
                return _resources.GetString(text, CultureInfo.GetCultureInfo(langCode ?? "")) ?? text;
            }
            catch (MissingManifestResourceException)
            {
                return text;
            }
            catch (CultureNotFoundException)
            {
                return text;
            }
        }
    }
}

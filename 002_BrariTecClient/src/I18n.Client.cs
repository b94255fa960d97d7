/*
 * Adds a string extension that translates text into the current company's language using the
 * shared translation routine.
 */
using BrariTec.SharedBusiness;
using System.Resources;

namespace BrariTec.Client
{
    public static class i18n
    {
        public static string TranslateClient(this string self)
        {
            // With no string or no selected company, the input is returned unchanged.
            if (self == null || GlobalData.Instance.CurrentCompany == null)
            {
                return self;
            }
            string translatedString = global::BrariTec.SharedBusiness.i18n.Translate(self, GlobalData.Instance.CurrentCompany.LangCode);
            return translatedString;
        }
    }
}

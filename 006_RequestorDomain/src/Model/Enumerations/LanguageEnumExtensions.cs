/*
 * ToLangTag returns the member name as text, so LanguageEnum.cs gives "cs".
 */
using Requestor.Domain.Model.Enumerations;

namespace Requestor.Domain.Model.Enumerations
{
    public static class LanguageEnumExtensions
    {
        public static string ToLangTag(this LanguageEnum lang)
        {
            return lang.ToString();
        }
    }
}

/*
 * Resolves localized text and culture choices for the web application. Enum values become text
 * either through global resource files, keyed by the enum's type name and member name, or through
 * their DisplayAttribute read under a given culture. The user's language is kept in a cookie.
 * GetCurrentLanguage prefers that cookie, falls back to the browser's first preferred language and
 * otherwise picks English. The remaining helpers map the configured default language, the browser
 * language or a LanguageEnum to a culture or a flag image name.
 */
using Requestor.Domain.Model.Enumerations;
using System;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Web;
using Requestor.Application.Core.Config;

namespace Requestor.Application.Core.Localization
{
    public static class Languages
    {
        private const string LANGUAGE_COOKIE_NAME = "Requestor_Language";

        public static string GetText(this Enum enumValue)
        {
            return GetText(enumValue, System.Globalization.CultureInfo.CurrentCulture);
        }

        public static string GetText(this Enum enumValue, CultureInfo culture)
        {
            // The resource class is named after the enum type and the key is the member name; for
            // example LanguageEnum.de reads key "de" from resource "LanguageEnum".
            return GetText(enumValue.GetType().Name, enumValue.ToString(), culture);
        }

        public static string GetText(string resourceName, string resourceKey)
        {
            return GetText(resourceName, resourceKey, System.Globalization.CultureInfo.CurrentCulture);
        }

        public static string GetText(string resourceName, string resourceKey, CultureInfo culture)
        {
            var resourceObject = HttpContext.GetGlobalResourceObject(resourceName, resourceKey, culture);
            if (resourceObject == null)
            { 
                // A missing resource yields a marker string naming the resource and key instead of
                // null or an exception, so the gap is visible in the output.
                return "CHYBI RESOURCE, TYPE: " + resourceName + ", VALUE: " + resourceKey.ToString();
            }

            return resourceObject.ToString();
        }

        /// <summary>
        /// Gets the DisplayName attribute value of an enum value.
        /// </summary>
        public static string GetDisplayName(Enum enumValue)
        {
            return GetDisplayName(enumValue, System.Globalization.CultureInfo.CurrentCulture);
        }

        public static string GetDisplayName(Enum enumValue, CultureInfo culture)
        {
            // The value must name a single declared member, otherwise GetMember finds none and
            // First throws; if several DisplayAttributes are present, the last one wins.
            var displayAttribute = enumValue.GetType().GetMember(enumValue.ToString()).First().GetCustomAttributes(false).OfType<DisplayAttribute>().LastOrDefault();
            if (displayAttribute != null)
            {
                // DisplayAttribute.GetName resolves through the current thread UI culture, so the
                // thread cultures are set for the call and restored afterwards.
                var previousCulture = Thread.CurrentThread.CurrentCulture;
                var previousUICulture = Thread.CurrentThread.CurrentUICulture;
                try
                {
                    Thread.CurrentThread.CurrentCulture = culture;
                    Thread.CurrentThread.CurrentUICulture = culture;
                    return displayAttribute.GetName();
                }
                finally
                {
                    Thread.CurrentThread.CurrentCulture = previousCulture;
                    Thread.CurrentThread.CurrentUICulture = previousUICulture;
                }
            }
            // Enum members without a DisplayAttribute get this fixed marker text.
            return "CHYBI RESOURCE : The enum does not have display attribute.";
        }

        public static void SetLanguageCookie(string code)
        {
            if (HttpContext.Current != null && HttpContext.Current.Response != null)
            {
                HttpContext.Current.Response.Cookies[LANGUAGE_COOKIE_NAME].Value = code;
                // The cookie lives for 365 days counted from midnight today; outside a request
                // nothing is written.
                HttpContext.Current.Response.Cookies[LANGUAGE_COOKIE_NAME].Expires = DateTime.Today.AddDays(365);
            }
        }

        public static string GetLanguageCookie()
        {
            string code = null;
            if (HttpContext.Current != null && HttpContext.Current.Request != null && HttpContext.Current.Request.Cookies != null
                && HttpContext.Current.Request.Cookies[LANGUAGE_COOKIE_NAME] != null)
            {
                code = HttpContext.Current.Request.Cookies[LANGUAGE_COOKIE_NAME].Value;
            }
            // Null when there is no current request or no language cookie.
            return code;
        }

        public static LanguageEnum GetCurrentLanguage()
        {
            // The cookie wins over the browser setting, and only the first browser language is
            // looked at.
            var code = GetLanguageCookie();
            if (code == null && HttpContext.Current != null && HttpContext.Current.Request != null
                && HttpContext.Current.Request.UserLanguages != null && HttpContext.Current.Request.UserLanguages.Length > 0)
            {
                code = HttpContext.Current.Request.UserLanguages[0]; //user language
            }
            // Only the exact codes cs-CZ and de-DE map to their languages; anything else, such as
            // "de" or "sk-SK", falls to English.
            switch (code)
            {
                case "cs-CZ":
                    return LanguageEnum.cs;
                case "de-DE":
                    return LanguageEnum.de;
                case "en-US":
                default:
                    return LanguageEnum.en;
            }
        }

        public static CultureInfo GetDefaultCultureInfo()
        {
            string cultureInfo;
            // Slovak and any other configured value fall back to en-US.
            switch (RequestorConfig.loadedConfig.DefaultLanguage)
            {
                case LanguageEnum.cs:
                    cultureInfo = "cs-CZ";
                    break;
                case LanguageEnum.de:
                    cultureInfo = "de-DE";
                    break;
                case LanguageEnum.en:
                default:
                    cultureInfo = "en-US";
                    break;
            }

            return CultureInfo.CreateSpecificCulture(cultureInfo);
        }

        public static CultureInfo GetUsersCultureInfo(HttpRequestBase request)
        {
            var languages = request.UserLanguages;
            CultureInfo cultureInfo;
            if (languages != null && languages.Any())
            {
                try
                {
                    // A name that is not a known culture falls back to the invariant culture, as
                    // does a request that sends no languages.
                    cultureInfo = new CultureInfo(languages[0]); //user language
                }
                catch (CultureNotFoundException)
                {
                    cultureInfo = CultureInfo.InvariantCulture;
                }
            }
            else
            {
                cultureInfo = CultureInfo.InvariantCulture;
            }
            return cultureInfo;
        }

        public static CultureInfo GetCurrentCultureInfo()
        {
            return Thread.CurrentThread.CurrentCulture;
        }

        /// <summary>
        /// Slovak has a flag here even though GetCurrentLanguage never returns it; unlisted values
        /// give null.
        /// </summary>
        public static string GetFlagName(LanguageEnum language)
        {
            switch (language)
            {
                case LanguageEnum.cs:
                    return "cs-CZ.svg";
                case LanguageEnum.de:
                    return "de-DE.svg";
                case LanguageEnum.en:
                    return "en-US.svg";
                case LanguageEnum.sk:
                    return "sk-SK.svg";
                default:
                    return null;
            }
        }
    }
}

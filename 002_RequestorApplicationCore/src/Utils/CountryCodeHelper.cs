using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Requestor.Application.Core.Utils
{
    /// <summary>
    /// Countries by their three-letter ISO 3166 code (as stored in Customer.CountryCode, e.g.
    /// "CZE"), taken from the regions the framework knows.
    /// </summary>
    public static class CountryCodeHelper
    {
        private static readonly Lazy<Dictionary<string, string>> codeForCountry = new Lazy<Dictionary<string, string>>(() =>
            CultureInfo.GetCultures(CultureTypes.SpecificCultures)
                .Select(c =>
                {
                    try { return new RegionInfo(c.Name); }
                    catch (ArgumentException) { return null; }
                })
                .Where(r => r != null && r.ThreeLetterISORegionName.Length == 3)
                .GroupBy(r => r.ThreeLetterISORegionName)
                .Select(g => g.First())
                .OrderBy(r => r.EnglishName)
                .ToDictionary(r => r.ThreeLetterISORegionName, r => r.EnglishName));

        /// <summary>
        /// Country code to country name, ordered by name.
        /// </summary>
        public static Dictionary<string, string> CodeForCountry
        {
            get { return codeForCountry.Value; }
        }

        public static bool CountryCodeExist(string code)
        {
            return code != null && CodeForCountry.ContainsKey(code);
        }

        public static string GetCountryName(string code)
        {
            return CodeForCountry[code];
        }
    }
}

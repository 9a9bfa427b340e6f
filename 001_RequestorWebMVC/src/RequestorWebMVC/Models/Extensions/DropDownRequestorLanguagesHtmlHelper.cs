/*
 * Renders a language picker as raw HTML: a select element with one option per entry of the
 * language-to-name table, each option carrying the flag image file for that language, followed by
 * a script that turns the element into a select2 control once the page is ready. Every key in the
 * name table must also be in the image table, because the image is read with
 * imageForLanguage[item.Key], which throws KeyNotFoundException for a missing key. The script
 * finds the element by its id, so the rendered select always gets an id.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using System.Web.Mvc;
using System.Web.Routing;

using Requestor.Domain.Model.Enumerations;

namespace RequestorWebMVC.Models.Extensions
{
    /// <summary>
    /// DropDownRequestorLanguages HTML helper
    /// </summary>
    public static class DropDownRequestorLanguagesHtmlHelper
    {
        /// <summary>
        /// Available languages
        /// </summary>
        private static readonly ReadOnlyDictionary<LanguageEnum, string> languages = 
            new ReadOnlyDictionary<LanguageEnum, string>(new Dictionary<LanguageEnum, string>
            {
                { LanguageEnum.cs, "Czech"},
                { LanguageEnum.de, "German"},
                { LanguageEnum.en, "English"},
                { LanguageEnum.sk, "Slovakia"},
                /* Add new available language here */
            });

        /// <summary>
        /// Available languages with image
        /// </summary>
        private static readonly ReadOnlyDictionary<LanguageEnum, string> imageForLanguage =
            new ReadOnlyDictionary<LanguageEnum, string>(new Dictionary<LanguageEnum, string>
            {
                { LanguageEnum.cs, "cs-CZ.svg"},
                { LanguageEnum.de, "de-DE.svg"},
                { LanguageEnum.en, "en-US.svg"},
                { LanguageEnum.sk, "sk-SK.svg"},
                /* Add new available language images here */
            });

        /// <summary>
        /// Creates a dropbox with available requestor languages.
        /// </summary>
        /// <param name="htmlHelper">HTML helper</param>
        /// <param name="selectedLangs">Language list selected in drop down dropbox</param>
        /// <param name="isMultiple">if true, creates dropbox with mutliple selection.</param>
        /// <param name="htmlAttributes">Object that will be added as a attributes to the drop down box element.</param>
        /// <returns>HtmlString with dropbox</returns>
        public static MvcHtmlString DropDownReqeustorLanguages(this HtmlHelper htmlHelper, List<LanguageEnum> selectedLangs, bool isMultiple, object htmlAttributes)
        {
            // Turns the anonymous attribute object into a name/value dictionary, with underscores
            // in property names becoming hyphens, so data_foo is written as data-foo.
            RouteValueDictionary attributes = HtmlHelper.AnonymousObjectToHtmlAttributes(htmlAttributes);
            string elementId;
            if (attributes != null && attributes.ContainsKey("id"))
            {
                elementId = attributes["id"].ToString();
            }
            else
            {
                // When the caller gives no id, a new GUID is used so the script below can still
                // find this element by a unique id.
                elementId = Guid.NewGuid().ToString();
                attributes.Add("id", elementId);
            }

            // A multiple attribute supplied by the caller is kept as it is; multiple="multiple" is
            // added only when that attribute is absent.
            if (isMultiple && !attributes.ContainsKey("multiple"))
            {
                attributes.Add("multiple", "multiple");
            }

            StringBuilder attributeBuilder = new StringBuilder();
            // Each attribute is appended as a leading space plus key="value", e.g. id "lang" gives
            // ` id="lang"`.
            foreach (KeyValuePair<string, object> item in attributes)
            {
                attributeBuilder.AppendFormat(" {0}=\"{1}\"", item.Key, item.Value);
            }

            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("<select{0}>", attributeBuilder);            

            foreach (var item in DropDownRequestorLanguagesHtmlHelper.languages)
            {
                // Each language in the name table becomes one option: the enum name is the value,
                // the display name is the text, and it is selected when selectedLangs contains
                // that key; the flag file name is passed in HtmlAttributes.
                var optionHtml = ExtendedSelectExtensions.ListItemToOption(new ExtendedSelectListItem
                {
                    Value = item.Key.ToString(),
                    Text = item.Value,
                    Selected = selectedLangs.Contains(item.Key),
                    HtmlAttributes = new { data_image = imageForLanguage[item.Key] }
                });
                sb.Append(optionHtml);
            }

            sb.AppendLine("</select>");
            // Doubled braces are literal braces in the format string. {0} is the element id and
            // {1} is the JavaScript function name select2FormatFlag, used for both list entries
            // and the chosen entry, so the page must load jQuery and select2 and define that
            // function.
            sb.AppendFormat(@"<script type='text/javascript'>
                    $(document).ready(function() {{
                        $('#{0}').select2({{
                            width: '100%',
                            templateResult: {1},
                            templateSelection: {1}
                        }});
                    }});
                </script>", elementId, "select2FormatFlag");

            // MvcHtmlString marks the text as already encoded, so Razor writes the markup without
            // escaping it.
            return new MvcHtmlString(sb.ToString());
        }
    }
}

using Requestor.Application.Core.Localization;
using Requestor.Domain.Model.Enumerations;

namespace RequestorWebMVC.Models.Extensions
{
    public static class LanguageSelectListItemExtensions
    {
        /// <summary>
        /// A language as a drop-down choice: its number, its name, and the css class of its flag.
        /// </summary>
        public static ExtendedSelectListItem ToExtendedSelectListItem(this LanguageEnum language)
        {
            return new ExtendedSelectListItem
            {
                Value = ((int)language).ToString(),
                Text = Languages.GetText(language),
                HtmlAttributes = new
                {
                    @class = Languages.GetFlagName(language)
                }
            };
        }
    }
}

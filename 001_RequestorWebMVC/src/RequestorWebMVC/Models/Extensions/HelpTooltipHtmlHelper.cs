using Requestor.Application.Core.XmlHelp;
using System.Web;
using System.Web.Mvc;

namespace RequestorWebMVC.Models.Extensions
{
    /// <summary>
    /// The help icon of a form field: its text comes from the help tooltips (HelpTooltipManager, ~/HelpTooltip/{language})
    /// under the given key; a key without text in the current language writes nothing.
    /// </summary>
    public static class HelpTooltipHtmlHelper
    {
        public static MvcHtmlString HelpTooltip(this HtmlHelper htmlHelper, string key)
        {
            if (string.IsNullOrEmpty(key) || !HelpTooltipManager.HasText(key))
            {
                return MvcHtmlString.Empty;
            }

            var icon = new TagBuilder("i");
            icon.AddCssClass("fa fa-question-circle help-tooltip");
            icon.MergeAttribute("data-toggle", "tooltip");
            icon.MergeAttribute("title", HelpTooltipManager.GetText(key));
            return new MvcHtmlString(icon.ToString(TagRenderMode.Normal));
        }
    }
}

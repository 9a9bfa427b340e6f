using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using System.Web.Routing;

namespace RequestorWebMVC.Models.Extensions
{
    /// <summary>
    /// Drop-down of coloured choices (calendars, event categories), drawn by Select2 with the colour of
    /// each option as a circle or, with square, as a square before its text. An option takes its colour
    /// from the html attributes of an ExtendedSelectListItem (color = "#rrggbb"), as the customer groups do.
    /// </summary>
    public static class DropDownCircleOrSquareHtmlHelper
    {
        /// <param name="additionalViewData">Its htmlAttributes value is the id of the select (a string) or its html attributes (an object).</param>
        public static MvcHtmlString DropDownCircleOrSquareTemplate(this HtmlHelper htmlHelper, string name, IEnumerable<SelectListItem> selectList, object additionalViewData = null, bool square = false)
        {
            var attributes = new RouteValueDictionary();
            object htmlAttributes;
            if (additionalViewData != null && new RouteValueDictionary(additionalViewData).TryGetValue("htmlAttributes", out htmlAttributes) && htmlAttributes != null)
            {
                if (htmlAttributes is string)
                {
                    attributes["id"] = htmlAttributes;
                }
                else
                {
                    attributes = HtmlHelper.AnonymousObjectToHtmlAttributes(htmlAttributes);
                }
            }

            if (!attributes.ContainsKey("id"))
            {
                attributes["id"] = TagBuilder.CreateSanitizedId(htmlHelper.ViewData.TemplateInfo.GetFullHtmlFieldName(name));
            }
            if (!attributes.ContainsKey("class"))
            {
                attributes["class"] = "form-control";
            }

            var items = (selectList ?? Enumerable.Empty<SelectListItem>())
                .Select(s => s as ExtendedSelectListItem ?? new ExtendedSelectListItem { Text = s.Text, Value = s.Value, Selected = s.Selected, Disabled = s.Disabled })
                .ToList();

            var select = htmlHelper.ExtendedDropDownList(name, items, attributes);

            var script = string.Format(@"<script type='text/javascript'>
                    $(document).ready(function() {{
                        var format = function (item) {{
                            if (!item.id) {{
                                return item.text;
                            }}
                            var color = $(item.element).attr('color');
                            return $('<span></span>').text(item.text)
                                .prepend($('<i class=""fa fa-{1}"" aria-hidden=""true"" style=""margin-right: 5px;""></i>').css('color', color || 'transparent'));
                        }};
                        $('#{0}').select2({{
                            width: '100%',
                            templateResult: format,
                            templateSelection: format
                        }});
                    }});
                </script>", attributes["id"], square ? "square" : "circle");

            return new MvcHtmlString(select.ToHtmlString() + script);
        }
    }
}

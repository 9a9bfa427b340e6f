/*
 * Renders MVC's standard DropDownListFor for a property and appends a script that applies Select2
 * with the flags given, optionally submitting the enclosing form whenever the selection changes.
 */
using GlobalResources;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web.Mvc;
using System.Web.Mvc.Html;
using System.Web.Routing;

namespace RequestorWebMVC.Models.Extensions
{
    /// <summary>
    /// A select element for the model's property over the given items, turned into a Select2 box (as
    /// the Ajax Select2 helpers beside it, without the Ajax source).
    /// </summary>
    public static class DropDownListSelect2HtmlHelper
    {
        public static MvcHtmlString DropDownListSelect2For<TModel, TProperty>(this HtmlHelper<TModel> htmlHelper, Expression<Func<TModel, TProperty>> expression,
            IEnumerable<SelectListItem> selectList, object htmlAttributes = null, bool allowClear = false, bool submitOnChange = false,
            bool multiple = false, bool tags = false, string width = null, string dropdownCssClass = null)
        {
            // A dictionary passed by the caller is the same object that gets the id and multiple
            // added below, not a copy.
            var attributes = htmlAttributes as IDictionary<string, object> ?? new RouteValueDictionary(HtmlHelper.AnonymousObjectToHtmlAttributes(htmlAttributes));
            if (!attributes.ContainsKey("id"))
            {
                // A GUID id is used when the caller gives none, because the script must find the
                // element by id.
                attributes["id"] = Guid.NewGuid().ToString();
            }
            if (multiple)
            {
                attributes["multiple"] = "multiple";
            }
            var id = attributes["id"].ToString();

            // The standard helper supplies the name, the selection taken from the model and the
            // validation attributes.
            var select = htmlHelper.DropDownListFor(expression, selectList ?? new List<SelectListItem>(), attributes);

            // {1} is either an empty string or a width entry with its trailing comma. The booleans
            // are lowercased into the JavaScript literals true and false. {7} adds a change
            // handler that submits the closest form only when submitOnChange is set.
            var script = string.Format(@"<script type='text/javascript'>
                    $(document).ready(function() {{
                        $('#{0}').select2({{
                            {1}
                            multiple: {2},
                            tags: {3},
                            allowClear: {4},
                            placeholder: '{5}',
                            dropdownCssClass: '{6}'
                        }});
                        {7}
                    }});
                </script>", id,
                !string.IsNullOrEmpty(width) ? $"width: '{width}'," : "",
                multiple.ToString().ToLower(), tags.ToString().ToLower(), allowClear.ToString().ToLower(),
                Global.PleaseSelect, dropdownCssClass,
                submitOnChange ? $"$('#{id}').change(function() {{ $(this).closest('form').submit(); }});" : "");

            return new MvcHtmlString(select.ToHtmlString() + script);
        }
    }
}

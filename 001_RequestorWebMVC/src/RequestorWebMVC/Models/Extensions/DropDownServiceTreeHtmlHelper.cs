/*
 * Renders a select over a service list that is already flattened in display order: each item's
 * Depth sets its indent and IsDepartment marks a folder. Two entry points, one taking an
 * expression and one taking a field name, both read the current value and hand it to Render, which
 * builds the markup. Folders are left out unless showMultilevelFolders is set; then they appear as
 * disabled headings. ToAttributeDictionary is shared with the grouped dropdown helper.
 */
using Requestor.Application.Interfaces;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace RequestorWebMVC.Models.Extensions
{
    /// <summary>
    /// Select element over the flat service tree (ServiceTreeDropDownListItem: Depth gives the indent level,
    /// IsDepartment marks the folders).
    /// </summary>
    public static class DropDownServiceTreeHtmlHelper
    {
        public static MvcHtmlString DropDownServiceTreeFor<TModel, TProperty>(this HtmlHelper<TModel> htmlHelper, Expression<Func<TModel, TProperty>> expression,
            IEnumerable<ServiceTreeDropDownListItem> serviceTree, object htmlAttributes = null, IEnumerable<int> highlightedServiceIds = null, bool showMultilevelFolders = false)
        {
            // The expression is needed to read the current value, so null throws
            // ArgumentNullException.
            if (expression == null)
            {
                throw new ArgumentNullException("expression");
            }

            var currentValue = ModelMetadata.FromLambdaExpression(expression, htmlHelper.ViewData).Model;
            // Render receives the bare expression text and adds the template prefix itself.
            return Render(htmlHelper, ExpressionHelper.GetExpressionText(expression), currentValue, serviceTree, htmlAttributes, highlightedServiceIds, showMultilevelFolders);
        }

        public static MvcHtmlString DropDownServiceTree(this HtmlHelper htmlHelper, string name,
            IEnumerable<ServiceTreeDropDownListItem> serviceTree, object htmlAttributes = null, IEnumerable<int> highlightedServiceIds = null, bool showMultilevelFolders = false)
        {
            // The name form looks up the current value by a string expression against ViewData and
            // the model.
            var currentValue = ModelMetadata.FromStringExpression(name, htmlHelper.ViewData).Model;
            return Render(htmlHelper, name, currentValue, serviceTree, htmlAttributes, highlightedServiceIds, showMultilevelFolders);
        }

        private static MvcHtmlString Render(HtmlHelper htmlHelper, string name, object currentValue,
            IEnumerable<ServiceTreeDropDownListItem> serviceTree, object htmlAttributes, IEnumerable<int> highlightedServiceIds, bool showMultilevelFolders)
        {
            string fullName = htmlHelper.ViewData.TemplateInfo.GetFullHtmlFieldName(name);
            var select = new TagBuilder("select");
            // Caller attributes come first. The name is then forced, and an id is generated from
            // the full name only when none was given.
            select.MergeAttributes(ToAttributeDictionary(htmlAttributes));
            select.MergeAttribute("name", fullName, true);
            if (!select.Attributes.ContainsKey("id"))
            {
                select.GenerateId(fullName);
            }

            // The current value is one id or, for a multiple select, a list of ids.
            var selectedValues = new HashSet<string>();
            // String is tested before IEnumerable because a string is itself an IEnumerable of
            // chars and would otherwise be split into single characters.
            if (currentValue is string)
            {
                selectedValues.Add((string)currentValue);
            }
            else if (currentValue is IEnumerable)
            {
                foreach (var value in (IEnumerable)currentValue)
                {
                    if (value != null)
                    {
                        selectedValues.Add(value.ToString());
                    }
                }
            }
            else if (currentValue != null)
            {
                selectedValues.Add(currentValue.ToString());
            }

            // Highlighted ids are turned into strings so they can be compared with the string
            // item.Id; for example, 12 becomes "12".
            var highlighted = new HashSet<string>((highlightedServiceIds ?? Enumerable.Empty<int>()).Select(id => id.ToString()));

            var options = new StringBuilder();
            foreach (var item in serviceTree ?? Enumerable.Empty<ServiceTreeDropDownListItem>())
            {
                // Folders (departments) are shown only as the headings of a multi-level tree; they can't be chosen.
                if (item.IsDepartment && !showMultilevelFolders)
                {
                    continue;
                }

                var option = new TagBuilder("option");
                // A negative Depth is clamped to 0, and each level adds three &nbsp; before the
                // encoded name.
                option.InnerHtml = new StringBuilder().Insert(0, "&nbsp;&nbsp;&nbsp;", Math.Max(item.Depth, 0)).ToString() + HttpUtility.HtmlEncode(item.Name);
                // An item without an Id gets an empty value.
                option.MergeAttribute("value", item.Id ?? string.Empty);
                if (!string.IsNullOrEmpty(item.Description))
                {
                    option.MergeAttribute("title", item.Description);
                }
                // Because the selection test is in the else branch, a folder is never marked
                // selected, even when its Id matches the current value.
                if (item.IsDepartment)
                {
                    option.MergeAttribute("disabled", "disabled");
                    option.AddCssClass("department");
                }
                else if (item.Selected || (item.Id != null && selectedValues.Contains(item.Id)))
                {
                    // An item is selected either by its own Selected flag or by matching the
                    // property's current value.
                    option.MergeAttribute("selected", "selected");
                }
                // Highlighting is independent of selection, so a selected or folder option can
                // also carry the class.
                if (item.Id != null && highlighted.Contains(item.Id))
                {
                    option.AddCssClass("highlighted");
                }
                options.AppendLine(option.ToString(TagRenderMode.Normal));
            }

            select.InnerHtml = options.ToString();
            return new MvcHtmlString(select.ToString(TagRenderMode.Normal));
        }

        /// <summary>
        /// Null gives an empty dictionary, an existing dictionary is passed through unchanged, and
        /// any other object is read as an anonymous object of attributes.
        /// </summary>
        internal static IDictionary<string, object> ToAttributeDictionary(object htmlAttributes)
        {
            if (htmlAttributes == null)
            {
                return new RouteValueDictionary();
            }
            var dictionary = htmlAttributes as IDictionary<string, object>;
            return dictionary ?? HtmlHelper.AnonymousObjectToHtmlAttributes(htmlAttributes);
        }
    }
}

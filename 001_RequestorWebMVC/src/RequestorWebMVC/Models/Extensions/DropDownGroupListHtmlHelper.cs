/*
 * Builds a select for a model property whose options come from GroupedSelectListItems. Items that
 * share a GroupKey are wrapped in an optgroup labelled by GroupName. Which options are selected
 * comes either from the items' Selected flags or from the property's current value, matched
 * against each option's value, or its text when the value is null. Option text and group labels
 * are HTML-encoded, and the markup is assembled with TagBuilder.
 */
using Requestor.Application.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Web;
using System.Web.Mvc;

namespace RequestorWebMVC.Models.Extensions
{
    /// <summary>
    /// Select element whose options are grouped (optgroup) by GroupKey under the heading GroupName, each option
    /// carrying its own HtmlAttributes.
    /// </summary>
    public static class DropDownGroupListHtmlHelper
    {
        public static MvcHtmlString DropDownGroupListFor<TModel, TProperty>(this HtmlHelper<TModel> htmlHelper, Expression<Func<TModel, TProperty>> expression,
            IEnumerable<GroupedSelectListItem> selectList, object htmlAttributes = null)
        {
            // The expression gives both the field name and the current value, so a null expression
            // throws ArgumentNullException.
            if (expression == null)
            {
                throw new ArgumentNullException("expression");
            }

            // The full name includes the template prefix. For example, m => m.ServiceId inside an
            // editor template with the prefix Ticket gives "Ticket.ServiceId".
            string fullName = htmlHelper.ViewData.TemplateInfo.GetFullHtmlFieldName(ExpressionHelper.GetExpressionText(expression));
            var currentValue = ModelMetadata.FromLambdaExpression(expression, htmlHelper.ViewData).Model;
            string current = currentValue == null ? null : currentValue.ToString();

            var select = new TagBuilder("select");
            // Caller attributes are merged first. The name is then forced with replace set to
            // true, and an id is generated from the full name only when the caller gave none.
            select.MergeAttributes(DropDownServiceTreeHtmlHelper.ToAttributeDictionary(htmlAttributes));
            select.MergeAttribute("name", fullName, true);
            if (!select.Attributes.ContainsKey("id"))
            {
                select.GenerateId(fullName);
            }

            var items = (selectList ?? Enumerable.Empty<GroupedSelectListItem>()).ToList();
            // An item marked Selected wins; else the option with the property's value is selected.
            bool anySelected = items.Any(i => i.Selected);

            var options = new StringBuilder();
            // Items come in the order the dropdown shows; the items of one GroupKey form one group.
            foreach (var group in items.GroupBy(i => i.GroupKey))
            {
                // LINQ GroupBy keeps the order in which each key first appears, so items of one
                // key that are not next to each other are still pulled together. Items with a null
                // key form a single run without an optgroup.
                bool inGroup = group.Key != null;
                if (inGroup)
                {
                    // The label is taken from the first item of the group and falls back to the
                    // key when GroupName is null.
                    options.AppendFormat("<optgroup label=\"{0}\">", HttpUtility.HtmlAttributeEncode(group.First().GroupName ?? group.Key));
                }
                foreach (var item in group)
                {
                    var option = new TagBuilder("option");
                    option.InnerHtml = HttpUtility.HtmlEncode(item.Text);
                    if (item.Value != null)
                    {
                        option.MergeAttribute("value", item.Value);
                    }
                    if (item.HtmlAttributes != null)
                    {
                        foreach (var attribute in item.HtmlAttributes)
                        {
                            option.MergeAttribute(attribute.Name, attribute.Value);
                        }
                    }
                    // Once any item is marked Selected, the property value is ignored. If none is
                    // marked and the property holds 5, the option whose Value is "5" is selected;
                    // an item with a null Value is compared by its Text instead.
                    if (anySelected ? item.Selected : (current != null && (item.Value ?? item.Text) == current))
                    {
                        option.MergeAttribute("selected", "selected");
                    }
                    if (item.Disabled)
                    {
                        option.MergeAttribute("disabled", "disabled");
                    }
                    options.Append(option.ToString(TagRenderMode.Normal));
                }
                if (inGroup)
                {
                    options.Append("</optgroup>");
                }
            }

            // InnerHtml is set raw because the option text was already encoded.
            select.InnerHtml = options.ToString();
            return new MvcHtmlString(select.ToString(TagRenderMode.Normal));
        }
    }
}

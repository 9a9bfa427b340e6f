/*
 * Renders a select for a property over a tree of any item type, walking it depth-first through the
 * caller's selectors. Each item becomes an option, and its children follow right after it,
 * indented three non-breaking spaces per level. The selected set is taken from the property's
 * current value, which may be a single value or a collection for a multiple select. An excluded
 * value drops that item together with its whole subtree.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Web;
using System.Web.Mvc;

namespace RequestorWebMVC.Models.Extensions
{
    /// <summary>
    /// Select element over a tree of items (categories, locations, departments, work positions): each level is
    /// indented under its parent.
    /// </summary>
    public static class DropDownListTreeHtmlHelper
    {
        /// <param name="excludedValue">An item (with its subtree) left out, e.g. the edited item itself when its parent is chosen.</param>
        /// <param name="addEmptyOption">Starts the list with an empty option, so that no item can be chosen.</param>
        public static MvcHtmlString DropDownListTreeFor<TModel, TProperty, TItem>(this HtmlHelper<TModel> htmlHelper, Expression<Func<TModel, TProperty>> expression,
            IEnumerable<TItem> items, Func<TItem, IEnumerable<TItem>> childrenSelector, Func<TItem, object> valueSelector, Func<TItem, string> textSelector,
            object excludedValue = null, IDictionary<string, object> htmlAttributes = null, bool addEmptyOption = false)
        {
            // Both the field name and the current value come from the expression, so null throws
            // ArgumentNullException.
            if (expression == null)
            {
                throw new ArgumentNullException("expression");
            }

            string fullName = htmlHelper.ViewData.TemplateInfo.GetFullHtmlFieldName(ExpressionHelper.GetExpressionText(expression));
            var currentValue = ModelMetadata.FromLambdaExpression(expression, htmlHelper.ViewData).Model;

            var selectedValues = new HashSet<string>();
            // String is tested before IEnumerable because a string is itself an IEnumerable of
            // chars; in the other order, "12" would become "1" and "2".
            if (currentValue is string)
            {
                selectedValues.Add((string)currentValue);
            }
            else if (currentValue is IEnumerable)
            {
                // Collection elements are compared by their ToString, and null elements are
                // skipped.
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

            var select = new TagBuilder("select");
            if (htmlAttributes != null)
            {
                select.MergeAttributes(htmlAttributes);
            }
            // The name is forced after the caller's attributes are merged, and an id is generated
            // only if the caller gave none.
            select.MergeAttribute("name", fullName, true);
            if (!select.Attributes.ContainsKey("id"))
            {
                select.GenerateId(fullName);
            }

            var options = new StringBuilder();
            // The empty option has the value "", so it is posted as no value.
            if (addEmptyOption)
            {
                options.AppendLine("<option value=\"\"></option>");
            }
            // Values are compared as strings. For example, an excludedValue of int 7 matches an
            // item whose value renders as "7".
            string excluded = excludedValue == null ? null : excludedValue.ToString();
            AppendOptions(options, items, childrenSelector, valueSelector, textSelector, excluded, selectedValues, 0);

            select.InnerHtml = options.ToString();
            return new MvcHtmlString(select.ToString(TagRenderMode.Normal));
        }

        private static void AppendOptions<TItem>(StringBuilder options, IEnumerable<TItem> items, Func<TItem, IEnumerable<TItem>> childrenSelector,
            Func<TItem, object> valueSelector, Func<TItem, string> textSelector, string excluded, HashSet<string> selectedValues, int depth)
        {
            // A null children collection ends this branch of the recursion.
            if (items == null)
            {
                return;
            }
            foreach (var item in items)
            {
                if (item == null)
                {
                    continue;
                }
                object rawValue = valueSelector(item);
                // A null value becomes "", which is selected only if the current value is also "".
                string value = rawValue == null ? string.Empty : rawValue.ToString();
                // Skipping the item here also skips the recursive call below, so all of its
                // descendants are left out too.
                if (excluded != null && value == excluded)
                {
                    continue;
                }

                var option = new TagBuilder("option");
                // At depth 2 the text starts with six &nbsp; entities. The indent is raw HTML,
                // while the item text is encoded.
                option.InnerHtml = new StringBuilder().Insert(0, "&nbsp;&nbsp;&nbsp;", depth).ToString() + HttpUtility.HtmlEncode(textSelector(item));
                option.MergeAttribute("value", value);
                if (selectedValues.Contains(value))
                {
                    option.MergeAttribute("selected", "selected");
                }
                options.AppendLine(option.ToString(TagRenderMode.Normal));

                // The children are written directly after their parent, one level deeper, before
                // the next sibling.
                AppendOptions(options, childrenSelector(item), childrenSelector, valueSelector, textSelector, excluded, selectedValues, depth + 1);
            }
        }
    }
}

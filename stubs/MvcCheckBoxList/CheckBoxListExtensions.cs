// Stand-in for MvcCheckBoxList (Html.CheckBoxListFor): writes one check box for each item of a list
// from the model, all under the name of the posted property, checked where the item is among the
// selected ones; the posted values bind back to that property.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using MvcCheckBoxList.Model;

namespace System.Web.Mvc
{
    public static class CheckBoxListExtensions
    {
        /// <param name="listNameExpr">the property the checked values are posted to</param>
        /// <param name="sourceDataExpr">the items offered</param>
        /// <param name="valueExpr">an item's value (posted)</param>
        /// <param name="textToDisplayExpr">an item's label (HTML, written as given)</param>
        /// <param name="selectedValuesExpr">the items checked</param>
        public static MvcHtmlString CheckBoxListFor<TModel, TProperty, TItem, TValue, TKey>(this HtmlHelper<TModel> htmlHelper,
            Expression<Func<TModel, TProperty>> listNameExpr,
            Expression<Func<TModel, IEnumerable<TItem>>> sourceDataExpr,
            Expression<Func<TItem, TValue>> valueExpr,
            Expression<Func<TItem, TKey>> textToDisplayExpr,
            Expression<Func<TModel, IEnumerable<TItem>>> selectedValuesExpr,
            Position position = Position.Horizontal)
        {
            var model = htmlHelper.ViewData.Model;
            var name = htmlHelper.ViewData.TemplateInfo.GetFullHtmlFieldName(ExpressionHelper.GetExpressionText(listNameExpr));
            var idPrefix = TagBuilder.CreateSanitizedId(name);
            var items = (model == null ? null : sourceDataExpr.Compile()(model)) ?? Enumerable.Empty<TItem>();
            var value = valueExpr.Compile();
            var text = textToDisplayExpr.Compile();
            var selected = new HashSet<string>(((model == null ? null : selectedValuesExpr.Compile()(model)) ?? Enumerable.Empty<TItem>())
                .Select(item => Convert.ToString(value(item), CultureInfo.InvariantCulture)));

            var html = new StringBuilder();
            var index = 0;
            foreach (var item in items)
            {
                var itemValue = Convert.ToString(value(item), CultureInfo.InvariantCulture);
                var id = idPrefix + index++;

                var checkBox = new TagBuilder("input");
                checkBox.MergeAttribute("type", "checkbox");
                checkBox.MergeAttribute("name", name);
                checkBox.MergeAttribute("id", id);
                checkBox.MergeAttribute("value", itemValue);
                if (selected.Contains(itemValue))
                    checkBox.MergeAttribute("checked", "checked");

                var label = new TagBuilder("label");
                label.MergeAttribute("for", id);
                label.InnerHtml = Convert.ToString(text(item), CultureInfo.CurrentCulture);

                html.Append(checkBox.ToString(TagRenderMode.SelfClosing)).Append(label.ToString());
                html.Append(position == Position.Vertical ? "<br/>" : " ");
            }
            return MvcHtmlString.Create(html.ToString());
        }
    }
}

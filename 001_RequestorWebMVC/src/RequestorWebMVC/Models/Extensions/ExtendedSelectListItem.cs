/*
 * Builds select tags by hand so that each option can carry its own html attributes. The public
 * helpers only work out the field name, the model value and the select's attributes, then hand
 * over to SelectInternal. SelectInternal marks the selected options from the model value, renders
 * each item through ListItemToOption, prefixes the name with the template's field prefix and adds
 * the validation class when ModelState holds errors under that name. Given a model value, it
 * overwrites the Selected flag on the caller's item objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Web.Mvc;
using System.Web.Routing;

namespace RequestorWebMVC.Models.Extensions
{
    /// <summary>
    /// A select list item that also carries html attributes for its option (e.g. data_image becomes data-image).
    /// </summary>
    public class ExtendedSelectListItem : SelectListItem
    {
        /// <summary>
        /// Null leaves the option with only value, selected and disabled; merged keys never replace
        /// those three, because MergeAttributes keeps existing attributes.
        /// </summary>
        public object HtmlAttributes { get; set; }
    }

    /// <summary>
    /// Drop-down lists whose options are written with the html attributes of their ExtendedSelectListItem.
    /// </summary>
    public static class ExtendedSelectExtensions
    {
        public static MvcHtmlString ExtendedDropDownList(this HtmlHelper htmlHelper, string name, IEnumerable<ExtendedSelectListItem> selectList, IDictionary<string, object> htmlAttributes)
        {
            // No model value is passed, so the options keep the Selected flags the caller set.
            return SelectInternal(htmlHelper, name, selectList, null, null, htmlAttributes);
        }

        public static MvcHtmlString ExtendedDropDownListFor<TModel, TProperty>(this HtmlHelper<TModel> htmlHelper, Expression<Func<TModel, TProperty>> expression, IEnumerable<ExtendedSelectListItem> selectList, object htmlAttributes)
        {
            return ExtendedDropDownListFor(htmlHelper, expression, selectList, null, htmlAttributes);
        }

        public static MvcHtmlString ExtendedDropDownListFor<TModel, TProperty>(this HtmlHelper<TModel> htmlHelper, Expression<Func<TModel, TProperty>> expression, IEnumerable<ExtendedSelectListItem> selectList, string optionLabel, object htmlAttributes)
        {
            // For example, m => m.Address.City gives "Address.City"; SelectInternal then adds the
            // template prefix.
            var name = ExpressionHelper.GetExpressionText(expression);
            var metadata = ModelMetadata.FromLambdaExpression(expression, htmlHelper.ViewData);
            // metadata.Model is the property's current value, which decides the selected options.
            return SelectInternal(htmlHelper, name, selectList, optionLabel, metadata.Model, HtmlHelper.AnonymousObjectToHtmlAttributes(htmlAttributes));
        }

        /// <summary>
        /// A drop-down of the items whose options carry the Font Awesome icon class (data-icon, drawn by the page's
        /// script), headed by an optional default option; enableSearch and width are passed to that script too.
        /// </summary>
        public static MvcHtmlString DropDownWithFontAwesomeIconHtml(this HtmlHelper htmlHelper, string iconClass, string name, IEnumerable<ExtendedSelectListItem> selectList, object htmlAttributes, bool enableSearch = true, string defaultOption = null, string width = null, bool defaultOptionDisabled = false)
        {
            // A null list counts as empty; ToList makes a new list, so Insert leaves the caller's
            // sequence unchanged.
            var items = (selectList ?? Enumerable.Empty<ExtendedSelectListItem>()).ToList();
            if (defaultOption != null)
            {
                // Its empty value makes a post of the default option send an empty string.
                items.Insert(0, new ExtendedSelectListItem { Text = defaultOption, Value = string.Empty, Disabled = defaultOptionDisabled });
            }
            var attributes = HtmlHelper.AnonymousObjectToHtmlAttributes(htmlAttributes);
            // These keys overwrite same-named entries from htmlAttributes.
            attributes["data-icon"] = iconClass;
            attributes["data-enable-search"] = enableSearch ? "true" : "false";
            if (width != null)
            {
                attributes["data-width"] = width;
            }
            // There is no model value, so the selection comes from the items' own flags.
            return SelectInternal(htmlHelper, name, items, null, null, attributes);
        }

        /// <summary>
        /// One option tag: value, selected, the item's html attributes and its encoded text.
        /// </summary>
        public static string ListItemToOption(ExtendedSelectListItem item)
        {
            // Encoding shows markup in Text literally; null text gives an empty option.
            var builder = new TagBuilder("option")
            {
                InnerHtml = System.Web.HttpUtility.HtmlEncode(item.Text ?? string.Empty)
            };
            // Without a value attribute, a browser posts the option's text instead.
            if (item.Value != null)
            {
                builder.Attributes["value"] = item.Value;
            }
            if (item.Selected)
            {
                builder.Attributes["selected"] = "selected";
            }
            if (item.Disabled)
            {
                builder.Attributes["disabled"] = "disabled";
            }
            if (item.HtmlAttributes != null)
            {
                builder.MergeAttributes(HtmlHelper.AnonymousObjectToHtmlAttributes(item.HtmlAttributes));
            }
            return builder.ToString(TagRenderMode.Normal);
        }

        private static MvcHtmlString SelectInternal(HtmlHelper htmlHelper, string name, IEnumerable<ExtendedSelectListItem> selectList, string optionLabel, object modelValue, IDictionary<string, object> htmlAttributes)
        {
            // For example, prefix "Order" and name "Status" give "Order.Status"; an empty prefix
            // leaves the name as it is.
            var fullName = htmlHelper.ViewContext.ViewData.TemplateInfo.GetFullHtmlFieldName(name);
            var items = (selectList ?? Enumerable.Empty<ExtendedSelectListItem>()).ToList();

            // The model's value (one value, or several for a multiple select) marks the selected options.
            if (modelValue != null)
            {
                // A string is IEnumerable of chars, so it is excluded. An int[] {1, 3} yields "1"
                // and "3", and a multiple select marks both options.
                var values = modelValue is IEnumerable && !(modelValue is string)
                    ? ((IEnumerable)modelValue).Cast<object>().Select(v => Convert.ToString(v, System.Globalization.CultureInfo.CurrentCulture))
                    : new[] { Convert.ToString(modelValue, System.Globalization.CultureInfo.CurrentCulture) };
                // Matching ignores case, and duplicate values collapse.
                var selected = new HashSet<string>(values, StringComparer.OrdinalIgnoreCase);
                foreach (var item in items)
                {
                    // Every item's flag is reset, so an item the caller marked but absent from the
                    // values ends up unselected; an item with a null Value is matched on its Text.
                    item.Selected = selected.Contains(item.Value ?? item.Text);
                }
            }

            var listItemBuilder = new StringBuilder();
            if (optionLabel != null)
            {
                // The label goes first and is never marked from the model, since it is not in
                // items.
                listItemBuilder.AppendLine(ListItemToOption(new ExtendedSelectListItem { Text = optionLabel, Value = string.Empty }));
            }
            foreach (var item in items)
            {
                listItemBuilder.AppendLine(ListItemToOption(item));
            }

            var tagBuilder = new TagBuilder("select")
            {
                InnerHtml = listItemBuilder.ToString()
            };
            tagBuilder.MergeAttributes(htmlAttributes ?? new RouteValueDictionary());
            // Replace is true, so the computed name wins over any name in htmlAttributes.
            tagBuilder.MergeAttribute("name", fullName, true);
            // GenerateId adds an id only when htmlAttributes gave none, and turns the dots into
            // underscores.
            tagBuilder.GenerateId(fullName);

            ModelState modelState;
            // The lookup uses the full name, the same key model binding uses, for example
            // "Order.Status".
            if (htmlHelper.ViewData.ModelState.TryGetValue(fullName, out modelState) && modelState.Errors.Count > 0)
            {
                tagBuilder.AddCssClass(HtmlHelper.ValidationInputCssClassName);
            }

            return MvcHtmlString.Create(tagBuilder.ToString(TagRenderMode.Normal));
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web.Mvc;
using System.Web.Mvc.Html;

namespace RequestorWebMVC.Models.Extensions
{
    /// <summary>
    /// Select element over a dictionary of value and text (key = option value, value = option text), in the
    /// dictionary's order.
    /// </summary>
    public static class DropDownListHtmlHelper
    {
        public static MvcHtmlString DropDownListFor<TModel, TProperty>(HtmlHelper<TModel> htmlHelper, Expression<Func<TModel, TProperty>> expression,
            IDictionary<string, string> items, object htmlAttributes = null)
        {
            var selectList = new SelectList(items ?? new Dictionary<string, string>(), "Key", "Value");
            var attributes = htmlAttributes as IDictionary<string, object>;
            return attributes != null
                ? htmlHelper.DropDownListFor(expression, selectList, attributes)
                : htmlHelper.DropDownListFor(expression, selectList, htmlAttributes);
        }
    }
}

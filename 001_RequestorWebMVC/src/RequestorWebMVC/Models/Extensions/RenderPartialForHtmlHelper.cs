using System;
using System.Linq.Expressions;
using System.Web.Mvc;
using System.Web.Mvc.Html;

namespace RequestorWebMVC.Models.Extensions
{
    /// <summary>
    /// Renders a partial view for a part of the model, with the field prefix of that part, so that the partial's
    /// inputs bind back to the same property on post.
    /// </summary>
    public static class RenderPartialForHtmlHelper
    {
        public static void RenderPartialFor<TModel, TProperty>(this HtmlHelper<TModel> htmlHelper, Expression<Func<TModel, TProperty>> expression, string partialViewName)
        {
            string name = ExpressionHelper.GetExpressionText(expression);
            object model = ModelMetadata.FromLambdaExpression(expression, htmlHelper.ViewData).Model;
            var viewData = new ViewDataDictionary(htmlHelper.ViewData)
            {
                TemplateInfo = new TemplateInfo { HtmlFieldPrefix = htmlHelper.ViewData.TemplateInfo.GetFullHtmlFieldName(name) }
            };
            htmlHelper.RenderPartial(partialViewName, model, viewData);
        }
    }
}

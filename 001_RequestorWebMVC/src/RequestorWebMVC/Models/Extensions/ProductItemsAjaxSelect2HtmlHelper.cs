/*
 * Renders product-item multi-selects that Select2 turns into paged Ajax searches. Both methods
 * build the same select: the attribute dictionary gets an id and the field name, the supplied
 * items become options through ExtendedSelectExtensions.ListItemToOption, and a script is appended
 * that posts search requests. They differ only in where the user key sent with each request comes
 * from. ProductItemsAjaxSelect2 reads it at request time from another element on the page through
 * a jQuery selector. ProductItemsAjaxSelect2ForUserId writes a fixed user id into the script.
 * Neither reads current values from view data, so preselection depends only on the items passed
 * in.
 */
using GlobalResources;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace RequestorWebMVC.Models.Extensions
{
    /// <summary>
    /// Stateless extension methods; no value is kept between calls.
    /// </summary>
    public static class ProductItemsAjaxSelect2HtmlHelper
    {
        /// <summary>
        ///     Returns an HTML select element for the properties in the model
        ///     represented by the expression and uses Select2 plugin and Ajax
        /// </summary>
        /// <param name="htmlHelper"></param>
        /// <param name="name"></param>
        /// <param name="selectList">SelectListItem</param>
        /// <param name="htmlAttributes"></param>
        /// <param name="userElementId">Selector of the user element to render only user products</param>
        /// <param name="width"></param>
        /// <returns></returns>
        public static MvcHtmlString ProductItemsAjaxSelect2(this HtmlHelper htmlHelper, string name,
            IEnumerable<ExtendedSelectListItem> selectList, object htmlAttributes, string userElementId, string width = null, int minimumLengthForTerm = 0)
        {
            // Receives the key="value" pairs that go into the opening select tag.
            StringBuilder htmlAttrsBuilder = new StringBuilder();

            RouteValueDictionary htmlAttributesDict = null;
            // A RouteValueDictionary is used directly and so gains id and name; an anonymous
            // object is converted, with underscores becoming hyphens; null gives an empty
            // dictionary.
            if (htmlAttributes is RouteValueDictionary)
            {
                htmlAttributesDict = (RouteValueDictionary)htmlAttributes;
            }
            else if (htmlAttributes != null)
            {
                htmlAttributesDict = HtmlHelper.AnonymousObjectToHtmlAttributes(htmlAttributes);
            }
            else
            {
                htmlAttributesDict = new RouteValueDictionary();
            }

            // generate random id for this select control 
            string id;
            // A given id is kept; otherwise a new Guid is stored so that both the select and the
            // script carry the same id.
            if (htmlAttributesDict.ContainsKey("id"))
            {
                id = htmlAttributesDict["id"].ToString();
            }
            else
            {
                id = Guid.NewGuid().ToString();
                htmlAttributesDict.Add("id", id);
            }

            // The name argument overwrites any name attribute, so the posted field is always the
            // one the caller named.
            if (htmlAttributesDict.ContainsKey("name"))
            {
                htmlAttributesDict["name"] = name;
            }
            else
            {
                htmlAttributesDict.Add("name", name);
            }

            // For attributes id x and name Items this appends  id="x" name="Items".
            foreach (var attr in htmlAttributesDict)
                htmlAttrsBuilder.AppendFormat(" {0}=\"{1}\"", attr.Key, attr.Value);

            StringBuilder s = new StringBuilder(); // temporarily save string 

            // <select>
            s.AppendFormat("<select{0}>", htmlAttrsBuilder);

            // Null means an empty select; the options then come only from the Ajax results.
            if (selectList == null)
            {
                selectList = new List<ExtendedSelectListItem>();
            }

            // Each item's option markup comes from ListItemToOption and is appended in the order
            // the items are enumerated.
            foreach (ExtendedSelectListItem item in selectList)
            {
                s.Append(ExtendedSelectExtensions.ListItemToOption(item));
            }

            s.AppendLine("</select>");

            // Placeholders: {0} id, {1} optional width entry with its trailing comma, {2}
            // minimumLengthForTerm, {3} Global.Search as placeholder, {4} userElementId placed
            // inside $('...'). The user element's value is read each time a request is built, so
            // changing that element affects the next search. Each request asks for 10 rows;
            // processResults keeps the server's PageNum and reports more pages while PageNum *
            // PageSize is below Total, e.g. page 2, size 10, Total 25 gives 20 < 25, so scrolling
            // loads page 3. With minimumLengthForTerm 3, no request is sent before three
            // characters are typed; 0 lists results on opening.
            s.AppendFormat(@"<script type='text/javascript'>
                    $(document).ready(function() {{
                        $('#{0}').select2({{
                            minimumInputLength: {2},
                            {1}
                            placeholder: '{3}',
                            multiple: true,
                            templateResult: formatProductItemResult,
                            templateSelection: formatProductItemResult,
                            ajax: {{
                            url: RQ_URL + '/Products/ProductItemsForSelect2Ajax',
                                type: 'POST',
                                dataType: 'json',
                                delay: 250,
                                data: function(params) {{
                                return {{
                                        pageSize: 10,
                                        pageNum: params.page || 1,
                                        term: params.term,
                                        userProviderKey: $('{4}').val(),
                                    }};
                                }},
                                processResults: function(data, params) {{
                                    params.page = data.PageNum;

                                return {{
                                    results: data.Results,
                                        pagination:
                                        {{
                                            more: (data.PageNum * data.PageSize) < data.Total
                                        }}
                                    }};
                                }},
                                cache: false,
                            }}
                        }});

                        $('#{0}').trigger('change');
                    }});
                </script>", id, (!string.IsNullOrEmpty(width)) ? "width: '" + width.ToString() + "'," : "", minimumLengthForTerm, Global.Search, userElementId);

            // Returned as MvcHtmlString so the view writes the markup without encoding it again.
            return new MvcHtmlString(s.ToString());
        }

        /// <summary>
        ///     Returns an HTML select element for the properties in the model
        ///     represented by the expression and uses Select2 plugin and Ajax
        /// </summary>
        /// <param name="htmlHelper"></param>
        /// <param name="name"></param>
        /// <param name="selectList">SelectListItem</param>
        /// <param name="htmlAttributes"></param>
        /// <param name="userId">UserId to render only user products</param>
        /// <param name="width"></param>
        /// <returns></returns>
        public static MvcHtmlString ProductItemsAjaxSelect2ForUserId(this HtmlHelper htmlHelper, string name,
            IEnumerable<ExtendedSelectListItem> selectList, object htmlAttributes, string userId, string width = null, int minimumLengthForTerm = 0)
        {
            // Same build as ProductItemsAjaxSelect2 up to the script; only the source of the user
            // key differs.
            StringBuilder htmlAttrsBuilder = new StringBuilder();

            RouteValueDictionary htmlAttributesDict = null;
            // The three accepted attribute shapes are handled as in the method above.
            if (htmlAttributes is RouteValueDictionary)
            {
                htmlAttributesDict = (RouteValueDictionary)htmlAttributes;
            }
            else if (htmlAttributes != null)
            {
                htmlAttributesDict = HtmlHelper.AnonymousObjectToHtmlAttributes(htmlAttributes);
            }
            else
            {
                htmlAttributesDict = new RouteValueDictionary();
            }

            // generate random id for this select control 
            string id;
            // The id must be known before the script is written, because the script selects the
            // element by it.
            if (htmlAttributesDict.ContainsKey("id"))
            {
                id = htmlAttributesDict["id"].ToString();
            }
            else
            {
                id = Guid.NewGuid().ToString();
                htmlAttributesDict.Add("id", id);
            }

            // Overwriting here keeps the field name equal to the name argument.
            if (htmlAttributesDict.ContainsKey("name"))
            {
                htmlAttributesDict["name"] = name;
            }
            else
            {
                htmlAttributesDict.Add("name", name);
            }

            // Writes every collected attribute into the opening tag, including the id and name set
            // just above.
            foreach (var attr in htmlAttributesDict)
                htmlAttrsBuilder.AppendFormat(" {0}=\"{1}\"", attr.Key, attr.Value);

            StringBuilder s = new StringBuilder(); // temporarily save string 

            // <select>
            s.AppendFormat("<select{0}>", htmlAttrsBuilder);

            // Null is treated as no items.
            if (selectList == null)
            {
                selectList = new List<ExtendedSelectListItem>();
            }

            // Option markup for each item is delegated to ListItemToOption, as above.
            foreach (ExtendedSelectListItem item in selectList)
            {
                s.Append(ExtendedSelectExtensions.ListItemToOption(item));
            }

            s.AppendLine("</select>");

            // {4} is userId written between quotes as a literal, so every search from this select
            // sends the same userProviderKey whatever else happens on the page; the other
            // placeholders mean the same as in ProductItemsAjaxSelect2.
            s.AppendFormat(@"<script type='text/javascript'>
                    $(document).ready(function() {{
                        $('#{0}').select2({{
                            minimumInputLength: {2},
                            {1}
                            placeholder: '{3}',
                            multiple: true,
                            templateResult: formatProductItemResult,
                            templateSelection: formatProductItemResult,
                            ajax: {{
                            url: RQ_URL + '/Products/ProductItemsForSelect2Ajax',
                                type: 'POST',
                                dataType: 'json',
                                delay: 250,
                                data: function(params) {{
                                return {{
                                        pageSize: 10,
                                        pageNum: params.page || 1,
                                        term: params.term,
                                        userProviderKey: '{4}',
                                    }};
                                }},
                                processResults: function(data, params) {{
                                    params.page = data.PageNum;

                                return {{
                                    results: data.Results,
                                        pagination:
                                        {{
                                            more: (data.PageNum * data.PageSize) < data.Total
                                        }}
                                    }};
                                }},
                                cache: false,
                            }}
                        }});

                        $('#{0}').trigger('change');
                    }});
                </script>", id, (!string.IsNullOrEmpty(width)) ? "width: '" + width.ToString() + "'," : "", minimumLengthForTerm, Global.Search, userId);

            // The select and the script are returned together as one block of markup.
            return new MvcHtmlString(s.ToString());
        }
    }
}

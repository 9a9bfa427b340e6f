/*
 * Renders a plain select of customers followed by a script that turns it into a Select2 box, which
 * loads more customers by Ajax. The html attributes are first brought into one dictionary, and an
 * id is made sure of so that the script can find the element. The given options are written as
 * option tags. The script then asks Customers/CustomersData for ten rows a page, sorted by name
 * and filtered by the typed term, and turns each row's Id and Name into a Select2 result.
 */
using GlobalResources;
using System;
using System.Collections.Generic;
using System.Text;
using System.Web.Mvc;
using System.Web.Routing;

namespace RequestorWebMVC.Models.Extensions
{
    public static class CustomersAjaxSelect2HtmlHelper
    {
        /// <summary>
        ///     Returns an HTML select element of customers (companies) that uses Select2 plugin and Ajax:
        ///     the customers whose name contains the searched term, by name, from the customers grid data
        ///     (Customers/CustomersData, which keeps the operator's access to customers).
        /// </summary>
        /// <param name="htmlHelper"></param>
        /// <param name="name"></param>
        /// <param name="selectList">The options shown before any search (selected ones are selected)</param>
        /// <param name="htmlAttributes"></param>
        /// <returns></returns>
        public static MvcHtmlString CustomersAjaxSelect2(this HtmlHelper htmlHelper, string name,
            IEnumerable<SelectListItem> selectList, object htmlAttributes)
        {
            StringBuilder htmlAttrsBuilder = new StringBuilder();

            // A RouteValueDictionary is used as it is, an anonymous object is converted, and null
            // becomes an empty dictionary, so every later step has a dictionary to work on.
            RouteValueDictionary htmlAttributesDict = null;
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
            // A caller's id is kept. Otherwise a new GUID gives each render its own id, which the
            // script's jQuery selector depends on.
            if (htmlAttributesDict.ContainsKey("id"))
            {
                id = htmlAttributesDict["id"].ToString();
            }
            else
            {
                id = Guid.NewGuid().ToString();
                htmlAttributesDict.Add("id", id);
            }

            // The indexer overwrites any name given in the attributes, so the name parameter
            // always wins.
            htmlAttributesDict["name"] = name;

            // Each attribute is written as a leading space and key="value".
            foreach (var attr in htmlAttributesDict)
                htmlAttrsBuilder.AppendFormat(" {0}=\"{1}\"", attr.Key, attr.Value);

            StringBuilder s = new StringBuilder(); // temporarily save string 

            // <select>
            s.AppendFormat("<select{0}>", htmlAttrsBuilder);

            // A null list gives a select with no options. Plain SelectListItems are copied into an
            // ExtendedSelectListItem, keeping text, value, selected and disabled, so that
            // ListItemToOption can render them.
            foreach (SelectListItem item in selectList ?? new List<SelectListItem>())
            {
                s.Append(ExtendedSelectExtensions.ListItemToOption(item as ExtendedSelectListItem
                    ?? new ExtendedSelectListItem { Text = item.Text, Value = item.Value, Selected = item.Selected, Disabled = item.Disabled }));
            }

            s.AppendLine("</select>");

            // Braces are doubled because this is a format string: {0} is the select id and {1} the
            // Global.Search placeholder. The script waits 250 ms after typing before it sends a
            // request. The first request asks for page 1, and Select2 offers more while data.page
            // < data.total; for example, page 2 of 5 still loads more.
            s.AppendFormat(@"<script type='text/javascript'>
                    $(document).ready(function() {{
                        $('#{0}').select2({{
                            placeholder: '{1}',
                            ajax: {{
                                url: RQ_URL + '/Customers/CustomersData',
                                type: 'GET',
                                dataType: 'json',
                                delay: 250,
                                data: function(params) {{
                                    return {{
                                        page: params.page || 1,
                                        rows: 10,
                                        sidx: 'Customer.Name',
                                        sord: 'asc',
                                        'Customer.Name': params.term
                                    }};
                                }},
                                processResults: function(data, params) {{
                                    return {{
                                        results: $.map(data.rows, function(row) {{
                                            return {{ id: row.Id, text: row.Name }};
                                        }}),
                                        pagination:
                                        {{
                                            more: data.page < data.total
                                        }}
                                    }};
                                }},
                                cache: false,
                            }}
                        }});
                    }});
                </script>", id, Global.Search);

            // The select and its script are returned as one string, which Razor does not encode
            // again.
            return new MvcHtmlString(s.ToString());
        }
    }
}

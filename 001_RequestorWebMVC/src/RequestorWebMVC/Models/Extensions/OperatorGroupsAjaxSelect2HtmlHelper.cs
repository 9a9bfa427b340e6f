/*
 * Renders an HTML select for operator groups that Select2 turns into a paged Ajax search, and
 * builds the preselected items it starts with. OperatorGroupsAjaxSelect2 merges the caller's
 * attributes with an id and the field name, writes one option per supplied item, and appends a
 * script that fetches further pages from the server as the user types or scrolls. An option is
 * marked selected when its item says so or when the view data under the same name already holds
 * its value. GetSelectedOperatorGroups turns stored group ids into such items, so a form can show
 * groups chosen earlier. UserGroupsAjaxSelect2SelectListItem carries the color and domain that end
 * up in data attributes.
 */
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.IoC;
using GlobalResources;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Web;
using System.Web.Helpers;
using System.Web.Mvc;
using System.Web.Routing;

namespace RequestorWebMVC.Models.Extensions
{
    /// <summary>
    /// Stateless extension methods; each call builds its markup from scratch and touches nothing
    /// shared.
    /// </summary>
    public static class OperatorGroupsAjaxSelect2HtmlHelper
    {
        /// <summary>
        ///     Returns an HTML select element for the properties in the model
        ///     represented by the expression and uses Select2 plugin and Ajax
        /// </summary>
        /// <param name="htmlHelper"></param>
        /// <param name="name"></param>
        /// <param name="selectList">SelectListItem</param>
        /// <param name="htmlAttributes"></param>
        /// <param name="width"></param>
        /// <param name="dropdownCssClass">Add custom CSS class to dropdown list</param>
        /// <param name="multiple"></param>
        /// <param name="includeAdGroups"></param>
        /// <param name="enableClearButton">Shows the select2 clear button, so that the choice can be emptied</param>
        /// <returns></returns>
        public static MvcHtmlString OperatorGroupsAjaxSelect2(this HtmlHelper htmlHelper, string name,
            IEnumerable<UserGroupsAjaxSelect2SelectListItem> selectList, object htmlAttributes = null, string width = null,
            string dropdownCssClass = null, bool multiple = false, bool includeAdGroups = true, bool enableClearButton = false)
        {
            // Filled below from the attributes or a fresh Guid; the script finds the select
            // through this id, so the two must match.
            string id = null;

            StringBuilder htmlAttrsBuilder = new StringBuilder();

            RouteValueDictionary htmlAttributesDict = null;
            // Accepts a RouteValueDictionary as is, converts an anonymous object, or starts empty
            // for null; the later steps rely on a non-null dictionary.
            if (htmlAttributes is RouteValueDictionary)
            {
                // The caller's own dictionary instance is used, so the id and name added below
                // also land in it.
                htmlAttributesDict = (RouteValueDictionary)htmlAttributes;
            }
            else if (htmlAttributes != null)
            {
                // AnonymousObjectToHtmlAttributes turns underscores into hyphens, so an anonymous
                // member data_x becomes the attribute data-x.
                htmlAttributesDict = HtmlHelper.AnonymousObjectToHtmlAttributes(htmlAttributes);
            }
            else
            {
                htmlAttributesDict = new RouteValueDictionary();
            }

            // generate random id for this select control 
            if (htmlAttributesDict.ContainsKey("id"))
            {
                // A caller-supplied id is kept so that page scripts that already know it keep
                // working.
                id = htmlAttributesDict["id"].ToString();
            }
            else
            {
                // A Guid string holds only hex digits and hyphens, so it is usable in the '#'
                // selector of the script without escaping.
                id = Guid.NewGuid().ToString();
                htmlAttributesDict.Add("id", id);
            }

            // The name argument always wins over a name passed in the attributes, so the posted
            // field name and the view-data lookup below agree.
            if (htmlAttributesDict.ContainsKey("name"))
            {
                htmlAttributesDict["name"] = name;
            }
            else
            {
                htmlAttributesDict.Add("name", name);
            }

            // Each pair is written as a leading space plus key="value", e.g. id and name give
            // id="..." name="Groups"; values go in through their ToString form.
            foreach (var attr in htmlAttributesDict)
                htmlAttrsBuilder.AppendFormat(" {0}=\"{1}\"", attr.Key, attr.Value);

            // Collects the select, its options and the script in order; the whole string is
            // returned at the end.
            StringBuilder s = new StringBuilder(); // temporarily save string 

            // <select>
            s.AppendFormat("<select{0}>", htmlAttrsBuilder);

            // <select> - multiple option
            var currentValues = ModelMetadata.FromStringExpression(name, htmlHelper.ViewData).Model;
            // Holds the model's current value or values as strings, because item values are
            // strings and are compared with Contains.
            var currentValuesAsStrList = new List<string>();
            if (currentValues != null)
            {
                // Only generic lists and arrays are split into several values: a List<int> of 3
                // and 7 gives "3" and "7". A string is no IList, so "abc" stays one value, and an
                // int 5 becomes "5".
                if (currentValues is IList && (currentValues.GetType().IsGenericType || currentValues.GetType().IsArray)) // multiple value selected
                    currentValuesAsStrList = ((IList)currentValues).Cast<object>().Select(x => x.ToString()).ToList();
                else                                                                // single value selected
                    currentValuesAsStrList.Add(currentValues.ToString());
            }

            // Null is treated as no items, so the output is an empty select plus the script, and
            // choices come only from Ajax.
            if (selectList == null)
            {
                selectList = new List<UserGroupsAjaxSelect2SelectListItem>();
            }

            foreach (UserGroupsAjaxSelect2SelectListItem item in selectList)
            {
                // The display text is HTML-encoded before it becomes the option body.
                var option = new TagBuilder("option")
                {
                    InnerHtml = HttpUtility.HtmlEncode(item.Text)
                };
                // Without a value attribute a browser submits the option's text instead, so a null
                // Value changes what gets posted.
                if (item.Value != null)
                {
                    option.Attributes["value"] = item.Value;
                }
                // Either source is enough: an item with Selected false is still selected when its
                // Value equals one of the current model values.
                if (item.Selected || currentValuesAsStrList.Contains(item.Value))
                {
                    option.Attributes["selected"] = "selected";
                }
                // data-domain is set for every option, while data-color below is only added when a
                // color exists.
                option.Attributes["data-domain"] = item.Domain;

                if (item.Color != null)
                {
                    option.Attributes["data-color"] = item.Color;
                }



                // TagRenderMode.Normal writes the full open tag, body and closing tag.
                s.Append(option.ToString(TagRenderMode.Normal));

            }

            s.AppendLine("</select>");


            // Placeholders: {0} id, {1} optional width entry with its own trailing comma, {2}
            // Global.Search as placeholder, {3} dropdown CSS class, {4} includeAdGroups, {5}
            // multiple, {6} allowClear. Doubled braces are literal braces for string.Format. The
            // booleans are lowercased because C# prints True and False. escapeMarkup returns the
            // markup unchanged so the HTML built by the two template functions is shown as markup,
            // and the closing trigger('change') lets listeners react to the options preselected
            // above.
            s.AppendFormat(@"<script type='text/javascript'>
                    $(document).ready(function() {{
                        $('#{0}').select2({{
                            {1}
                            multiple: {5},
                            allowClear: {6},
                            minimumInputLength: 0,
                            placeholder: '{2}',
                            dropdownCssClass: '{3}',
                            ajax: {{
                                url: RQ_URL + '/OperatorGroups/OperatorGroupsForSelect2Ajax',
                                type: 'POST',
                                dataType: 'json',
                                delay: 250,
                                data: function(params) {{
                                    return {{
                                        pageSize: 10,
                                        pageNum: params.page || 1,
                                        term: params.term,
                                        select2GroupResult: true,
                                        includeAdGroups: {4},                                        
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
                                cache: true,
                            }},
                            escapeMarkup: function (markup) {{ return markup; }},
                            templateResult: formatUserGroupsForSelect2AjaxData,
                            templateSelection: formatUserGroupsForSelect2AjaxElement,
                        }});

                        $('#{0}').trigger('change');
                    }});
                </script>", id,
                (!string.IsNullOrEmpty(width)) ? $"width: '{width}'," : "",
                Global.Search, dropdownCssClass, includeAdGroups.ToString().ToLower(), multiple.ToString().ToLower(), enableClearButton.ToString().ToLower());

            // MvcHtmlString tells Razor the markup is already encoded, so it is written out as is.
            return new MvcHtmlString(s.ToString());
        }

        /// <summary>
        /// Null or empty ids return an empty list without resolving the service; otherwise each
        /// existing group whose Id is in the list yields one item, ids with no group add nothing,
        /// and the order is not rearranged to follow the ids.
        /// </summary>
        public static List<UserGroupsAjaxSelect2SelectListItem> GetSelectedOperatorGroups(List<int> operatorGroupsIds)
        {
            var selectList = new List<UserGroupsAjaxSelect2SelectListItem>();

            if (operatorGroupsIds != null && operatorGroupsIds.Any())
            {
                // The service is resolved on each call through IoCWorker, and the filter is
                // composed on its queryable before anything is read.
                var operatorGroups = IoCWorker.Resolve<IOperatorGroupService>().GetAllAsQueryable()
                    .Where(g => operatorGroupsIds.Contains(g.Id));

                // ToList runs the query once here; Domain falls back to null for groups without an
                // AdUserGroup.
                selectList = operatorGroups.Select(group => new UserGroupsAjaxSelect2SelectListItem()
                {
                    Text = group.Name,
                    Value = group.Id.ToString(),
                    Color = group.Color,
                    Domain = group.AdUserGroup != null ? group.AdUserGroup.Domain : null
                }).ToList();
            }

            return selectList;
        }

    }

    /// <summary>
    /// A select list item with two extra strings that the helper above writes as data-color and
    /// data-domain on the option.
    /// </summary>
    public class UserGroupsAjaxSelect2SelectListItem : SelectListItem
    {
        public string Color { get; set; }
        public string Domain { get; set; }
        /// <summary>
        /// Leaves every property at its default.
        /// </summary>
        public UserGroupsAjaxSelect2SelectListItem() : base() { }
        /// <summary>
        /// Argument order is id, name: the id becomes Value and the name becomes Text.
        /// </summary>
        public UserGroupsAjaxSelect2SelectListItem(string id, string name, string color, string domain)
        {
            this.Text = name;
            this.Value = id;
            this.Color = color;
            this.Domain = domain;


        }
    }
}

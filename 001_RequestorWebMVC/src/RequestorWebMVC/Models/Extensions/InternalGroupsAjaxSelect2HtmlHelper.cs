/*
 * Builds a select2 group picker: a select element whose initial options come from the given items,
 * plus a script that loads further internal groups page by page over AJAX as the user types. An
 * option is marked selected when its item says so or when its value appears in the model value
 * that the element name resolves to in ViewData. The option values, data-domain and data-color
 * attributes are read on the page by the template functions named in the script.
 * GetSelectedInternalGroups turns group ids into items of the type the renderer takes, so already
 * chosen groups can be shown before any AJAX call.
 */
using System;
using System.Collections;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

using Requestor.IoC;
using Requestor.Application.Interfaces;
using System.Data.Entity;
using GlobalResources;
using Requestor.Domain.Model.Entities;

namespace RequestorWebMVC.Models.Extensions
{
    /// <summary>
    /// Internal group selection html helper. (Select2, AJAX)
    /// </summary>
    public static class InternalGroupsAjaxSelect2HtmlHelper
    {
        /// <summary>
        /// <see cref="HtmlHelper"/> extension for internal Gouprs.
        /// </summary>
        /// <param name="htmlHelper"><see cref="HtmlHelper"/> object.</param>
        /// <param name="name">Element name</param>
        /// <param name="selectList">List of selected internal groups, that are shown in Select2 control.</param>
        /// <param name="htmlAttributes">Object that will be added as a attributes to element.</param>
        /// <param name="width">Select2 element width</param>
        /// <param name="dropdownCssClass">CSS class for dropdown select element</param>
        /// <param name="multiple">If there is a select allow multiple selections</param>
        /// <param name="includeAdGroups">If true, the selection list will contains the Active directory groups.</param>
        /// <returns>New <see cref="MvcHtmlString"/> with internal group select.</returns>
        public static MvcHtmlString InternalGroupsAjaxSelect2(
            this HtmlHelper htmlHelper,
            string name,
            IEnumerable<UserGroupsAjaxSelect2SelectListItem> selectList,
            object htmlAttributes = null,
            string width = null,
            string dropdownCssClass = null,
            bool multiple = false,
            bool includeAdGroups = true)
        {
            string elementId = null;
            StringBuilder attributeBuilder = new StringBuilder();

            RouteValueDictionary attributes = null;
            // A RouteValueDictionary is used as the same instance, so the id and name added below
            // are written into the caller's dictionary.
            if (htmlAttributes is RouteValueDictionary)
            {
                attributes = (RouteValueDictionary)htmlAttributes;
            }
            else if (htmlAttributes != null)
            {
                attributes = HtmlHelper.AnonymousObjectToHtmlAttributes(htmlAttributes);
            }
            else
            {
                attributes = new RouteValueDictionary();
            }

            // The id is needed by the script selector, so a new GUID is used when the caller gives
            // none.
            if (attributes.ContainsKey("id"))
            {
                elementId = attributes["id"].ToString();
            }
            else
            {
                elementId = Guid.NewGuid().ToString();
                attributes.Add("id", elementId);
            }

            // The name parameter always replaces any name given in htmlAttributes, so the posted
            // field name matches the name used for the model lookup below.
            if (attributes.ContainsKey("name"))
            {
                attributes["name"] = name;
            }
            else
            {
                attributes.Add("name", name);
            }

            // Each attribute is appended as a leading space plus key="value".
            foreach (KeyValuePair<string, object> item in attributes)
            {
                attributeBuilder.AppendFormat(" {0}=\"{1}\"", item.Key, item.Value);
            }

            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("<select{0}>", attributeBuilder);

            // Evaluates the element name against ViewData to read the current model value, e.g.
            // name "GroupIds" with a model whose GroupIds holds the list {3, 7}.
            var modelMetadata = ModelMetadata.FromStringExpression(name, htmlHelper.ViewData);
            object value = modelMetadata.Model;
            List<string> selected = new List<string>();

            if (value != null)
            {
                // Only a generic IList or an array counts as a multi-value model; a model of any
                // other type is matched as one string from ToString.
                if (value is IList && (value.GetType().IsGenericType || value.GetType().IsArray))
                {
                    // Each element is compared as text, so the list {3, 7} gives "3" and "7",
                    // which match options whose Value is "3" or "7".
                    selected = ((IList)value).Cast<object>().Select(x => x.ToString()).ToList();
                }
                else
                {
                    selected.Add(value.ToString());
                }
            }

            // With no items the select has no options, and the control starts empty until AJAX
            // results arrive.
            if (selectList == null)
            {
                selectList = new List<UserGroupsAjaxSelect2SelectListItem>();
            }

            foreach (var item in selectList)
            {
                // The text is HTML-encoded; TagBuilder also encodes the attribute values set below
                // when it renders.
                var optionTagBuilder = new TagBuilder("option")
                {
                    InnerHtml = HttpUtility.HtmlEncode(item.Text),
                };
                if (item.Value != null)
                {
                    optionTagBuilder.Attributes["value"] = item.Value;
                }

                // An item's own Selected flag and a match against the model value are combined, so
                // either one is enough to select the option.
                if (item.Selected || selected.Contains(item.Value))
                {
                    optionTagBuilder.Attributes["selected"] = "selected";
                }

                // The domain is always assigned, while the color attribute is written only when
                // the item has one.
                optionTagBuilder.Attributes["data-domain"] = item.Domain;

                if (item.Color != null)
                {
                    optionTagBuilder.Attributes["data-color"] = item.Color;
                }

                sb.Append(optionTagBuilder.ToString(TagRenderMode.Normal));
            }

            // The select is closed before the script so the element is in the markup when the
            // ready handler looks it up by id.
            sb.AppendLine("</select>");

            // Arguments: {0} id, {1} optional width entry, {2} placeholder from Global.Search, {3}
            // dropdown CSS class, {4} and {5} the flags lowered to JavaScript true/false. Each
            // request posts 10 per page, the page number and the search term. The reply's PageNum
            // becomes the current page, and more pages are offered while PageNum*PageSize < Total,
            // e.g. 2*10=20 < 25 gives more. escapeMarkup returns markup unchanged so the template
            // functions' HTML is rendered. The page must define RQ_URL and both format functions,
            // and the final change trigger lets listeners see the preselected options.
            sb.AppendFormat(@"<script type='text/javascript'>
                    $(document).ready(function() {{
                        $('#{0}').select2({{
                            {1}
                            multiple: {5},
                            minimumInputLength: 0,
                            placeholder: '{2}',
                            dropdownCssClass: '{3}',
                            ajax: {{
                                url: RQ_URL + '/InternalGroups/InternalGroupsForSelect2Ajax',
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
                </script>",
                elementId,
                !string.IsNullOrEmpty(width) ? string.Format("width: '{0}',", width) : "",
                Global.Search,
                dropdownCssClass,
                includeAdGroups.ToString().ToLower(),
                multiple.ToString().ToLower());

            return new MvcHtmlString(sb.ToString());
        }

        /// <summary>
        /// Converts internal group ID's into <see cref="UserGroupsAjaxSelect2SelectListItem"/>.
        /// </summary>
        /// <param name="internalGroupsIds">Internal groups identifications.</param>
        /// <returns>New list of <see cref="UserGroupsAjaxSelect2SelectListItem"/>.</returns>
        public static List<UserGroupsAjaxSelect2SelectListItem> GetSelectedInternalGroups(List<int> internalGroupsIds)
        {
            // The list starts empty, so with null or no ids the caller gets an empty list and no
            // query is run.
            List<UserGroupsAjaxSelect2SelectListItem> result = new List<UserGroupsAjaxSelect2SelectListItem>();

            if (internalGroupsIds != null && internalGroupsIds.Any())
            {
                // The group service is resolved from the container on each call, and the query
                // keeps only groups whose Id is in the given list; ids without a matching group
                // produce no item.
                var userIdsQuery = IoCWorker.Resolve<IInternalGroupService>().GetAllAsQueryable()
                    .Where(g => internalGroupsIds.Contains(g.Id));

                // The projection fills the same fields the renderer reads: the id as text for the
                // option value, the color, and the domain taken from AdUserGroup when present,
                // otherwise null.
                result = userIdsQuery.Select(group => new UserGroupsAjaxSelect2SelectListItem
                {
                    Text = group.Name,
                    Value = group.Id.ToString(),
                    Color = group.Color,
                    Domain = group.AdUserGroup != null ? group.AdUserGroup.Domain : null
                }).ToList();
            }

            return result;
        }        
    }
}

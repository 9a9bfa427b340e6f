/*
 * Renders a Select2 user picker that searches users by Ajax and passes the filter and display
 * options on to the server with each request. UsersAjaxSelect2For derives the field name from a
 * model expression and hands everything to UsersAjaxSelect2. That method merges the attributes
 * with an id, the name and, when asked, a multiple attribute. It writes one option per supplied
 * user, marked selected by the item or by the current view-data value, and carrying the user's
 * details as data attributes. A script then starts Select2 with paging.
 * UsersAjaxSelect2SelectListItem holds those details and can be built from a user object or from
 * separate values.
 */
using Requestor.Domain.Enumerations;
using Requestor.Application.Core.Roles;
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
    /// Stateless extension methods; all markup comes from the arguments and the view data.
    /// </summary>
    public static class UsersAjaxSelect2HtmlHelper
    {
        /// <summary>
        /// Strongly typed entry point: all optional arguments are passed through unchanged and in
        /// the same order.
        /// </summary>
        public static MvcHtmlString UsersAjaxSelect2For<TModel, TProperty>(this HtmlHelper<TModel> htmlHelper, Expression<Func<TModel, TProperty>> expression,
            IEnumerable<UsersAjaxSelect2SelectListItem> selectList, object htmlAttributes = null, string width = null, string dropdownCssClass = null, bool multiple = false, bool enabledOnly = false, bool includeEndUsers = true, bool includeSmartUsers = true, bool includeOperators = true, bool includeWithoutRole = false, int? filterCustomerId = null, int? exceptCustomerId = null, bool showRoleAbbrev = false, bool showEmail = false, bool showCustomerName = false, bool searchInEmail = false, bool searchInCustomer = false, bool usersWithProduct = false)
        {
            // The expression is the only source of the field name, so null is rejected before any
            // markup is built.
            if (expression == null)
            {
                throw new ArgumentNullException("expression");
            }

            // GetExpressionText turns m => m.Owner.Id into "Owner.Id", which then serves as both
            // the name attribute and the key for the view-data lookup.
            return UsersAjaxSelect2(htmlHelper, ExpressionHelper.GetExpressionText(expression), selectList, htmlAttributes, width, dropdownCssClass, multiple, enabledOnly, includeEndUsers, includeSmartUsers, includeOperators, includeWithoutRole, filterCustomerId, exceptCustomerId, showRoleAbbrev, showEmail, showCustomerName, searchInEmail, searchInCustomer, usersWithProduct);
        }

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
        /// <param name="enabledOnly"></param>
        /// <param name="includeEndUsers"></param>
        /// <param name="includeSmartUsers"></param>
        /// <param name="includeOperators"></param>
        /// <param name="includeWithoutRole"></param>
        /// <param name="filterCustomerId"></param>
        /// <param name="exceptCustomerId"></param>
        /// <param name="showRoleAbbrev"></param>
        /// <param name="showEmail"></param>
        /// <param name="showCustomerName"></param>
        /// <param name="searchInEmail"></param>
        /// <returns></returns>
        public static MvcHtmlString UsersAjaxSelect2(this HtmlHelper htmlHelper, string name,
            IEnumerable<UsersAjaxSelect2SelectListItem> selectList, object htmlAttributes = null, string width = null,
            string dropdownCssClass = null, bool multiple = false, bool enabledOnly = false, bool includeEndUsers = true,
            bool includeSmartUsers = true, bool includeOperators = true, bool includeWithoutRole = false,
            int? filterCustomerId = null, int? exceptCustomerId = null, bool showRoleAbbrev = false, bool showEmail = false, bool showCustomerName = false, bool searchInEmail = false, bool searchInCustomer = false, bool usersWithProduct = false)
        {
            // Taken from the attributes or created below; the script targets the select through
            // it.
            string id = null;

            StringBuilder htmlAttrsBuilder = new StringBuilder();

            RouteValueDictionary htmlAttributesDict = null;
            // A RouteValueDictionary is used as given, so it receives the added attributes; an
            // anonymous object is converted with underscores becoming hyphens; null gives an empty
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
            if (htmlAttributesDict.ContainsKey("id"))
            {
                // A caller's id is kept so that other page code can still find the select.
                id = htmlAttributesDict["id"].ToString();
            }
            else
            {
                // Hex digits and hyphens only, so the id is usable in the script's '#' selector.
                id = Guid.NewGuid().ToString();
                htmlAttributesDict.Add("id", id);
            }

            if (htmlAttributesDict.ContainsKey("name"))
            {
                // The name argument always replaces a name passed in the attributes.
                htmlAttributesDict["name"] = name;
            }
            else
            {
                htmlAttributesDict.Add("name", name);
            }

            // For multiple the select also gets the HTML multiple attribute, unless the caller
            // already set one, so the element itself can hold several selected options.
            if (multiple && !htmlAttributesDict.ContainsKey("multiple"))
            {
                htmlAttributesDict.Add("multiple", "multiple");
            }

            // Each pair becomes  key="value" in the opening tag.
            foreach (var attr in htmlAttributesDict)
                htmlAttrsBuilder.AppendFormat(" {0}=\"{1}\"", attr.Key, attr.Value);

            StringBuilder s = new StringBuilder(); // temporarily save string 

            // <select>
            s.AppendFormat("<select{0}>", htmlAttrsBuilder);

            // <select> - multiple option
            var currentValues = ModelMetadata.FromStringExpression(name, htmlHelper.ViewData).Model;
            // The current model value or values as strings, for matching against each item's
            // Value.
            var currentValuesAsStrList = new List<string>();
            if (currentValues != null)
            {
                // Generic lists and arrays give one string per element, e.g. an array of "a" and
                // "b" gives both; any other non-null value, a string included, gives a single
                // entry.
                if (currentValues is IList && (currentValues.GetType().IsGenericType || currentValues.GetType().IsArray)) // multiple value selected
                    currentValuesAsStrList = ((IList)currentValues).Cast<object>().Select(x => x.ToString()).ToList();
                else                                                                // single value selected
                    currentValuesAsStrList.Add(currentValues.ToString());
            }

            // With no items the select starts empty and is filled only from Ajax results.
            if (selectList == null)
            {
                selectList = new List<UsersAjaxSelect2SelectListItem>();
            }

            foreach (UsersAjaxSelect2SelectListItem item in selectList)
            {
                // The user's display text is HTML-encoded into the option body.
                var option = new TagBuilder("option")
                {
                    InnerHtml = HttpUtility.HtmlEncode(item.Text)
                };
                if (item.Value != null)
                {
                    option.Attributes["value"] = item.Value;
                }
                // Selected when the item says so or when its Value is among the current model
                // values.
                if (item.Selected || currentValuesAsStrList.Contains(item.Value))
                {
                    option.Attributes["selected"] = "selected";
                }
                // Nullable flags become data attributes only when they have a value, written as
                // lowercase true or false; a null flag leaves the attribute out.
                if (item.IsApproved.HasValue)
                {
                    option.Attributes["data-is-approved"] = item.IsApproved.Value.ToString().ToLower();
                }
                if (item.Domain != null)
                {
                    option.Attributes["data-domain"] = item.Domain;
                }
                // The role abbreviation, email and customer name are written only when the value
                // exists and its show flag is true; with showEmail false no data-email appears
                // even if the item has one.
                if (item.RoleAbbrev != null & showRoleAbbrev)
                {
                    option.Attributes["data-role-abbrev"] = item.RoleAbbrev;
                }
                if (item.Email != null & showEmail)
                {
                    option.Attributes["data-email"] = item.Email;
                }
                // Customer id and the remaining fields depend only on having a value and have no
                // show flag.
                if (item.CustomerId != null)
                {
                    option.Attributes["data-customer-id"] = item.CustomerId.ToString();
                }
                if (item.CustomerName != null & showCustomerName)
                {
                    option.Attributes["data-customer-name"] = item.CustomerName;
                }
                if (item.Anonymized != null)
                {
                    option.Attributes["data-anonymized"] = item.Anonymized.Value.ToString().ToLower();
                }
                if (item.Deleted != null)
                {
                    option.Attributes["data-deleted"] = item.Deleted.Value.ToString().ToLower();
                }
                if (item.Initials != null)
                {
                    option.Attributes["data-initials"] = item.Initials;
                }
                if (item.AvatarColor != null)
                {
                    option.Attributes["data-avatar-color"] = item.AvatarColor;
                }
                if (item.HasPhoto != null)
                {
                    option.Attributes["data-has-photo"] = item.HasPhoto.Value.ToString().ToLower();
                }
                if (item.PhotoUrlHash != null)
                {
                    option.Attributes["data-photo-url-hash"] = item.PhotoUrlHash;
                }


                // Writes the finished option, with all its data attributes, into the select.
                s.Append(option.ToString(TagRenderMode.Normal));

            }

            // Closes the select before the script, so the element exists when the ready handler
            // runs.
            s.AppendLine("</select>");

            // Placeholders: {0} id, {1} optional width entry, {2} Global.Search, {3} dropdown CSS
            // class, {4} enabledOnly sent as activeOnly, {5} to {8} the include flags, {9}
            // filterCustomerId sent as customerId, {10} exceptCustomerId (both as a number or
            // literal null), {11} to {16} the show and search flags, {17} multiple, {18}
            // usersWithProduct. Every boolean is lowercased for JavaScript. Unlike the group
            // helper, this script does not trigger change after starting Select2.
            s.AppendFormat(@"<script type='text/javascript'>
                    $(document).ready(function() {{
                        $('#{0}').select2({{
                            {1}
                            multiple: {17},
                            minimumInputLength: 0,
                            placeholder: '{2}',
                            dropdownCssClass: '{3}',
                            ajax: {{
                                url: RQ_URL + '/Account/UsersForSelect2Ajax',
                                type: 'POST',
                                dataType: 'json',
                                delay: 250,
                                data: function(params) {{
                                    return {{
                                        pageSize: 10,
                                        pageNum: params.page || 1,
                                        term: params.term,
                                        select2UserResult: true,
                                        activeOnly: {4},
                                        includeEndUsers: {5},
                                        includeSmartUsers: {6},
                                        includeOperators: {7},
                                        includeWithoutRole: {8},
                                        customerId: {9},
                                        exceptCustomerId: {10},
                                        showEmail: {11},
                                        showRoleAbbrev: {12},
                                        showCustomerName: {13},
                                        showRoleAbbrev: {14},
                                        searchInEmail: {15},
                                        searchInCustomer: {16},
                                        usersWithProduct: {18},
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
                            templateResult: formatUsersForSelect2AjaxData,
                            templateSelection: formatUsersForSelect2AjaxElement,
                        }});
                    }});
                </script>", id,
                (!string.IsNullOrEmpty(width)) ? $"width: '{width}'," : "",
                Global.Search, dropdownCssClass, enabledOnly.ToString().ToLower(), includeEndUsers.ToString().ToLower(), includeSmartUsers.ToString().ToLower(), includeOperators.ToString().ToLower(), includeWithoutRole.ToString().ToLower(), filterCustomerId.HasValue ? filterCustomerId.ToString() : "null", exceptCustomerId.HasValue ? exceptCustomerId.ToString() : "null", showEmail.ToString().ToLower(), showRoleAbbrev.ToString().ToLower(), showCustomerName.ToString().ToLower(), showRoleAbbrev.ToString().ToLower(), searchInEmail.ToString().ToLower(), searchInCustomer.ToString().ToLower(), multiple.ToString().ToLower(), usersWithProduct.ToString().ToLower());

            // MvcHtmlString keeps Razor from encoding the generated markup.
            return new MvcHtmlString(s.ToString());
        }
    }

    /// <summary>
    /// The data behind one user option: Text and Value from the base class, the rest written by
    /// UsersAjaxSelect2 as data attributes when set.
    /// </summary>
    public class UsersAjaxSelect2SelectListItem : SelectListItem
    {
        /// <summary>
        /// Nullable, so an unknown approval state produces no data-is-approved attribute.
        /// </summary>
        public bool? IsApproved { get; set; }
        /// <summary>
        /// Set only by the widest constructor below.
        /// </summary>
        public string Color { get; set; }
        public string Domain { get; set; }
        public string RoleAbbrev { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// Written as data-customer-id whenever it has a value.
        /// </summary>
        public int? CustomerId { get; set; }
        public string CustomerName { get; set; }
        /// <summary>
        /// Anonymized, Deleted and HasPhoto are nullable so that not-set differs from false in the
        /// rendered attributes.
        /// </summary>
        public bool? Anonymized { get; set; }
        public bool? Deleted { get; set; }
        public string Initials { get; set; }
        public string AvatarColor { get; set; }
        public bool? HasPhoto { get; set; }
        public string PhotoUrlHash { get; set; }
        /// <summary>
        /// only for template purpose
        /// </summary>
        public UsersAjaxSelect2SelectListItem() : base() { }

        /// <summary>
        /// The option of one user, as the users' ajax select lists it.
        /// </summary>
        public UsersAjaxSelect2SelectListItem(Requestor.Application.Core.Users.MembershipUserR user)
        {
            // Value is the user's provider key, so a posted selection carries keys rather than
            // display names.
            this.Text = user.FullName;
            this.Value = user.UserProviderKey;
            // The highest role is turned into a short abbreviation through RolesR.RoleEnum2Abbrev.
            this.RoleAbbrev = RolesR.RoleEnum2Abbrev(user.HighestRole);
            this.IsApproved = user.IsApproved;
            this.Email = user.Email;
            this.Domain = user.Domain;
            this.CustomerId = user.CustomerId;
            this.CustomerName = user.CustomerName;
            // Deleted and Color are not set by this constructor, so Deleted stays null and no
            // data-deleted attribute is written for such items.
            this.Anonymized = user.Anonymized;
            this.Initials = user.Initials;
            this.AvatarColor = user.Color;
            this.HasPhoto = user.HasPhoto;
            this.PhotoUrlHash = user.PhotoUrlHash;
        }
        /// <summary>
        /// Every boolean here is non-nullable, so the matching data attributes are always written;
        /// Domain and Color stay null.
        /// </summary>
        public UsersAjaxSelect2SelectListItem(string id, string name, RolesEnum role, string email, int customerId, string customerName, bool anonymized, bool deleted, bool isApproved, string initials, string avatarColor, bool hasPhoto, string photoUrlHash)
        {
            this.Text = name;
            this.Value = id;
            this.RoleAbbrev = RolesR.RoleEnum2Abbrev(role);
            this.IsApproved = isApproved;
            this.Email = email;
            this.CustomerId = customerId;
            this.CustomerName = customerName;
            this.Anonymized = anonymized;
            this.Deleted = deleted;
            this.Initials = initials;
            this.AvatarColor = avatarColor;
            this.HasPhoto = hasPhoto;
            this.PhotoUrlHash = photoUrlHash;
        }

        /// <summary>
        /// Same as the constructor above, plus color and domain.
        /// </summary>
        public UsersAjaxSelect2SelectListItem(string id, string name, RolesEnum role, string email, int customerId, string customerName, bool anonymized, bool deleted, bool isApproved, string initials, string avatarColor, bool hasPhoto, string photoUrlHash, string color, string domain)
        {
            this.Text = name;
            this.Value = id; ;
            this.RoleAbbrev = RolesR.RoleEnum2Abbrev(role);
            this.Color = color;
            this.Email = email;
            this.Domain = domain;
            this.CustomerId = customerId;
            this.CustomerName = customerName;
            this.Anonymized = anonymized;
            this.Deleted = deleted;
            this.IsApproved = isApproved;
            this.Initials = initials;
            this.AvatarColor = avatarColor;
            this.HasPhoto = hasPhoto;
            this.PhotoUrlHash = photoUrlHash;

        }
    }
}

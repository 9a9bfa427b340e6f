/*
 * Builds one page of the customer grid as JSON. The customer query is narrowed by operator access,
 * name, group and location. The requested sort column is checked by reflection against the query's
 * element type, and then the query is sorted, counted and paged. Each customer on the page becomes
 * a flat row. A second pass over the user's configured columns works out a width per column from
 * its header text and the longest value on the page. Every width whose key is not CheckboxOptions
 * is then set to 50 and returned as userdata with the paging totals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Reflection;
using System.Web.Mvc;
using Requestor.Application.Core.Users;
using Requestor.Domain.Model.Enumerations;
using RequestorWebMVC.Models;
using Requestor.Domain.Model.Entities;
using RequestorWebMVC.Models.Attributes;
using Requestor.Application.Core.Config;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using System.Data.Entity.Validation;
using Requestor.Application.Core.Utils;

namespace RequestorWebMVC.Controllers
{
    public partial class CustomersController : AccountBaseController
    {
        /// <summary>
        /// The page number is 1-based, because the skip is (page - 1) * rows. The letter value goes
        /// only to the service call. sidx and sord become the Dynamic LINQ ordering. Customer and
        /// Location add optional filters.
        /// </summary>
        public JsonResult CustomersData(string letter, int page, int rows, string sidx, string sord, CustomerFilterModel Customer, string Location)
        {
            var user = MembershipR.GetUser();
            // Each filter below is composed onto this query. Nothing reaches the database until
            // the Count and ToList calls further down.
            var customersQuery = _customerService.GetAllWithUsersCount(RequestorConfig.loadedConfig.Customer.RestrictOperatorsAccessToCustomers, user.UserProviderKey, letter).Select(c => c);

            // Only plain operators are narrowed here, and only when the configuration flag is on.
            // Administrators and super operators skip this filter even when they are also
            // operators.
            if (RequestorConfig.loadedConfig.Customer.RestrictOperatorsAccessToCustomers && user.IsOperator && !user.IsAdministrator && !user.IsSuperOperator)
            {
                // A customer is kept only if at least one of its groups grants access to an
                // operator group whose users include the current user.
                customersQuery = customersQuery.Where(w => w.Customer.CustomerGroups.Any(cg => cg.OperatorAccessToCustomerGroups.Any(oatcg => oatcg.OperatorGroup.Users.Any(u => u.UserProviderKey == user.UserProviderKey))));
            }

            if (Customer != null)
            {
                if (!string.IsNullOrEmpty(Customer.Name))
                {
                    // This is a substring match and runs only for a non-empty name, so an empty
                    // filter model narrows nothing.
                    customersQuery = customersQuery.Where(dt => dt.Customer.Name.Contains(Customer.Name));
                }
            }

            if (Customer != null && Customer.Groups != null)
            {
                // Groups is a nullable group id. When it is set, only customers that belong to
                // that group are kept.
                customersQuery = customersQuery.Where(dt => dt.Customer.CustomerGroups.Any(a => a.Id == Customer.Groups.Value));
            }

            if (!string.IsNullOrEmpty(Location))
            {
                customersQuery = customersQuery.Where(dt => dt.Customer.Location.Contains(Location));
            }

            // The sort text is spliced into a Dynamic LINQ string. It must name a real member path
            // on the element type, so an unknown column fails here with an ArgumentException
            // before any query runs.
            if (!IsSortablePropertyPath(customersQuery.ElementType, sidx))
            {
                throw new ArgumentException("Unknown sort column.", nameof(sidx));
            }

            // For example, sidx "Customer.Name" with sord "desc" gives "Customer.Name descending".
            // Any sord other than exactly "asc", including null, sorts descending.
            customersQuery = customersQuery.OrderBy(sidx + (sord == "asc" ? "" : " descending"));
            // The count is taken after filtering but before paging, so it covers every matching
            // customer and not just this page.
            int totalRecords = customersQuery.Count();

            // ToList fetches only the requested page, for example rows 41 to 60 for page 3 with 20
            // rows. The projection after it runs in memory, which lets it call string.Join,
            // CountryCodeHelper and ToShortDateString. The outer Select is lazy, so each Max below
            // runs the projection again.
            var jsonData = customersQuery.Skip((page - 1) * rows).Take(rows).ToList().Select(c => new
            {
                Id = c.Customer.Id,
                Name = c.Customer.Name,
                UsersCount = c.UsersCount,
                TicketsCount = c.TicketsCount,
                NumberOfOpenedTickets = c.NumberOfOpenedTickets,
                NumberOfClosedTickets = c.NumberOfClosedTickets,
                Location = c.Customer.Location,
                StreetNo = c.Customer.StreetNo,
                City = c.Customer.City,
                PostalCode = c.Customer.PostalCode,
                Image = c.Customer.Image != null,
                Telephones = string.Join(", ", c.Customer.Phones.OrderBy(x => x.Index).Select(x => x.Phone)),
                Emails = string.Join(";", c.Customer.Emails.OrderBy(x => x.Index).Select(x => x.Email)),
                Web = c.Customer.Web,
                Domain = string.Join(", ", c.Customer.EmailDomains.Select(sl => sl.Domain)),
                TimeZone = c.Customer.TimeZone.DisplayName,
                CountryName = c.Customer.CountryCode != null && CountryCodeHelper.CountryCodeExist(c.Customer.CountryCode) ? CountryCodeHelper.GetCountryName(c.Customer.CountryCode) : "",
                Disabled = c.Customer.Disabled,
                Groups = c.Customer.CustomerGroups.Select(s => new { s.Id, s.Name, s.Color }),
                Tags = c.Customer.CustomerTags.Select(sl => new { sl.Tag.Id, sl.Tag.BackgroundColor, sl.Tag.BorderColor, sl.Tag.Name, sl.Tag.TextColor, sl.Tag.NameLower }),
                CustomerFields = c.Customer.CustomerFieldData.Select(sl => new
                {
                    Id = sl.CustomerField.FieldType.ToString() + "-" + sl.CustomerFieldId,
                    CustomFieldType = (int?)sl.CustomerField.CustomFieldType,
                    CheckBoxValue = sl.CheckBoxValue,
                    TextBoxValue = sl.TextBoxValue,
                    DoubleValue = sl.DoubleValue,
                    LongValue = sl.LongValue,
                    DateValue = sl.DateValue.HasValue ? sl.DateValue.Value.ToShortDateString() : null,
                    SelectValue = sl.CustomerFieldItem?.Title
                })
            });

            // The user's saved columns decide which width entries are produced and in what order.
            var tregistrySettings = _customerService.ColumnsForUser(user.UserProviderKey);

            var dict = new Dictionary<string, int?>();

            foreach (var col in tregistrySettings)
            {
                // count stays null and key stays empty for a column type with no matching case, so
                // no entry is added for it.
                int? count = null;
                string key = "";

                switch (col.FieldType)
                {
                    case CustomerGridFieldTypeEnum.Domain:
                        key = "Domain";
                        // Max over an empty page gives null, and ?? 0 then falls back to the
                        // header length. For example, a header length of 6 and a longest domain of
                        // 12 characters give 12.
                        count = Math.Max("Domain".Length, jsonData?.Max(mx => mx.Domain?.Length) ?? 0);
                        break;
                    case CustomerGridFieldTypeEnum.Email:
                        key = "Emails";
                        count = Math.Max(LocalResources.Customer.Index.Email.Length, jsonData?.Max(mx => mx.Emails?.Length) ?? 0);
                        break;
                    case CustomerGridFieldTypeEnum.Name:
                        key = "Name";
                        count = Math.Max(LocalResources.Customer.Index.Name.Length, jsonData?.Max(mx => mx.Name?.Length) ?? 0);
                        break;
                    case CustomerGridFieldTypeEnum.Phone:
                        key = "Telephones";
                        count = Math.Max(LocalResources.Customer.Index.Phone.Length, jsonData?.Max(mx => mx.Telephones?.Length) ?? 0);
                        break;
                    case CustomerGridFieldTypeEnum.Disabled:
                        key = "Disabled";
                        // The Disabled column width is fixed at the length of "Active", which is
                        // 6.
                        count = Math.Max("Active".Length, 0);
                        break;
                    case CustomerGridFieldTypeEnum.Tags:
                        key = "Tags";
                        // Tags are measured as their names joined with ", ", the same way the grid
                        // shows them.
                        count = Math.Max(LocalResources.Customer.Index.Tags.Length, jsonData?.Max(mx => string.Join(", ", mx.Tags?.Select(sl => sl.Name))?.Length) ?? 0);
                        break;
                    case CustomerGridFieldTypeEnum.TicketsCount:
                        key = "TicketsCount";
                        // This compares the header length with the largest ticket count itself,
                        // not with the count's digit length.
                        count = Math.Max(LocalResources.Customer.Index.NumberOfTickets.Length, jsonData?.Max(mn => (int?)mn.TicketsCount) ?? 0);
                        break;
                    case CustomerGridFieldTypeEnum.Groups:
                        key = "Groups";
                        count = Math.Max(LocalResources.Customer.Index.NumberOfTickets.Length, jsonData?.Max(mx => string.Join(", ", mx.Groups?.Select(s => s.Name))?.Length) ?? 0);
                        break;
                    case CustomerGridFieldTypeEnum.TimeZone:
                        key = "TimeZone";
                        count = Math.Max("TimeZone".Length, jsonData?.Max(mx => mx.TimeZone?.Length) ?? 0);
                        break;
                    case CustomerGridFieldTypeEnum.UsersCount:
                        key = "UsersCount";
                        count = Math.Max(LocalResources.Customer.Index.Users.Length, jsonData?.Max(mn => (int?)mn.UsersCount) ?? 0);
                        break;
                    case CustomerGridFieldTypeEnum.Www:
                        key = "Web";
                        count = Math.Max(LocalResources.Customer.Index.Web.Length, jsonData?.Max(mx => mx.Web?.Length) ?? 0);
                        break;
                    case CustomerGridFieldTypeEnum.City:
                        key = "City";
                        count = Math.Max(LocalResources.Customer.Index.City.Length, jsonData?.Max(mx => mx.City?.Length) ?? 0);
                        break;
                    case CustomerGridFieldTypeEnum.StreetNumber:
                        key = "StreetNo";
                        count = Math.Max(LocalResources.Customer.Index.StreetNo.Length, jsonData?.Max(mx => mx.StreetNo?.Length) ?? 0);
                        break;
                    case CustomerGridFieldTypeEnum.PostalCode:
                        key = "PostalCode";
                        count = Math.Max(LocalResources.Customer.Index.PostalCode.Length, jsonData?.Max(mx => mx.PostalCode?.Length) ?? 0);
                        break;
                    case CustomerGridFieldTypeEnum.Custom:
                        // The key uses the same "FieldType-CustomerFieldId" format as the Id of
                        // each projected custom field, so the client can pair a width with its
                        // cells.
                        key = col.FieldType.ToString() + "-" + col.CustomerFieldId;

                        // A Date field gets only its title length. The other types take the
                        // longest matching value on the page. A type with no case here leaves
                        // count null.
                        switch (col.CustomerField.CustomFieldType)
                        {
                            case CustomFieldTypeEnum.Date:
                                count = col.CustomerField.CustomFieldTitle.Length;
                                break;
                            case CustomFieldTypeEnum.DateTime:
                                // Customers without this field add nothing. If no row has it, Max
                                // returns null.
                                count = jsonData?.SelectMany(sl => sl.CustomerFields).Where(wh => wh.Id == col.FieldType.ToString() + "-" + col.CustomerFieldId).Max(mx => mx.DateValue?.Length);
                                break;
                            case CustomFieldTypeEnum.Decimal:
                            case CustomFieldTypeEnum.Domain:
                            case CustomFieldTypeEnum.Email:
                            case CustomFieldTypeEnum.Textbox:
                                count = jsonData?.SelectMany(sl => sl.CustomerFields).Where(wh => wh.Id == col.FieldType.ToString() + "-" + col.CustomerFieldId).Max(mx => mx.TextBoxValue?.Length);
                                break;
                            case CustomFieldTypeEnum.Numeric:
                                // The width is the digit length of the long value. For example,
                                // 12345 gives 5, and rows with no value are skipped.
                                count = jsonData?.SelectMany(sl => sl.CustomerFields).Where(wh => wh.Id == col.FieldType.ToString() + "-" + col.CustomerFieldId)
                                    .Max(mx => (mx.LongValue == null ? (int?)null : mx.LongValue.ToString().Length));
                                break;
                            case CustomFieldTypeEnum.Money:
                                // The double is measured after ToString under the current culture.
                                // For example, 1234.5 gives 6.
                                count = jsonData?.SelectMany(sl => sl.CustomerFields).Where(wh => wh.Id == col.FieldType.ToString() + "-" + col.CustomerFieldId)
                                   .Max(mx => (mx.DoubleValue == null ? (int?)null : mx.DoubleValue.ToString().Length));
                                break;
                            case CustomFieldTypeEnum.DropDown:
                                count = jsonData?.SelectMany(sl => sl.CustomerFields).Where(wh => wh.Id == col.FieldType.ToString() + "-" + col.CustomerFieldId).Max(mx => mx.SelectValue?.Length);
                                break;
                        }

                        // The width is never shorter than the field title, and a null count counts
                        // as 0.
                        count = Math.Max(col.CustomerField.CustomFieldTitle.Length, count.HasValue ? count.Value : 0);
                        break;
                    // A CountryCode column leaves the key empty, so it gets no width entry.
                    case CustomerGridFieldTypeEnum.CountryCode:
                        break;
                }

                if (!string.IsNullOrEmpty(key))
                {
                    // Add throws if two configured columns produce the same key.
                    dict.Add(key, count);
                }
            }

            var max = 50;

            // ToList takes a snapshot first, because writing through the indexer while enumerating
            // the dictionary itself would throw.
            foreach (var x in dict.Where(w => w.Key != "CheckboxOptions").ToList())
            {
                dict[x.Key] = max;
            }

            // The total is the page count rounded up, so 45 records at 20 rows give 3. minValue is
            // the smallest non-null width, or null when no column produced an entry. AllowGet lets
            // the grid fetch this data with GET requests.
            return Json(new
            {
                page,
                total = Math.Ceiling((Double)totalRecords / rows),
                records = totalRecords,
                rows = jsonData,
                userdata = dict,
                minValue = dict.Where(mn => mn.Value.HasValue).Min(mn => mn.Value)
            }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Walks a dotted path such as "Customer.Name" one segment at a time, case-insensitively,
        /// over public instance properties and fields. Returns false for null, blank or any unknown segment,
        /// so only real member chains are accepted.
        /// </summary>
        private static bool IsSortablePropertyPath(Type type, string path)
        {
            // A null or blank path is rejected before Split, so an empty sort column never reaches
            // the dynamic ordering.
            if (string.IsNullOrWhiteSpace(path))
            {
                return false;
            }

            // Each segment is looked up on the type that the previous segment resolved to. For
            // "Customer.Name", Name is found on the type of Customer. Trim lets spaces around the
            // dots through.
            foreach (var part in path.Split('.'))
            {
                // CustomerAndUsersCount holds its values in fields, the entities in properties.
                var member = type.GetMember(part.Trim(), MemberTypes.Property | MemberTypes.Field, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase).FirstOrDefault();
                // Any segment that is not a public instance property or field rejects the whole
                // path.
                if (member == null)
                {
                    return false;
                }
                // The walk moves on to the member's declared type, so nested paths of any depth
                // resolve one level at a time.
                type = member is PropertyInfo property ? property.PropertyType : ((FieldInfo)member).FieldType;
            }

            // Only member names are checked, so a path that ends on a navigation object also
            // passes.
            return true;
        }
    }
}

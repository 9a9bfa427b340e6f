/*
 * Builds the data and forms behind the customer screens, in a controller whose attributes name the
 * Operator and Administrator roles: a paged grid feed plus create, edit, clone, static-form and
 * message-customization partial views. The grid action reads the signed-in user's saved filter and
 * visible-column settings, flattens one page of customers into anonymous rows, measures the
 * longest text per visible column, and returns rows and widths together in one serialized string.
 * The form actions first reset the controller's CurrentCustomer (several also clear ModelState),
 * then fill a CustomerModel and ViewBag entries such as Title, TimeZone and Users before rendering
 * a partial view. Edit paths rebuild each custom field from its definition and stored value,
 * choosing where the value is read from by the field's type GUID and deciding whether it is
 * enabled by role.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Requestor.Application.Core;
using Requestor.Application.Core.Network;
using Requestor.Application.Interfaces.DataParameters;
using Requestor.Application.Interfaces.Generics;
using Requestor.Application.Security;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using RequestorWebMVC.Message;
using SysAdminToolkit.Core.Controllers;
using System.Text;
using Requestor.Application.Core.Network.Enumerations;
using Requestor.Application.Core.Utils;
using Requestor.Application.Interfaces;
using Requestor.Application.Interfaces.CustomerFilter;
using Requestor.Application.Interfaces.Repositories;
using Requestor.Application.Interfaces.Resources;
using Requestor.Application.Interfaces.Specifications;
using Requestor.Application.Interfaces.Specifications.Generic;
using Requestor.Application.TransactionalMail;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Attributes;
using Requestor.Application.Interfaces.Users;
using RequestorWebMVC.Models.Membership;
using RequestorWebMVC.Resources;
using Trirand.Web.Mvc;
using System.Configuration;
using Requestor.Application.Core.ExtensionMethods;
using Requestor.Application.Core.Notifications;
using RequestorWebMVC.Models.Customers;
using Requestor.Application.Core.Users;
using RequestorWebMVC.Models.Tickets;
using Newtonsoft.Json;

namespace RequestorWebMVC.Controllers
{
    [RequestorWebMVC.Models.Attributes.ExtendedAuthorize(Roles = "Operator,Administrator")]
    [RequestorModuleAuthorize]
    public partial class CustomersController : AccountBaseController
    {

        #region Grid

        #region GetJSonCustomerData

        /// <summary>
        /// Returns one page of customers for the grid as JSON, together with per-column widths.
        /// Control runs in order: resolve the user, fall back to their saved filter when no model
        /// is posted, fetch the page, and project each customer into a flat anonymous row. It then
        /// takes one of two branches: with rows it measures the longest value of every visible
        /// column, and without rows it uses a fixed width of 25. Both branches fill the same
        /// 18-slot width array, and the last step wraps the rows text and the widths into one
        /// string value.
        /// </summary>
        public JsonResult GetJSonCustomerData(CustomerFilterModel model)
        {
            // The user record carries both the saved customer filter and the saved grid column
            // settings, and every step below depends on it.
            var user = AppServicesHelper.UserServices.GetUserWithDetail(UserName);

            // An unknown user gets an empty JSON array rather than the temp/col wrapper the rest
            // of the method returns, so the client sees a different shape in this case.
            if (!user.HasValue)
                return Json(new List<CustomerDataForJson>(),JsonRequestBehavior.AllowGet);

            // When no filter was posted, for example on a first grid load, the user's stored
            // filter is mapped into a CustomerFilterModel. With no stored filter a default model
            // is used, so the sort, page and row-count values read below always come from some
            // model.
            if (model == null)
                model = user.Value.Detail.CustomerFilter != null
                        ? ObjectMapper.GetObject<CustomerFilterModel>(user.Value.Detail.CustomerFilter)
                        : new CustomerFilterModel();

            var Customer = model;
            int max;

            string y = "";
            
            // Column visibility comes from the user's saved settings, not from the request. Each
            // boolean here decides whether a width is measured for that column and whether a
            // formatted cell is emitted for it.
            var visibleColumn = ObjectMapper.GetObject<CustomerGridColumn>(user.Value.Detail.CustomerGridColumns);
            // Sort index, page and rows per page all come from the same filter model. The total
            // row count used for paging is read later from customers.TotalRows.
            var customers = AppServicesHelper.CustomerListService.GetCustomersList(UserName, Customer, model.SortIdx, model.Page, model.RowNum, out max);

            // Flattens every customer into one row before any measuring, so widths and cells read
            // the same strings. Phones are joined with ", " and emails with ";" in their stored
            // Index order; phones indexed 1 "555-1" and 0 "555-0" become "555-0, 555-1". Country
            // stays blank unless a code is present and known to CountryCodeHelper. Each
            // custom-field value gets an Id built as field type plus "-" plus field id. The column
            // lookup later builds the same key shape, so the two must stay in step.
            var customerList = customers.Customers.Select(c => new
                {
                    c.Customer.Id,
                    c.Customer.Name,
                    c.UsersCount,
                    c.TicketsCount,
                    c.NumberOfOpenedTickets,
                    c.NumberOfClosedTickets,
                    c.Customer.Location,
                    c.Customer.StreetNo,
                    c.Customer.City,
                    c.Customer.PostalCode,
                    Image = c.Customer.Image != null,
                    Telephones = string.Join(", ", c.Customer.Phones.OrderBy(x => x.Index).Select(x => x.Phone)),
                    Emails = string.Join(";", c.Customer.Emails.OrderBy(x => x.Index).Select(x => x.Email)),
                    c.Customer.Web,
                    Domain = string.Join(", ", c.Customer.EmailDomains.Select(sl => sl.Domain)),
                    TimeZone = c.Customer.TimeZone.DisplayName,
                    Country = (c.Customer.CountryCode != null && CountryCodeHelper.CountryCodeExist(c.Customer.CountryCode))
                                   ? CountryCodeHelper.GetCountryName(c.Customer.CountryCode)
                                   : "",
                    c.Customer.Disabled,
                    Groups = c.Customer.CustomerGroups.Select(s => new {s.Id, s.Name, s.Color}),
                    Tags = c.Customer.CustomerTags.Select(sl => new { sl.Tag.Id, sl.Tag.BackgroundColor, sl.Tag.BorderColor, sl.Tag.Name, sl.Tag.TextColor, sl.Tag.NameLower }),
                    CustomerFields = c.Customer.CustomerFieldData.Select(sl => new
                        {
                            Id = sl.CustomerField.FieldType + "-" + sl.CustomerFieldId,
                            CustomFieldType = sl.CustomerField.CustomFieldType != null ? (int) sl.CustomerField.CustomFieldType:default(int?),
                            CheckBoxValue = sl.CheckBoxValue,
                            TextBoxValue = sl.TextBoxValue,
                            DoubleValue = sl.DoubleValue,
                            LongValue = sl.LongValue,
                            DateValue = sl.DateValue != null ? sl.DateValue.Value.ToShortDateString() : null,
                            SelectValue = sl.CustomerFieldItem != null ? sl.CustomerFieldItem.Title : null
                        })
                }).ToList();

            // Holds one width per fixed grid column, in this order: id, name, users, tickets,
            // open, closed, location, street, city, postal code, time zone, telephones, emails,
            // web, domain, country, group, tags. A hidden column gets 0. The client receives this
            // array as col, and the cell builder below reads slots 0, 4, 5, 6 and 15 by position.
            // The order and the count of 18 therefore cannot change unless both places change
            // together.
            object[] cc = new object[18];

            // The measuring branch runs only when the page returned rows, because Max and First
            // over an empty sequence would have nothing to read.
            if (customers.Customers.Any())
            {
                //format width of columns
                var domainLength = customerList.Max(mx => mx.Domain?.Length);
                // Max over int? skips nulls and yields null only when every value is null. Such a
                // null width is passed on to the formatter as a null length.
                var emailsLength = customerList.Max(mx => mx.Emails?.Length);
                // Widths are text lengths, so the names "Acme" and "Globex Corp" give a name width
                // of 11.
                var customerLength = customerList.Max(mx => mx.Name?.Length);
                var telephonesLength = customerList.Max(mx => mx.Telephones?.Length);
                // Tag width is the longest comma-joined list of one customer's tag names, matching
                // the joined text shown in the tags cell; the tags "VIP" and "EU" give "VIP, EU",
                // width 7.
                var tagsLength = customerList.Max(mx => string.Join(", ", mx.Tags?.Select(sl => sl.Name))?.Length);
                // Counts are measured by their decimal text, so a ticket count of 1500 contributes
                // 4.
                var ticketsLength = customerList.Max(mx => mx?.TicketsCount.ToString().Length);
                var groupsLength = customerList.Max(mx => string.Join(", ", mx.Groups?.Select(s => s.Name))?.Length);
                var timezoneLength = customerList.Max(mx => mx.TimeZone?.Length);
                var usersLength = customerList.Max(mx => mx?.UsersCount.ToString().Length);
                var webLength = customerList.Max(mx => mx.Web?.Length);
                var cityLength = customerList.Max(mx => mx.City?.Length);
                var streetLength = customerList.Max(mx => mx.StreetNo?.Length);
                var zipLength = customerList.Max(mx => mx.PostalCode?.Length);

                // Custom-field widths pool the values of every custom field of every row on the
                // page. This gives one width per value kind (date, text, integer, double, select
                // title) rather than one per field. Checkbox cells below use a fixed width of 5
                // instead.
                var dateLength = customerList.SelectMany(sl => sl.CustomerFields).Max(mx => mx.DateValue?.Length);
                var textLength = customerList.SelectMany(sl => sl.CustomerFields).Max(mx => mx.TextBoxValue?.Length);
                // Numbers are measured by their ToString text, so a LongValue of 42000 counts 5.
                var longLength = customerList.SelectMany(sl => sl.CustomerFields).Max(mx => mx.LongValue?.ToString().Length);
                var doubleLength = customerList.SelectMany(sl => sl.CustomerFields).Max(mx => mx.DoubleValue?.ToString().Length);
                // In the custom-field cells, the value kind is chosen from the column settings'
                // FieldType and CustomFieldType, not from each field. Default reads the date and
                // Text reads the text box; after that come checkbox, integer, double and select in
                // turn, and any other combination yields null. A field is found by the key
                // FieldType + "-" + column value, so a column value of 12 matches the field whose
                // key ends in "-12". Columns whose customer has no such field add no cell.
                var selectLength = customerList.SelectMany(sl => sl.CustomerFields).Max(mx => mx.SelectValue?.Length);

                // The ii counter fills slots strictly in sequence. Inserting a line here shifts
                // every later slot and breaks the positional reads of cc in the cell builder.
                int ii = 0;
                // The id width is the text length of the id with the most digits, found by sorting
                // on digit count and taking the first; for ids 7 and 1024 it is 4.
                cc[ii++] = visibleColumn.CustomerId ? customerList.OrderByDescending(mx => mx.Id.ToString().Length).First().Id.ToString().Length : 0;
                cc[ii++] = visibleColumn.Name ? customerLength : 0;
                cc[ii++] = visibleColumn.Users ? usersLength : 0;
                cc[ii++] = visibleColumn.Tickets ? ticketsLength : 0;
                // Open and closed ticket widths use the same sort-and-take-first measure as the id
                // column, so the values 3 and 120 give 3.
                cc[ii++] = visibleColumn.OpenTickets ? customerList.OrderByDescending(mx => mx.NumberOfOpenedTickets.ToString().Length).First().NumberOfOpenedTickets.ToString().Length : 0;
                cc[ii++] = visibleColumn.ClosedTickets ? customerList.OrderByDescending(mx => mx.NumberOfClosedTickets.ToString().Length).First().NumberOfClosedTickets.ToString().Length : 0;
                // Location sorts null as length 0. If every location is null, the first row's
                // Location is null and the slot holds null rather than 0.
                cc[ii++] = visibleColumn.Location ? customerList.OrderByDescending(mx => mx.Location != null ? mx.Location.Length : 0).First().Location?.Length : 0;
                cc[ii++] = visibleColumn.StreetNo ? streetLength : 0;
                cc[ii++] = visibleColumn.City ? cityLength : 0;
                cc[ii++] = visibleColumn.PostalCode ? zipLength : 0;
                cc[ii++] = visibleColumn.Timezone ? timezoneLength : 0;
                cc[ii++] = visibleColumn.Telephones ? telephonesLength : 0;
                cc[ii++] = visibleColumn.Emails ? emailsLength : 0;
                cc[ii++] = visibleColumn.Web ? webLength : 0;
                cc[ii++] = visibleColumn.Domain ? domainLength : 0;
                // Country is always a string after the projection, possibly empty, so a visible
                // country column gets at least 0 here.
                cc[ii++] = visibleColumn.Country ? customerList.OrderByDescending(mx => mx.Country != null ? mx.Country.Length : 0).First().Country?.Length : 0;
                // Group and tag widths reuse the joined-name lengths measured above, so they match
                // the joined text placed in those cells.
                cc[ii++] = visibleColumn.PrimaryGroup ? groupsLength : 0;
                cc[ii++] = visibleColumn.Tags ? tagsLength : 0;

                // Serializes the measured page, with totalrows for paging. isReadOnly resolves as
                // follows: an Operator always gets "0"; otherwise a disabled customer gets "1";
                // otherwise an Administrator gets "0" and anyone else "1". Each cell array holds
                // raw display values first, then one padded value per fixed column (null when
                // hidden), then one value per visible custom field this customer has data for.
                // Reference loops are skipped and nesting is capped at depth 10.
                y = JsonConvert.SerializeObject(new
                {
                    totalrows = customers.TotalRows,
                    rows = customerList.Select(
                        c => new
                        {
                            isReadOnly = RolesHelper.CheckAccess(UserName, ReservedRolesEnum.Operator)
                                             ? "0"
                                             : c.Disabled
                                                   ? "1"
                                                   : RolesHelper.CheckAccess(UserName, ReservedRolesEnum.Administrator)
                                                         ? "0"
                                                         : "1",
                            id = c.Id,
                            cell = new object[]
                                {
                                    c.Name,
                                    Languages.Grid_LabelUser + " (" + c.UsersCount + ") ",
                                    Languages.Grid_LabelTickets + " " + c.TicketsCount,
                                    Languages.Grid_LabelTicketsOpen + " " + c.NumberOfOpenedTickets,
                                    Languages.Grid_LabelTicketsClosed + " " + c.NumberOfClosedTickets,
                                    c.Id, c.Image,
                                    string.Join(", ", c.Groups != null ? c.Groups.Select(s => s.Name).ToList() : new List<string>()),
                                    "",
                                    c.Location, c.StreetNo, c.City, c.PostalCode, c.Telephones, c.Emails, c.Web, c.Domain, 
                                    c.TimeZone,
                                    c.Country,
                                    string.Join(", ", c.Tags != null ? c.Tags.Select(s => s.Name).ToList() : new List<string>()),
                                    "",
                                //custom field and ticket data (formatted for auto column width)
                                visibleColumn.CustomerId ? Formatter.GetFormattedNames(c.Id.ToString(), (int?)cc[0]) : null,
                                visibleColumn.Name ? Formatter.GetFormattedNames(c.Name, customerLength) : null,
                                visibleColumn.Users ? Formatter.GetFormattedNames(c.UsersCount.ToString(), usersLength) : null,
                                visibleColumn.Tickets ? Formatter.GetFormattedNames(c.TicketsCount.ToString(), ticketsLength) : null,
                                visibleColumn.OpenTickets ? Formatter.GetFormattedNames(c.NumberOfOpenedTickets.ToString(), (int?)cc[4]) : null,
                                visibleColumn.ClosedTickets ? Formatter.GetFormattedNames(c.NumberOfClosedTickets.ToString(), (int?)cc[5]) : null,
                                visibleColumn.Location ? Formatter.GetFormattedNames(c.Location, (int?)cc[6]) : null,
                                visibleColumn.StreetNo ? Formatter.GetFormattedNames(c.StreetNo, streetLength) : null,
                                visibleColumn.City ? Formatter.GetFormattedNames(c.City, cityLength) : null,
                                visibleColumn.PostalCode ? Formatter.GetFormattedNames(c.PostalCode, zipLength) : null,
                                visibleColumn.Timezone ? Formatter.GetFormattedNames(c.TimeZone, timezoneLength) : null,
                                visibleColumn.Telephones ? Formatter.GetFormattedNames(c.Telephones, telephonesLength) : null,
                                visibleColumn.Emails ? Formatter.GetFormattedNames(c.Emails, emailsLength) : null,
                                visibleColumn.Web ? Formatter.GetFormattedNames(c.Web, webLength) : null,
                                visibleColumn.Domain ? Formatter.GetFormattedNames(c.Domain, domainLength) : null,
                                visibleColumn.Country ? Formatter.GetFormattedNames(c.Country, (int?)cc[15]) : null,
                                visibleColumn.PrimaryGroup ? Formatter.GetFormattedNames(string.Join(", ", c.Groups != null ? c.Groups.Select(s => s.Name).ToList() : new List<string>()), groupsLength) : null,
                                visibleColumn.Tags ? Formatter.GetFormattedNames(string.Join(", ", c.Tags != null ? c.Tags.Select(s => s.Name).ToList() : new List<string>()), tagsLength) : null
                                }.Concat(
                                from mn in visibleColumn.CustomerFields
                                where mn.Value != null
                                let field = c.CustomerFields.FirstOrDefault(wh => wh.Id == visibleColumn.FieldType + "-" + mn.Value)
                                where field != null
                                select
                                visibleColumn.FieldType == CustomerFieldTypeEnum.Default ? Formatter.GetFormattedNames(field != null && field.DateValue != null ? field.DateValue.ToString() : null, dateLength) :
                                visibleColumn.FieldType == CustomerFieldTypeEnum.Text ? Formatter.GetFormattedNames(field != null && field.TextBoxValue != null ? field.TextBoxValue : null, textLength) :
                                visibleColumn.CustomFieldType != null && (visibleColumn.CustomFieldType == CustomFieldTypeEnum.Checkbox && field != null) ?
                                Formatter.GetFormattedNames(field != null && field.CheckBoxValue != null ? field.CheckBoxValue.ToString() : null,5):
                                visibleColumn.CustomFieldType != null && (visibleColumn.CustomFieldType == CustomFieldTypeEnum.Integer && field != null) ? 
                                Formatter.GetFormattedNames(field != null && field.LongValue != null ? field.LongValue.ToString() : null, longLength) :
                                visibleColumn.CustomFieldType != null && (visibleColumn.CustomFieldType == CustomFieldTypeEnum.Double && field != null) ?
                                Formatter.GetFormattedNames(field != null && field.DoubleValue != null ? field.DoubleValue.ToString() : null, doubleLength) :
                                visibleColumn.CustomFieldType != null && (visibleColumn.CustomFieldType == CustomFieldTypeEnum.Select && field != null) ?
                                Formatter.GetFormattedNames(field != null && field.SelectValue != null ? field.SelectValue : null, selectLength) : null).ToArray()
                        })
                }, new JsonSerializerSettings
                    {
                        ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                        MaxDepth = 10,
                    });
            }
            else
            {
                // With no rows there is nothing to measure. Every visible column gets a fixed
                // width of 25 and each hidden one 0, which keeps the col array at 18 slots in the
                // same order.
                int ii = 0;
                cc[ii++] = visibleColumn.CustomerId ? 25 : 0;
                cc[ii++] = visibleColumn.Name ? 25 : 0;
                cc[ii++] = visibleColumn.Users ? 25 : 0;
                cc[ii++] = visibleColumn.Tickets ? 25 : 0;
                cc[ii++] = visibleColumn.OpenTickets ? 25 : 0;
                cc[ii++] = visibleColumn.ClosedTickets ? 25 : 0;
                cc[ii++] = visibleColumn.Location ? 25 : 0;
                cc[ii++] = visibleColumn.StreetNo ? 25 : 0;
                cc[ii++] = visibleColumn.City ? 25 : 0;
                cc[ii++] = visibleColumn.PostalCode ? 25 : 0;
                cc[ii++] = visibleColumn.Timezone ? 25 : 0;
                cc[ii++] = visibleColumn.Telephones ? 25 : 0;
                cc[ii++] = visibleColumn.Emails ? 25 : 0;
                cc[ii++] = visibleColumn.Web ? 25 : 0;
                cc[ii++] = visibleColumn.Domain ? 25 : 0;
                cc[ii++] = visibleColumn.Country ? 25 : 0;
                cc[ii++] = visibleColumn.PrimaryGroup ? 25 : 0;
                cc[ii++] = visibleColumn.Tags ? 25 : 0;
                
                // customerList is empty here, so the row projection never runs and the serialized
                // text is just an empty rows array. Unlike the other branch, no totalrows value is
                // written.
                y = JsonConvert.SerializeObject(new
                {
                    rows = customerList.Select(
                    c => new
                    {
                        isReadOnly = RolesHelper.CheckAccess(UserName, ReservedRolesEnum.Operator)
                                         ? "0"
                                         : c.Disabled
                                               ? "1"
                                               : RolesHelper.CheckAccess(UserName, ReservedRolesEnum.Administrator)
                                                     ? "0"
                                                     : "1",
                        id = c.Id,
                        cell = new object[]
                            {
                                c.TicketsCount,
                                c.Name,
                                Languages.Grid_LabelUser + " (" + c.UsersCount + ") ",
                                Languages.Grid_LabelTickets + " " + c.TicketsCount,
                                Languages.Grid_LabelTicketsOpen + " " + c.NumberOfOpenedTickets,
                                Languages.Grid_LabelTicketsClosed + " " + c.NumberOfClosedTickets,
                                c.Id, c.Image,
                                string.Join(", ", c.Groups != null ? c.Groups.Select(s => s.Name).ToList() : new List<string>()),
                                "",
                                c.Location, c.StreetNo, c.City, c.PostalCode, c.Telephones, c.Emails, c.Web, c.Domain, c.TimeZone,
                                c.Country,
                                string.Join(", ", c.Tags != null ? c.Tags.Select(s => s.Name).ToList() : new List<string>()),
                                "",
                            //custom field and ticket data (formatted for auto column width)
                            visibleColumn.CustomerId ? Formatter.GetFormattedNames(c.Id.ToString(), 25) : null,
                            visibleColumn.Name ? Formatter.GetFormattedNames(c.Name, 25) : null,
                            visibleColumn.Users ? Formatter.GetFormattedNames(c.UsersCount.ToString(), 25) : null,
                            visibleColumn.Tickets ? Formatter.GetFormattedNames(c.TicketsCount.ToString(), 25) : null,
                            visibleColumn.OpenTickets ? Formatter.GetFormattedNames(c.NumberOfOpenedTickets.ToString(), 25) : null,
                            visibleColumn.ClosedTickets ? Formatter.GetFormattedNames(c.NumberOfClosedTickets.ToString(), 25) : null,
                            visibleColumn.Location ? Formatter.GetFormattedNames(c.Location, 25) : null,
                            visibleColumn.StreetNo ? Formatter.GetFormattedNames(c.StreetNo, 25) : null,
                            visibleColumn.City ? Formatter.GetFormattedNames(c.City, 25) : null,
                            visibleColumn.PostalCode ? Formatter.GetFormattedNames(c.PostalCode, 25) : null,
                            visibleColumn.Timezone ? Formatter.GetFormattedNames(c.TimeZone, 25) : null,
                            visibleColumn.Telephones ? Formatter.GetFormattedNames(c.Telephones, 25) : null,
                            visibleColumn.Emails ? Formatter.GetFormattedNames(c.Emails, 25) : null,
                            visibleColumn.Web ? Formatter.GetFormattedNames(c.Web, 25) : null,
                            visibleColumn.Domain ? Formatter.GetFormattedNames(c.Domain, 25) : null,
                            visibleColumn.Country ? Formatter.GetFormattedNames(c.Country, 25) : null,
                            visibleColumn.PrimaryGroup ? Formatter.GetFormattedNames(string.Join(", ", c.Groups != null ? c.Groups.Select(s => s.Name).ToList() : new List<string>()), 25) : null,
                            visibleColumn.Tags ? Formatter.GetFormattedNames(string.Join(", ", c.Tags != null ? c.Tags.Select(s => s.Name).ToList() : new List<string>()), 25) : null,
                                }.Concat(
                                    from mn in visibleColumn.CustomerFields
                                    where mn.Value != null
                                    let field = c.CustomerFields.FirstOrDefault(wh => wh.Id == visibleColumn.FieldType + "-" + mn.Value)
                                    where field != null
                                    select
                                   visibleColumn.FieldType == CustomerFieldTypeEnum.Default ? Formatter.GetFormattedNames(field != null && field.DateValue != null ? field.DateValue.ToString() : null, 25) :
                                   visibleColumn.FieldType == CustomerFieldTypeEnum.Text ? Formatter.GetFormattedNames(field != null && field.TextBoxValue != null ? field.TextBoxValue : null, 25) :
                                   visibleColumn.CustomFieldType != null && (visibleColumn.CustomFieldType == CustomFieldTypeEnum.Checkbox && field != null) ? Formatter.GetFormattedNames(field != null && field.CheckBoxValue != null ? field.CheckBoxValue.ToString() : null, 25) :
                                   visibleColumn.CustomFieldType != null && (visibleColumn.CustomFieldType == CustomFieldTypeEnum.Integer && field != null) ? Formatter.GetFormattedNames(field != null && field.LongValue != null ? field.LongValue.ToString() : null, 25) :
                                   visibleColumn.CustomFieldType != null && (visibleColumn.CustomFieldType == CustomFieldTypeEnum.Double && field != null) ? Formatter.GetFormattedNames(field != null && field.DoubleValue != null ? field.DoubleValue.ToString() : null, 25) :
                                   visibleColumn.CustomFieldType != null && (visibleColumn.CustomFieldType == CustomFieldTypeEnum.Select && field != null) ? Formatter.GetFormattedNames(field != null && field.SelectValue != null ? field.SelectValue : null, 25) : null).ToArray()
                    })
                }, new JsonSerializerSettings
                {
                    ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                    MaxDepth = 10,
                });
            }

            // Json serializes the composed text as one string value. The client therefore receives
            // a quoted string holding "{ temp:<rows>, col:[...] }", with temp and col unquoted,
            // and must parse that inner text itself. For widths 4 and 11 followed by zeros, the
            // col part reads "[4,11,0,...]". AllowGet lets the grid fetch this over GET.
            return Json("{ temp:" + y + ", col:"+JsonConvert.SerializeObject(cc,Formatting.None)+"}", JsonRequestBehavior.AllowGet);
        }

        #endregion

        #endregion

         /// <summary>
         /// Serves a blank create form. ModelState is cleared so values from an earlier post are
         /// not echoed into the empty CustomerModel, and CurrentCustomer is reset so no customer
         /// selected earlier stays attached to the new form.
         /// </summary>
         public ActionResult GetCreateStaticForm()
        {
            ModelState.Clear();
            CurrentCustomer = null;
            return PartialView("_Create", new CustomerModel());
        }

        /// <summary>
        /// Works like the blank create form, but also supplies ViewBag.Users, a select list in
        /// which each user name serves as both value and label.
        /// </summary>
        public ActionResult SelectCreateStaticForm()
        {
            ModelState.Clear();
            CurrentCustomer = null;
            var users = AppServicesHelper.UserServices.GetAllUsers().Select(u => new { Id = u.User.UserName, Text = u.User.UserName });
            ViewBag.Users = new SelectList(users, "Id", "Text");

            return PartialView("_Create", new CustomerModel());
        }

        /// <summary>
        /// Builds the failure reply for a badly formatted phone entry: Result "0" plus the
        /// localized warning with the entry's index substituted, so index 2 fills the placeholder
        /// with 2. A JsonResult built this way keeps MVC's default of refusing GET requests.
        /// </summary>
        private static JsonResult GetPhoneNumberFormatMessage(int index)
        {
            return new JsonResult
            {
                Data = new
                {
                    Result = "0",
                    Message = string.Format(Languages.WarnWrongFormatTelephone, index)
                }
            };
        }

        /// <summary>
        /// Same reply shape, with the email warning text and the offending email entry's index.
        /// </summary>
        private static JsonResult GetEmailFormatMessage(int index)
        {
            return new JsonResult
            {
                Data = new
                {
                    Result = "0",
                    Message = string.Format(Languages.WarnWrongFormatEmail, index)
                }
            };
        }

        /// <summary>
        /// Same reply shape, with the email-domain warning text and the offending domain entry's
        /// index.
        /// </summary>
        private static JsonResult GetDomainEmailFormatMessage(int index)
        {
            return new JsonResult
            {
                Data = new
                {
                    Result = "0",
                    Message = string.Format(Languages.WarnWrongFormatEmailDomain, index)
                }
            };
        }

        /// <summary>
        /// Builds the edit form for an existing customer when an id is given, otherwise a create
        /// form. The edit path maps the customer into a CustomerModel and fills emails, phones,
        /// groups, descriptions and custom fields. It then adds a suffix to the name for the title
        /// and fills portal and API-key ViewBag data before rendering "_Edit". The create path
        /// returns an empty model with enabled groups and select-field options, rendered as
        /// "_CreateCookieAdmin" for a static form and "_Create" otherwise.
        /// </summary>
        private ActionResult GetCustomerForm(int? id, bool isStaticForm, bool renameTitle = false)
        {
            // When UserHasAccess returns true for this id, the caller is sent back to the customer
            // list instead of getting the form. With no id the check is skipped.
            if (id.HasValue && UserHasAccess(UserName, id))
                return Redirect(Url.Action("Customers", "Accounts"));

            // Reset before either branch, so neither form carries a customer selected earlier.
            CurrentCustomer = null;

            string timeZoneId;
            if (id.HasValue)
            {
                // A customer that cannot be found also redirects to the list rather than rendering
                // an empty edit form.
                var customer = GetCustomer(id);

                if (customer == null)
                    return Redirect(Url.Action("Customers", "Accounts"));

                // The IANA time zone id is read here and handed to the view later through
                // ViewBag.TimeZone.
                timeZoneId = customer.TimeZone.IanaID;

                var csmodel = ObjectMapper.GetObject<CustomerModel>(customer);

                // The country name is looked up by code in the full country list; an unmatched or
                // missing code shows as an empty string.
                var country = CountriesService.GetCountriesList().FirstOrDefault(x => x.Code == customer.CountryCode);

                csmodel.ChoosenCountry = country == null ? "" : country.Name;
                // Every group the customer already belongs to is offered pre-checked.
                csmodel.CustomerGroups =
                from s in customer.CustomerGroups
                select new OptionModel { Checked = true, Text = s.Name, Value = s.Id.ToString() };

                //Create dummy item on Emails and Phones
                if (customer.Phones.Count == 0)
                    customer.Phones.Add(new CustomerPhone());

                // The email arrays below are built after this step, so a customer with no stored
                // email (or phone, above) shows one blank input.
                if (customer.Emails.Count == 0)
                    customer.Emails.Add(new CustomerEmail());

                // Emails and phones follow their stored Index order, so the inputs appear in the
                // order they were saved.
                csmodel.Emails = customer.Emails.OrderBy(x => x.Index).Select(x => x.Email).ToArray();
                csmodel.Phones = customer.Phones.OrderBy(x => x.Index).Select(x => x.Phone).ToArray();
                csmodel.ForUpdate = true;

                // Query for this one customer that tells the description lookup to load its custom
                // fields, image, field data, tags and customer tags along with it.
                Requestor.Application.Interfaces.Generics.ExtendedQuery<Customer> query = new ExtendedQuery<Customer>(q => q.Id == id.Value);
                query.Includes.Add(c => c.CustomerFields);
                query.Includes.Add(c => c.ImageAttachment);
                query.Includes.Add(c => c.CustomerFieldData);
				query.Includes.Add(c => c.CustomerTags);
				query.Includes.Add(c => c.Tags);
                var customerFields = CustomerFieldService.GetCustomerFields(UserName);
                // For each of the user's custom fields, the field-items include is added again,
                // and the data-to-items include is added whenever that field has data. The same
                // expressions can therefore appear several times in the include list.
                customerFields.ToList().ForEach(x =>
                    {
                        query.Includes.Add(c => c.CustomerFields.Select(f => f.CustomerFieldItems));
                        if(x.CustomerFieldData.Any())
                            query.Includes.Add(c => c.CustomerFieldData.Select(f => f.CustomerField.CustomerFieldItems));
                    });
                // Descriptions are fetched through the extended-query filter built above. Only the
                // first returned customer's descriptions are kept; with no result,
                // CustomerFieldDescriptions is left as the mapping set it.
                var customerDescriptions = CustomerDescriptionService.GetCustomerDescriptions(Int32.MaxValue, -1,-1, out int sl,
				    new List<Filter<Customer, dynamic>>{new CustomerExtendedQueryFilter<Customer,int>(query)});
				if (customerDescriptions.Customers.Any())
					csmodel.CustomerFieldDescriptions = customerDescriptions.Customers.First().Customer.CustomerDescriptions;

                //Get customer fields
                var sortedCustomerFields = (from c in customer.Customer.CustomerFields
                                            orderby c.Index
                    select c);
                
                //Get the type of fields
                foreach (var customField in sortedCustomerFields)
                {
                    // One view model per custom field, in ascending Index order. A field whose
                    // type GUID matches no case below still gets a model here, but that model is
                    // never added to the form.
                    var customerFieldDataModel = new CustomerFieldDataModel();
                    // SingleOrDefault expects at most one data row per field and throws if a
                    // customer holds two.
                    var customerFieldData =
                        customer.Customer.CustomerFieldData.SingleOrDefault(
                            x => x.CustomFieldId == customField.Id);
                    
					// Enabled depends on grouping. A field in a group is enabled only when stored
					// data exists and the user is Administrator or Operator; it then follows the
					// data's own Enabled flag, with null meaning disabled. A field outside a group
					// is enabled for any Administrator or Operator, whether or not data exists.
					switch (customField.CustomerFieldGroupId.HasValue)
                    {
                        case true:
                            {
                                customerFieldDataModel.Enabled = customerFieldData != null && (RolesHelper.CheckAccess(UserName, ReservedRolesEnum.Administrator)
                                    || RolesHelper.CheckAccess(UserName, ReservedRolesEnum.Operator)) 
                                    ? customerFieldData.Enabled ?? false : false; 
                                break;
                            }

                        default:
                            {
                                customerFieldDataModel.Enabled = (RolesHelper.CheckAccess(UserName, ReservedRolesEnum.Administrator)
                                    || RolesHelper.CheckAccess(UserName, ReservedRolesEnum.Operator));
                                break;
                            }
                    }
                    // The type GUID decides where the stored value is read from: the first case
                    // reads a typed value, the second a select item, the third a date. The shared
                    // properties (name, static flag, mandatory flag, expression, validation
                    // message) are copied the same way in all three cases.
                    switch (customField.FieldTypeGuid)
                    {
                        case "3044D053-690C-49C9-87CC-CC65E891F07B":
                            {
                                var fieldType = customer.Customer.CustomerFieldData.SingleOrDefault(x => x.CustomFieldId == customField.Id);

                                if (fieldType != null)
                                {
                                    // The concrete value kind comes from the stored data's field
                                    // definition. Without stored data, FieldType and FieldValue
                                    // stay unset.
                                    customerFieldDataModel.FieldType = fieldType.CustomerField.CustomFieldType;
                                    // Picks the text by kind: checkbox, double and integer use
                                    // ToString, select uses SelectValue, and anything else uses
                                    // the text box. Decimal formats the double with at most two
                                    // fixed decimals, taking the scale byte of the value converted
                                    // to decimal. For example, 3.5 has scale 1 and prints "3.5",
                                    // 2.0 has scale 0 and prints "2", and 3.14159 is capped at
                                    // "3.14". InvariantCulture keeps the point as the separator.
                                    customerFieldDataModel.FieldValue = customerFieldDataModel.FieldType == CustomFieldTypeEnum.Checkbox ? fieldType.CheckBoxValue.ToString() :
                                        customerFieldDataModel.FieldType == CustomFieldTypeEnum.Double ? fieldType.DoubleValue.ToString() :
                                        customerFieldDataModel.FieldType == CustomFieldTypeEnum.Integer ? fieldType.LongValue.ToString() :
                                        customerFieldDataModel.FieldType == CustomFieldTypeEnum.Decimal ? 
                                            string.Format(CultureInfo.InvariantCulture, "{0:F"+ Math.Min(2,BitConverter.GetBytes(decimal.GetBits((decimal)fieldType.DoubleValue.Value)[3])[2])+"}",
                                            fieldType.DoubleValue) :
                                        customerFieldDataModel.FieldType == CustomFieldTypeEnum.Select ? fieldType.SelectValue : fieldType.TextBoxValue;
                                }

                                customerFieldDataModel.FieldText = customField.Name;
                                // isStaticForm is copied onto every field model; the same flag
                                // later chooses the "STATIC" name suffix.
                                customerFieldDataModel.IsStaticFrom = isStaticForm;
                                customerFieldDataModel.Required = customField.Mandatory;
                                customerFieldDataModel.ForUpdate = true;
                                customerFieldDataModel.CustomerId = id;
                                customerFieldDataModel.FieldExpression = customField.FieldExpression;
                                customerFieldDataModel.ValidationMessage = customField.ValidationMessage;
                                csmodel.CustomerFields.Add(customerFieldDataModel);

                                break;
                            }

                        case "6839EBA2-508F-4998-BF47-4B62025AAAE6":
                            {
                                var fieldType = customer.Customer.CustomerFieldData.SingleOrDefault(x => x.CustomFieldId == customField.Id);

                                if (fieldType != null)
                                {
                                    // For a select field, the stored item id becomes the value and
                                    // the item's title becomes the shown text. FieldType here
                                    // comes from the field definition, not from the stored data.
                                    customerFieldDataModel.FieldValue = fieldType.CustomerFieldItemId.ToString();
                                    customerFieldDataModel.CustomerFieldText = fieldType.CustomerFieldItem.Title;
                                }

                                customerFieldDataModel.FieldType = customField.CustomFieldType;                                
                                customerFieldDataModel.FieldText = customField.Name;
                                customerFieldDataModel.IsStaticFrom = isStaticForm;
                                customerFieldDataModel.Required = customField.Mandatory;
                                customerFieldDataModel.ForUpdate = true;
                                customerFieldDataModel.CustomerId = id;
                                customerFieldDataModel.FieldExpression = customField.FieldExpression;
                                customerFieldDataModel.ValidationMessage = customField.ValidationMessage;

                                csmodel.CustomerFields.Add(customerFieldDataModel);

                                break;
                            }

                        case "E94713FF-598A-49E5-B8A7-5E9288A34375":
                            {
                                var fieldType = customer.Customer.CustomerFieldData.SingleOrDefault(x => x.CustomFieldId == customField.Id);

                                // A stored date is shown through ToCultureString. Stored data
                                // without a date shows as an empty string, and with no stored data
                                // DateValue stays unset.
                                if (fieldType != null)
                                    customerFieldDataModel.DateValue =
                                        fieldType.DateValue.HasValue
                                            ? fieldType.DateValue.ToCultureString()
                                            : string.Empty;

                                customerFieldDataModel.FieldText = customField.Name;
                                customerFieldDataModel.IsStaticFrom = isStaticForm;
                                customerFieldDataModel.Required = customField.Mandatory;
                                customerFieldDataModel.ForUpdate = true;
                                customerFieldDataModel.CustomerId = id;
                                customerFieldDataModel.FieldExpression = customField.FieldExpression;
                                customerFieldDataModel.ValidationMessage = customField.ValidationMessage;
                                csmodel.CustomerFields.Add(customerFieldDataModel);

                                break;
                            }
                        // Any other type GUID drops the field from the form.
                        default:
                            {
                                break;
                            }
                    }
                }

                //cause when we clone a customer and change teh name, we will enter in this code every time
                //so to prevent that, check the title instead. so if the title has been appended with the var, we can skip this otherwise it appends over and over.
                var toBeAdded = Resources.Languages.LabelClone;
                // The check is case-insensitive and looks only for the clone label. "Acme" becomes
                // "Acme - " plus the clone label, and reopening that clone leaves the name as is.
                // With isStaticForm the suffix is "STATIC", which this check does not look for.
                if (!customer.Name.ToLower().Contains(toBeAdded.ToLower())) 
                {
                    customer.Name = string.Concat(customer.Name, " - ", (isStaticForm) ? "STATIC" : Resources.Languages.LabelClone);
                }

                // The title shows the name after any suffix was added above.
                ViewBag.Title = Resources.Languages.LabelCustomerEditTitle + customer.Name;
                ViewBag.TimeZone = timeZoneId;

                SetUserCustomerAssignation(id);

                // The earliest-created attachment whose ReferenceId equals this id supplies the
                // file name shown in the view. With no such attachment, ViewBag.AttachmentFileName
                // stays unset.
                var fileAttachemnt =
                    AppServicesHelper.FileAttachmentService.GetAllForImport(a => a.ReferenceId == id.Value)
                                     .OrderBy(x => x.CreatedOn)
                                     .FirstOrDefault();

                if (fileAttachemnt != null)
                    ViewBag.AttachmentFileName = fileAttachemnt.Name;

                ViewBag.IsQuark = customer.IsQuarkCustomer;
                // The portal counts as active only when a portal security record exists and is
                // enabled.
                ViewBag.IsPortalActive = customer.CustomerPortalSecurity != null && customer.CustomerPortalSecurity.Enabled;

                // Terms path plus id plus a trailing slash, made absolute; id 42 yields the terms
                // path followed by "42/".
                var portalCustomerHierarchyPath = Url.ToAbsolute(string.Concat(ApplicationPath.GetCustomerTermsAndAgreementPath(),
                                                   customer.Id,
                                                   "/"));

                var portalCustomerUrl = Url.ToAbsolute(AppServicesHelper.PortalService.GeneratePortalCustomerUrl(customer.Id));

                // Portal data for the view: the time zone from the PortalTimezone app setting
                // (null when that key is absent), the two absolute URLs, and the caller's IP
                // address.
                var model = new CustomerPortalSecurityModel
                {
                    Timezone = ConfigurationManager.AppSettings["PortalTimezone"],
                    PortalCustomerHierarchyPath = portalCustomerHierarchyPath,
                    ClientIpAddress = Request.ClientIpAddress(),
                    PortalCustomerUrl = portalCustomerUrl
                };

                ViewBag.CustomerPortalSecurity = model;

                // API keys come from a reserved resource value passed through
                // StringHelper.PopularApiKeys. The create path sets ViewBag.APIKeys to an empty
                // string instead.
                var apiKeys =
                    StringHelper.PopularApiKeys(
                        AppServicesHelper.ReservedResourceService.GetValue(
                            ReservedResourceNamesEnum.RequestoAPIKeysOnCompanyDetails));

                ViewBag.APIKeys = apiKeys;

                return PartialView("_Edit", csmodel);
            }

            // A new customer defaults to the IANA zone that matches the server's UTC offset.
            timeZoneId = DateTimeHelper.GetTimeZone(DateTimeHelper.ServerTimeZone.UtcOffset).IanaID;

            // A new model starts with every enabled customer group as an option without Checked
            // set, and exactly one empty email input and one empty phone input.
            var newmodel = new CustomerModel
            {
                ForUpdate = false,
                CustomerGroups = AppServicesHelper.CustomerGroupService.GetAllForImport(x => x.Enabled_).Select(x =>
                        new OptionModel
                        {
                            Value = x.Id.ToString(),
                            Text = x.Name
                        }),
                Emails = new String[] { String.Empty },
                Phones = new String[] { String.Empty }
            };
            if (renameTitle)
            {
                // When the name is still null, string.Concat treats it as empty, giving just " -
                // STATIC" or " - " plus the clone label.
                newmodel.Name = string.Concat(newmodel.Name, " - ", (isStaticForm) ? "STATIC" : Resources.Languages.LabelClone);
            }

            // Same user list as the static create form: each user name serves as both value and
            // label.
            var users = AppServicesHelper.UserServices.GetAllUsers().Select(u => new { Id = u.User.UserName, Text = u.User.UserName });
            ViewBag.Users = new SelectList(users, "Id", "Text");

            // Only select-type fields need option lists on a blank form.
            var customerFields = CustomerFieldService.GetCustomerFields(UserName).Where(wh=>wh.IsSelect());

            List<OptionModel> l;
            foreach (var t in customerFields)
            {
                // Loads that field's items into l. Each blank field model carries only its
                // options, in the order the select fields are returned.
                AppServicesHelper.CustomerFieldItemService.GetCustomerFieldItems(t.Id,out l);
                var csm = new CustomerFieldDataModel {Options = l};
                newmodel.CustomerFields.Add(csm);
            }

            ViewBag.Title = Resources.Languages.LabelCustomerCreateTitle;
            ViewBag.TimeZone = timeZoneId;
            ViewBag.APIKeys = "";

            // Static forms render "_CreateCookieAdmin"; all others render "_Create".
            return PartialView(isStaticForm ? "_CreateCookieAdmin" : "_Create", newmodel);
        }



        /// <summary>
        /// Shows the custom messages of one customer, with the same access and existence redirects
        /// as the edit form. Each stored message goes into the model keyed by its id, with its type
        /// and text as the value, before "_CreateMessages" is rendered.
        /// </summary>
        public ActionResult CustomMessages(int id)
        {
            if (UserHasAccess(UserName, id))
                return Redirect(Url.Action("Customers", "Accounts"));
            pageNumber = 69;
            var customer = GetCustomer(id);

            if (customer == null)
                return Redirect(Url.Action("Customers", "Accounts"));

            // CustomerName labels the page; the messages are filled in below.
            var customModel = new CustomerCustomModel {CustomerName = customer.Name};
            var customMessages = AppServicesHelper.CustomMessageService
                .GetAllForCustomer(customer.Id);

            foreach (var customMessage in customMessages)
            {
                // Keying by message id keeps two messages of the same type apart.
                customModel.Messages.Add(
                    customMessage.Id,
                    new KeyValuePair<CustomMessageTypeEnum, string>(
                        customMessage.CustomMessageType,
                        customMessage.Message));
            }

            ViewBag.Title = Resources.Languages.TitleMessageCustomization;

            return PartialView("_CreateMessages", customModel);
        }

        /// <summary>
        /// Returns Create Form
        /// Available support for the HostedForm (just for this portal)
        /// </summary>
        /// <returns></returns>
        public ActionResult GetCreateForm()
        {
            // Clearing ModelState keeps values from an earlier post out of the empty form.
            ModelState.Clear();
            //reset customer
            CurrentCustomer = null;
            return PartialView("_Create", new CustomerModel());
        }

        /// <summary>
        /// Returns a partial view of the Edit Customer form
        /// Available support for the HostedForm (just for this portal)
        /// </summary>
        /// <param name="customerId">Id of the client</param>
        /// <returns></returns>
        public ActionResult GetEditForm(int? customerId)
        {
            // The static-form flag comes from CustomerKey rather than from a parameter, and is
            // copied onto every custom field model below.
            var isStaticForm = CustomerKey.GetCustomerKeyAsBoolean();
            // Same redirect rule as GetCustomerForm: a true result from UserHasAccess sends the
            // caller to the customer list.
            if (customerId.HasValue && UserHasAccess(UserName, customerId))
                return Redirect(Url.Action("Customers", "Accounts"));

            // A customer that cannot be found redirects to the list as well.
            var customer = GetCustomer(customerId);
            if (customer == null)
                return Redirect(Url.Action("Customers", "Accounts"));

            //Get customer fields
            Requestor.Application.Interfaces.Generics.ExtendedQuery<Customer> query = new ExtendedQuery<Customer>(q => q.Id == customerId.Value);
            query.Includes.Add(c => c.CustomerFields);
            query.Includes.Add(c => c.ImageAttachment);
            query.Includes.Add(c => c.CustomerFieldData);
            query.Includes.Add(c => c.CustomerTags);
            query.Includes.Add(c => c.Tags);
            // Include building is the same as in GetCustomerForm, including the repeated per-field
            // includes.
            var customerFields = CustomerFieldService.GetCustomerFields(UserName);
            customerFields.ToList().ForEach(x => {
                    query.Includes.Add(c => c.CustomerFields.Select(f => f.CustomerFieldItems));
                if (x.CustomerFieldData.Any())
                    query.Includes.Add(c => c.CustomerFieldData.Select(f => f.CustomerField.CustomerFieldItems));
            });
                        
            var customerDescriptions = CustomerDescriptionService.GetCustomerDescriptions(Int32.MaxValue, -1, -1, out int sl,
			    new List<Filter<Customer, dynamic>> {new CustomerExtendedQueryFilter<Customer, int>(query)});
			// Unlike GetCustomerForm, the loaded descriptions replace those on the customer
			// entity, before the customer is mapped into the model below.
			if (customerDescriptions.Customers.Any())
					customer.Customer.CustomerDescriptions=customerDescriptions.Customers.First().Customer.CustomerDescriptions;

            var sortedCustomerFields =
                from c in customer.Customer.CustomerFields
                orderby c.Index
                select c;

            // No blank email or phone entries are added on this path, so a customer without any
            // gets empty arrays.
            var csmodel = ObjectMapper.GetObject<CustomerModel>(customer);


            csmodel.Emails = customer.Emails.OrderBy(x => x.Index).Select(x => x.Email).ToArray();
            csmodel.Phones = customer.Phones.OrderBy(x => x.Index).Select(x => x.Phone).ToArray();
            csmodel.CustomerGroups =
                from s in customer.CustomerGroups
                select new OptionModel { Checked = true, Text = s.Name, Value = s.Id.ToString() };
            csmodel.ForUpdate = true;

            foreach (var customField in sortedCustomerFields)
            {
                var customerFieldDataModel = new CustomerFieldDataModel();
                // Stored data for this field, or null; the grouped-field rule below uses it. At
                // most one row per field is expected.
                var customerFieldData = customer.Customer.CustomerFieldData.SingleOrDefault(x => x.CustomFieldId == customField.Id);
                // Same enabling rule as the full form: grouped fields need stored data and an
                // Administrator or Operator, while ungrouped fields need only the role.
                switch (customField.CustomerFieldGroupId.HasValue)
                {
                    case true:
                        {
                            customerFieldDataModel.Enabled = customerFieldData != null && (RolesHelper.CheckAccess(UserName, ReservedRolesEnum.Administrator)
                                || RolesHelper.CheckAccess(UserName, ReservedRolesEnum.Operator)) 
                                ? customerFieldData.Enabled ?? false : false; 
                            break;
                        }

                    default:
                        {
                            customerFieldDataModel.Enabled = (RolesHelper.CheckAccess(UserName, ReservedRolesEnum.Administrator)
                                || RolesHelper.CheckAccess(UserName, ReservedRolesEnum.Operator));
                            break;
                        }
                }
                switch (customField.FieldTypeGuid)
                {
                    case "3044D053-690C-49C9-87CC-CC65E891F07B":
                        {
                            var fieldType = customer.Customer.CustomerFieldData.SingleOrDefault(x => x.CustomFieldId == customField.Id);

                            if (fieldType != null)
                            {
                                customerFieldDataModel.FieldType = fieldType.CustomerField.CustomFieldType;
                                // Same value selection as the full form, including the two-decimal
                                // cap for Decimal fields; the order of the Decimal and Integer
                                // tests does not change the outcome.
                                customerFieldDataModel.FieldValue = customerFieldDataModel.FieldType == CustomFieldTypeEnum.Checkbox ? fieldType.CheckBoxValue.ToString() :
                                    customerFieldDataModel.FieldType == CustomFieldTypeEnum.Double ? fieldType.DoubleValue.ToString() :
                                    customerFieldDataModel.FieldType == CustomFieldTypeEnum.Decimal ?
                                            string.Format(CultureInfo.InvariantCulture, "{0:F" + Math.Min(2, BitConverter.GetBytes(decimal.GetBits((decimal)fieldType.DoubleValue.Value)[3])[2]) + "}",
                                            fieldType.DoubleValue) :
                                    customerFieldDataModel.FieldType == CustomFieldTypeEnum.Integer ? fieldType.LongValue.ToString() :
                                    customerFieldDataModel.FieldType == CustomFieldTypeEnum.Select ? fieldType.SelectValue : fieldType.TextBoxValue;
                            }

                            customerFieldDataModel.FieldText = customField.Name;
                            customerFieldDataModel.IsStaticFrom = isStaticForm;
                            customerFieldDataModel.Required = customField.Mandatory;
                            customerFieldDataModel.ForUpdate = true;
                            customerFieldDataModel.CustomerId = customerId;
                            customerFieldDataModel.FieldExpression = customField.FieldExpression;
                            customerFieldDataModel.ValidationMessage = customField.ValidationMessage;
                            csmodel.CustomerFields.Add(customerFieldDataModel);

                            break;
                        }

                    case "6839EBA2-508F-4998-BF47-4B62025AAAE6":
                        {
                            var fieldType = customer.Customer.CustomerFieldData.SingleOrDefault(x => x.CustomFieldId == customField.Id);

                            if (fieldType != null)
                            {
                                // A stored select item supplies both the item id as value and its
                                // title as text.
                                customerFieldDataModel.FieldValue = fieldType.CustomerFieldItemId.ToString();
                                customerFieldDataModel.CustomerFieldText = fieldType.CustomerFieldItem.Title;
                            }
                            customerFieldDataModel.FieldType = customField.CustomFieldType;
                            customerFieldDataModel.FieldText = customField.Name;
                            customerFieldDataModel.IsStaticFrom = isStaticForm;
                            customerFieldDataModel.Required = customField.Mandatory;
                            customerFieldDataModel.ForUpdate = true;
                            customerFieldDataModel.CustomerId = customerId;
                            customerFieldDataModel.FieldExpression = customField.FieldExpression;
                            customerFieldDataModel.ValidationMessage = customField.ValidationMessage;
                            csmodel.CustomerFields.Add(customerFieldDataModel);

                            break;
                        }

                    case "E94713FF-598A-49E5-B8A7-5E9288A34375":
                        {
                            // Dates use the same ToCultureString rule as the full form.
                            var fieldType = customer.Customer.CustomerFieldData.SingleOrDefault(x => x.CustomFieldId == customField.Id);

                            if (fieldType != null)
                                customerFieldDataModel.DateValue =
                                    fieldType.DateValue.HasValue
                                        ? fieldType.DateValue.ToCultureString()
                                        : string.Empty;

                            customerFieldDataModel.FieldText = customField.Name;
                            customerFieldDataModel.IsStaticFrom = isStaticForm;
                            customerFieldDataModel.Required = customField.Mandatory;
                            customerFieldDataModel.ForUpdate = true;
                            customerFieldDataModel.CustomerId = customerId;
                            customerFieldDataModel.FieldExpression = customField.FieldExpression;
                            customerFieldDataModel.ValidationMessage = customField.ValidationMessage;
                            csmodel.CustomerFields.Add(customerFieldDataModel);

                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }

            // This path adds no name suffix, portal data or API keys; only the title, the time
            // zone and the customer's flag reach ViewBag.
            var timeZoneId = customer.TimeZone.IanaID;

            SetUserCustomerAssignation(customerId);

            ViewBag.Title = Resources.Languages.LabelCustomerEditTitle + customer.Name;
            ViewBag.TimeZone = timeZoneId;
            ViewBag.IsQuark = customer.IsQuarkCustomer;

            return PartialView("_Edit", csmodel);
        }

        /// <summary>
        /// Returns a PartialView with an save form for a Customer
        /// Available support for the HostedForm (just for this portal)
        /// </summary>
        /// <returns></returns>
        public ActionResult GetSaveForm()
        {
            // Clears ModelState and CurrentCustomer, as the other create actions do.
            ModelState.Clear();
            //Reset customer
            CurrentCustomer = null;

            // Blank model with enabled groups. Unlike the create branch of GetCustomerForm, no
            // email or phone inputs are preset.
            var newmodel = new CustomerModel
                               {
                                   ForUpdate = false,
                                   CustomerGroups = AppServicesHelper.CustomerGroupService.GetAllForImport(x => x.Enabled_).Select(x =>
                                                                                                                                       new OptionModel
                                                                                                                                       {
                                                                                                                                           Value = x.Id.ToString(),
                                                                                                                                           Text = x.Name
                                                                                                                                       })
                               };

            var customerFields = CustomerFieldService.GetCustomerFields(UserName);
            List<OptionModel> l;
            // Only select-type fields get a model here, each carrying just its option list.
            foreach (var t in customerFields.Where(wh=>wh.IsSelect()))
            {
                AppServicesHelper.CustomerFieldItemService.GetCustomerFieldItems(t.Id,out l);
                var custF = new CustomerFieldDataModel {Options = l};
                
                newmodel.CustomerFields.Add(custF);
            }

            // Same user select list as the other create forms.
            var users = AppServicesHelper.UserServices.GetAllUsers().Select(u => new { Id = u.User.UserName, Text = u.User.UserName });
            ViewBag.Users = new SelectList(users, "Id", "Text");

            ViewBag.Title = Resources.Languages.LabelCustomerCreateTitle;
            // The default time zone follows the database time zone's UTC offset, whereas the
            // create branch of GetCustomerForm uses the server's.
            ViewBag.TimeZone = DateTimeHelper.GetTimeZone(DateTimeHelper.DatabaseTimeZone.UtcOffset).IanaID;

            // Always renders the static create view, whatever the caller.
            return PartialView("_CreateCookieAdmin", newmodel);
        }
    }
}

/*
 * Serves the customer pages: JSON data for the jqGrid tables of a customer's users, attachments
 * and descriptions, small POST actions that change a user's ticket rights or remove a user from
 * customers, and the create-customer form. The three grid actions page and sort the same way,
 * using Dynamic LINQ with a column name and direction taken from the request, and return page,
 * total, records and rows. The create actions load the visible custom fields with
 * GetCustomerFields, fill a new Customer with FillCustomerFromFields, and insert and save it
 * unless that call returns true.
 */
using ControllerResources;
using GlobalResources;
using Requestor.Application.Core;
using Requestor.Application.Core.Config;
using System.Linq.Dynamic.Core;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Attributes;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.OperationMessages;
using Requestor.Infrastructure.Repository.EF;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Linq.Dynamic.Core;


namespace RequestorWebMVC.Controllers
{
    public partial class CustomersController : AccountBaseController
    {
        public JsonResult CustomerUsers(int id, int page, int rows, string sidx, string sord) //jqGrid
        {
            // The users are first loaded into a list. Each is then matched to its membership
            // record and detail record, and users with no membership record are dropped. Because
            // the later Where and Select are lazy over that list, the lookups run again each time
            // the query is enumerated: once for Count and again when the page is serialized.
            // AsQueryable lets the Dynamic LINQ OrderBy sort the anonymous rows by property name.
            var users = _customerService.UsersQueryable(id).ToList().Select(c =>
               new { userR = MembershipR.GetUserByUserProviderKey(c.UserProviderKey), userD = _userDetailService.Get(c.UserProviderKey),  CanAccessOthersTickets = c.CanAccessOthersTickets, CanManageOthersTickets = c.CanManageOthersTickets }).Where(c => c.userR != null).Select(ctt =>
                  new
                  {
                      UserEmail = ctt.userR.Email,
                      UserFullName = ctt.userR.FullName,
                      Login = ctt.userR.UserName,
                      FirstName = ctt.userR.FirstName,
                      I_IsWindows = ctt.userR.AccountStorage != UserAccountStorageEnum.SQL,
                      I_DateNextTest = ctt.userR.User.LockoutEndDateUtc,
                      LastName = ctt.userR.LastName,
                      UserTelephone = ctt.userR.User.PhoneNumber,
                      Country = ctt.userD.Country,
                      UserProviderKey = ctt.userR.UserProviderKey,
                      TimeZone = ctt.userR.TimeZone,
                      Language = ctt.userR.Language,
                      IsOperator = ctt.userR.IsOperator,
                      Role = ctt.userR.HighestRoleInt,
                      IsApproved = ctt.userR.IsApproved,
                      IsLockedOut = MembershipR.IsLockedOut(ctt.userR.User),
                      Tags = _tagService.AllTagsQueryable(TagTypeEnum.UserAndCompany).Where(wh => wh.Users.Any(an => an.UserProviderKey == ctt.userR.UserProviderKey)).Select(sl => new { sl.Id, sl.BackgroundColor, sl.BorderColor, sl.Name, sl.TextColor, sl.NameLower }),
                      TwoFactorAuthenticationEnabled = ctt.userR.User.TwoFactorEnabled,
                      CanAccessOthersTickets = ctt.CanAccessOthersTickets,
                      CanManageOthersTickets = ctt.CanManageOthersTickets
                  }).AsQueryable();
            // No column or one these rows don't have sorts by the login, as AgendaTransferLogsData falls back to Id.
            if (string.IsNullOrEmpty(sidx) || users.ElementType.GetProperty(sidx, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase) == null)
            {
                sidx = "Login";
            }
            // Any sord other than "asc", including null, sorts descending.
            var gridList = users.OrderBy(sidx + (sord != "asc" ? " descending" : ""));
            int totalRecords = gridList.Count();

            // Paging example: page 3 with 10 rows skips 20 rows and takes 10. With 25 records,
            // total is Math.Ceiling(2.5) = 3 pages.
            var gridData = gridList.Skip((page - 1) * rows)
                .Take(rows);

            var jsonData = new
            {
                page = page,
                total = Math.Ceiling((double)totalRecords / rows),
                records = totalRecords,
                rows = gridData
            };

            return Json(jsonData, JsonRequestBehavior.AllowGet);
        }

        public JsonResult CustomerAttachmentsGrid(int id, int page, int rows, string sidx, string sord)
        {
            // Sorting and paging run on the query from the service before ToList. GetImagePath is
            // then applied in memory to just the rows of the requested page.
            var gridList = _customerService.AttachmentsForCustomer(id, RequestorConfig.loadedConfig.Customer.RestrictOperatorsAccessToCustomers, MembershipR.GetUser().UserProviderKey)
                .OrderBy(sidx + (sord != "asc" ? " descending" : ""));
            int totalRecords = gridList.Count();

            var gridData = gridList
                .Skip((page - 1) * rows)
                .Take(rows).ToList()
                .Select(
                sl => new
                {
                    RealFileName = sl.RealFileName,
                    ContentType = sl.ContentType,
                    ContentLength = sl.ContentLength,
                    imagePath = GetImagePath(sl),
                    Id = sl.Id
                });
            var jsonData = new
            {
                page = page,
                total = Math.Ceiling((double)totalRecords / rows),
                records = totalRecords,
                rows = gridData
            };

            return Json(jsonData, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Picks an icon by content type and checks the groups in a fixed order: Word, PDF,
        /// PowerPoint, Excel, then any "image/" type. The first match wins. A type found in none of
        /// them gets an empty string.
        /// </summary>
        private string GetImagePath(CustomerAttachment att)
        {
            if (doc.Values.FirstOrDefault(fr => fr == att.ContentType) != null)
                return Url.Content("~/Images/KnowledgeBase/msword.png");
            if (pdf.Values.FirstOrDefault(fr => fr == att.ContentType) != null)
                return Url.Content("~/Images/KnowledgeBase/Pdf.png");
            if (pptx.Values.FirstOrDefault(fr => fr == att.ContentType) != null)
                return Url.Content("~/Images/KnowledgeBase/PowerPoint.png");
            if (excel.Values.FirstOrDefault(fr => fr == att.ContentType) != null)
                return Url.Content("~/Images/KnowledgeBase/Excel.png");
            if (att.ContentType.StartsWith("image/"))
                return Url.Content("~/Images/KnowledgeBase/image.png");
            return "";
        }

        public JsonResult CustomerDescriptions(int id, int page, int rows, string sidx, string sord) //jqGrid
        {
            var q = _customerService.AllDescriptions(id, RequestorConfig.loadedConfig.Customer.RestrictOperatorsAccessToCustomers, MembershipR.GetUser().UserProviderKey);
            // The grid's DateAdd column is mapped to DateAddUtc, the stored column, so the sort
            // runs on the value the query actually has.
            if (sidx == "DateAdd")
                sidx = "DateAddUtc";
            var gridList = q.OrderBy(sidx + (sord != "asc" ? " descending" : ""));

            int totalRecords = gridList.Count();
            var gridData = gridList.Skip((page - 1) * rows)
                .Take(rows).ToList()
                .Select(sl => new
                {
                    Id = sl.Id,
                    Text = sl.Text,
                    SubmitterFullName = sl.SubmitterFullName,
                    SubmitterKey = sl.SubmitterKey,
                    DateAdd = TimeZoneInfo.ConvertTimeFromUtc(sl.DateAddUtc, MembershipR.GetUser().TimeZone).ToString()
                });
            var jsonData = new
            {
                page = page,
                total = Math.Ceiling((double)totalRecords / rows),
                records = totalRecords,
                rows = gridData
            };

            return Json(jsonData, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public JsonResult ChangeAccessOthersTickets(int id, string userproviderkey, bool accessotherstickets)
        {
            // The service records the change with a Web source. The action always answers true.
            _customerService.ChangeAccessOthersTickets(userproviderkey, id, accessotherstickets, ActionInterfaceSourceEnum.Web);

            return Json(true);
        }

        [HttpPost]
        public JsonResult ChangeManageOthersTickets(int id, string userproviderkey, bool accessotherstickets)
        {
            // The posted value, named accessotherstickets, is passed as the new manage right.
            _customerService.ChangeManageOthersTickets(userproviderkey, id, accessotherstickets, ActionInterfaceSourceEnum.Web);

            return Json(true);
        }
        public JsonResult RemoveUserFromAnyCustomer(string id)
        {
            // The signed-in user is passed to the service as the acting user. The removed user
            // comes from id.
            var model = MembershipR.GetUser();

            _customerService.RemoveUserFromAnyCustomer(id, model.UserProviderKey, ActionInterfaceSourceEnum.Web);
            // SaveChanges commits the removal made by the service before the JSON answer is sent.
            _unitOfWork.SaveChanges();
            return Json(true, JsonRequestBehavior.AllowGet);
        }

        public ActionResult New()
        {
            CustomerNewModel model = new CustomerNewModel();
            model.Fields = GetCustomerFields();
            return View(model);
        }

        private List<CustomerFieldDataModel> GetCustomerFields()
        {
            // Hidden fields are left out and the rest are ordered by Index. ToList ends the query
            // before the projection, so items and config values are read in memory. SelectMultiple
            // and CheckBoxGroup fields start with one empty string in StringValues. Other field
            // types start with an empty list.
            List<CustomerFieldDataModel> fields = _customerFieldService.GetAllAsQueryable().Where(wh => wh.DoNotShow == false).OrderBy(or => or.Index).ToList().Select(
                sl => new CustomerFieldDataModel()
                {
                    Id = sl.Id,
                    Title = sl.CustomFieldTitle,
                    CustomFieldType = sl.CustomFieldType,
                    Description = sl.Description,
                    FieldType = sl.FieldType,
                    PleaseSelect = sl.PleaseSelect,
                    HintText = sl.HintText,
                    Index = sl.Index,
                    IsUnique = sl.IsUnique,
                    Required = sl.Required,
                    Show = sl.DoNotShow == false,
                    MinLength = sl.MinLength,
                    MaxLength = sl.MaxLength,
                    TimeZoneValue =  RequestorConfig.loadedConfig.DefaultTimeZone,
                    Items = sl.CustomerFieldItems.OrderBy(or => or.Index).Select(sl2 =>
                        new SelectListItem() { Text = sl2.Title, Value = sl2.Id.ToString() }).ToList(),
                    StringValues = sl.FieldType == CustomerFieldTypeEnum.SelectMultiple || sl.FieldType == CustomerFieldTypeEnum.CheckBoxGroup ? new List<string>() { "" } : new List<string>()
                }).ToList();

            // Drop-downs that ask for a choice get a blank-valued first item with the localized
            // "please select" text. A required field left on it therefore submits an empty value.
            foreach (var f in fields.Where(f => f.CustomFieldType == CustomFieldTypeEnum.DropDown && f.PleaseSelect))
            {
                f.Items.Insert(0, new SelectListItem() { Value = "", Text = GlobalResources.Global.PleaseSelect });
            }

            return fields;


        }

        [HttpPost]
        public ActionResult NewCustomerDialog(CustomerNewModel model)
        {
            Customer model2 = new Customer();
            // When FillCustomerFromFields returns true, nothing is inserted and the dialog is
            // returned again with the posted fields.
            if (FillCustomerFromFields(model2, model.Fields))
            {
                foreach (CustomerFieldDataModel fc in model.Fields)
                {
                    // Each field's option list is rebuilt from the stored field, ordered by Index,
                    // so the redisplayed dialog shows its choices again.
                    CustomerField cf = _customerFieldService.Get(fc.Id);
                    fc.Items = cf.CustomerFieldItems.OrderBy(or => or.Index).Select(sl =>
                        new SelectListItem() { Text = sl.Title, Value = sl.Id.ToString() }).ToList();
                }
                // The caller receives either this partial view or the JSON result below, and it
                // tells the two apart by the kind of response.
                return PartialView("_CustomerDialog", model);
            }

            var userR = MembershipR.GetUser();
            _customerService.Insert(model2, userR.UserProviderKey, ActionInterfaceSourceEnum.Web);
            _unitOfWork.SaveChanges();
            return Json(new { Result = true });
        }

        [HttpPost]
        [ValidateInput(false)]
        public ActionResult New(CustomerNewModel model)
        {
            Customer model2 = new Customer();
            if (FillCustomerFromFields(model2, model.Fields))
            {
                // FillCustomerModel refreshes the model, passed by ref, before the form is shown
                // again.
                FillCustomerModel(ref model);
                return View(model);
            }

            var userR = MembershipR.GetUser();
            _customerService.Insert(model2, userR.UserProviderKey, ActionInterfaceSourceEnum.Web);
            // The redirect reads model2.Id only after SaveChanges has run.
            _unitOfWork.SaveChanges();
            SharedStuff.ShowMessage(this, ControllerResources.CustomersController.CustomerCreatedSuccessfully);
            return RedirectToAction("Edit", new { id = model2.Id });
        }
    }
}

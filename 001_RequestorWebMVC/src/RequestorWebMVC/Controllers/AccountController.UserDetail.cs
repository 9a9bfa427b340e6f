/*
 * Builds the user detail pages: a full page summarizing one user found by provider key, plus
 * partial views for that user's products, paged event history and editable account form. Each
 * action gets the logged-in user and the target user from MembershipR, queries services for counts
 * or records, and fills a view model. The account form comes from LoadUserAccountModel, which
 * walks the visible user field definitions in index order, applies any stored custom values, then
 * sets built-in profile data by field type, calling LoadUserAccountEmailsModel for email details.
 * UTC timestamps are converted to a user's time zone before they reach the views.
 */
using Microsoft.AspNet.Identity;
using Newtonsoft.Json;
using Requestor.Application.Core;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Application.Security;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.OperationMessages;
using System;
using System.Collections.Generic;
using System.Linq;
using Trirand.Web.Mvc;
using System.Web;
using System.Web.Mvc;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Attributes;
using RequestorWebMVC.Models.Extensions;
using RequestorSkill = Requestor.Domain.Model.Entities.Skill;
using Requestor.Domain.Model;
using Microsoft.Owin.Security;
using Requestor.Application;

namespace RequestorWebMVC.Controllers
{
    public partial class AccountController : AccountBaseController
    {

        /// <summary>
        /// Overall user's page
        /// </summary>
        /// <param name="id">User provider key</param>
        [ExtendedAuthorize(Roles = "Administrator")]
        public ActionResult User(string id)
        {
            // The logged-in administrator's provider key scopes the event query below, and their
            // time zone is used for the last-updated time.
            var adminUser = MembershipR.GetUser();

            var user = MembershipR.GetUserByUserProviderKey(id);
            // An unknown key shows an error message and redirects to Index, so the model below is
            // never built with a null user.
            if (user == null)
            {
                SharedStuff.ShowMessage(this, ControllerResources.AccountController.UserDoesNotExist, MessageType.Error);
                return RedirectToAction("Index");
            }

            // TotalEventsCount runs the same query as PartialUserEvents, so the total shown here
            // matches the pager total. The editor's full name is null when no editor key is stored
            // or the editor is not found. Service access counts are loaded only when the user
            // holds a role, and product availability is checked against the logged-in user's key.
            var model = new UserModel
            {
                User = user,
                LoggedUser = adminUser,
                TotalEventsCount = _eventService.GetAllAsQueryable(adminUser.UserProviderKey, null, null, new List<string> { id }, null).Count(),
                TotalUserSignaturesCount = _userDetailService.GetUserSignatures(id).Count(),
                ShowAsCustomerOnly = false,
                AnySkill = _userService.GetAllSkillsAsQueryable().Any(),
                LastUpdated = new Models.Shared.LastUpdatedModel
                {
                    LastUpdated = user.User.LastUpdatedUtc == null
                        ? (DateTime?)null
                        : TimeZoneInfo.ConvertTimeFromUtc(user.User.LastUpdatedUtc.Value, adminUser.TimeZone),
                    LastUpdatedByUserProviderKey = user.User.LastUpdatedByUserProviderKey,
                    LastUpdatedByUserFullName =
                        user.User.LastUpdatedByUserProviderKey == null
                            ? null
                            : MembershipR.GetUserByUserProviderKey(user.User.LastUpdatedByUserProviderKey)?.FullName,
                },
                UserServicesAccessCounts = user.IsInAnyRole
                    ? _serviceService.GetUserServicesAccessCounts(user.UserProviderKey, user.IsOperator)
                    : null,
                Show2FA = MultiFactorAuthenticationHelper.IsActivatedSome2FA(),
                IsProductModuleAvailable = _requestorModuleService.IsModuleAvailable(RequestorModuleEnum.Products, MembershipR.GetUser().UserProviderKey),
                ProductsCount = _productService.ProductItemsQueryable().Count(p => p.UserProviderKey == id),
            };

            return View(model);
        }

        public PartialViewResult PartialProducts(string id)
        {
            // Only the user's key is placed in the model, and no product query runs in this
            // action.
            var model = new UserProductsModel()
            {
                UserProviderKey = id,
            };

            return PartialView("_UserAccount_Products", model);
        }

        public PartialViewResult PartialUserEvents(string id, int? page)
        {
            var adminUser = MembershipR.GetUser();
            var user = MembershipR.GetUserByUserProviderKey(id);

            // The page size comes from the rowCount cookie and defaults to 50 when the cookie is
            // absent. The default cookie is never added to the response, so it is not stored. A
            // cookie value that is not a number makes Convert.ToInt32 throw.
            var cookie = Request.Cookies["rowCount"];
            if (cookie == null)
                cookie = new HttpCookie("rowCount")
                {
                    Value = "50"
                };

            // A missing page number means page 1.
            var model = new EventsWithPagerModel
            {
                Page = page ?? 1,
                RowCount = Convert.ToInt32(cookie.Value)
            };

            var data = _eventService.GetAllAsQueryable(adminUser.UserProviderKey, null, null, new List<string> { id }, null);
            // The total is counted on the full filtered set before paging, so the pager can work
            // out how many pages there are.
            model.TotalCount = data.Count();
            // Events are sorted newest first and then paged. For example, page 3 with 50 rows
            // skips 100 and takes 50, which gives events 101 to 150. ToList loads that page before
            // Select, so the per-event membership lookups and time zone conversions run only for
            // rows on the page. Dates use the viewed user's time zone, not the administrator's.
            // Customer name and id come from the event's own values and fall back to the joined
            // customer.
            model.Data = data.OrderByDescending(or => or.eventDb.DateAddUTC).Skip((model.Page - 1) * model.RowCount).Take(model.RowCount)
                .ToList().Select(sl =>
                {
                    var ev = new EventModel
                    {
                        Id = sl.eventDb.Id,
                        UserProviderKey = sl.eventDb.UserProviderKey,
                        User = MembershipR.GetUserByUserProviderKey(sl.eventDb.UserProviderKey),
                        Date = TimeZoneInfo.ConvertTimeFromUtc(sl.eventDb.DateAddUTC, user.TimeZone),
                        Type = sl.eventDb.Type,
                        FullName = sl.eventDb.FullName,
                        Ip = sl.eventDb.Ip,
                        Os = sl.eventDb.Os,
                        Browser = sl.eventDb.Browser,
                        TicketExists = sl.ticketExist,
                        TicketAccess = sl.ticketAccess,
                        TicketId = sl.eventDb.TicketId,
                        TicketSubject = sl.eventDb.TicketSubject,
                        TicketRef = sl.eventDb.TicketRef,
                        TrackTimeRecordId = sl.eventDb.TrackTimeRecordId,
                        TrackTimeRecordDateCreated = sl.eventDb.TrackTimeRecordDateCreatedUtc == null
                            ? (DateTime?)null
                            : TimeZoneInfo.ConvertTimeFromUtc(sl.eventDb.TrackTimeRecordDateCreatedUtc.Value, user.TimeZone),
                        TrackTimeRecordDescription = sl.eventDb.TrackTimeRecordDescription,
                        CustomerName = sl.eventDb.CustomerName ?? sl.customer?.Name,
                        CustomerId = sl.eventDb.CustomerId ?? sl.customer?.Id,
                        PriorityName = sl.eventDb.PriorityName,
                        OldValue = sl.eventDb.OldValue,
                        NewValue = sl.eventDb.NewValue,
                        PropertyName = sl.eventDb.PropertyName,
                    };

                    return ev;
                }).ToList();

            // The shared events partial renders this model, so the paging fields must match what
            // that view expects.
            return PartialView("~/Views/Events/_Events.cshtml", model);
        }

        public PartialViewResult PartialUserAccount(string id, string ticketRef)
        {
            var adminUser = MembershipR.GetUser();
            var user = MembershipR.GetUserByUserProviderKey(id);
            // Access is granted to an administrator, to users viewing their own account, or to an
            // operator viewing an end user or smart user. Because the checks short-circuit, the
            // operator test is reached only when the first two fail.
            if (adminUser.IsAdministrator || id == adminUser.UserProviderKey || (adminUser.IsOperator && (user.IsEndUser || user.IsSmartUser)))
            {
                return PartialView("_UserAccount", LoadUserAccountModel(id, ticketRef));
            }

            // A caller who passes none of the checks gets a null result instead of a view.
            return null;
        }

        /// <summary>
        /// Secondary emails are listed confirmed first, then alphabetically. Pending verification
        /// addresses for this user are lowercased so views can compare them without regard to case.
        /// </summary>
        private UserAccountEmailsModel LoadUserAccountEmailsModel(MembershipUserR mu)
        {
            var user = mu.User;
            var model = new UserAccountEmailsModel
            {
                User = mu,
                PrimaryEmail = user.Email,
                PrimaryEmailConfirmed = user.EmailConfirmed,
                SecondaryEmails = user.SecondaryEmails.OrderByDescending(x => x.EmailConfirmed).ThenBy(x => x.Email).Select(x =>
                    new UserAccountEmailsModel.SecondaryEmailModel { Email = x.Email, EmailConfirmed = x.EmailConfirmed }).ToList(),
                AwaitingEmailsToVerify = _userDetailService.UserAwaitingForEmailVerificationQuery()
                    .Where(x => x.UserProviderKey == mu.UserProviderKey).Select(x => x.Email.ToLower())
                    .ToList()
            };

            return model;
        }

        /// <summary>
        /// The optional result carries an operation message to show with the form, and ticketRef is
        /// passed through unchanged.
        /// </summary>
        private UserAccountModel LoadUserAccountModel(string id, string ticketRef = null, OperationMessage result = null)
        {
            var user = MembershipR.GetUserByUserProviderKey(id);
            var userDetail = _userDetailService.Get(user.UserProviderKey, true);

            var model = new UserAccountModel
            {
                Result = result,
                LoggedUser = MembershipR.GetUser(),
                User = user,
                UserProviderKey = user.UserProviderKey,
                UserName = user.UserNameWithDomain,
                IsApproved = user.User.IsApproved,
                IsLockedOut = MembershipR.IsLockedOut(user.User),
                TicketRef = ticketRef,
                Fields = new List<UserFieldModel>(),
            };

            // load fields
            foreach (var ufField in _userFieldService.GetAllAsQueryable().Where(wh => wh.Show && (wh.CustomFieldType != CustomFieldTypeEnum.CheckBoxList || wh.Domain == user.Domain)).OrderBy(or => or.Index).ToList())
            {
                // Fields reach this loop only when Show is set. CheckBoxList fields are also
                // dropped unless their Domain equals the user's domain. Fields are handled in
                // Index order, and each one gets its own stored data lookup for this user.
                var userFieldData = _userFieldService.GetUserFieldData(id, ufField.Id);
                var fieldModel = new UserFieldModel
                {
                    Id = ufField.Id,
                    Edit = true,
                    FieldType = ufField.FieldType,
                    PleaseSelect = ufField.PleaseSelect,
                    CustomFieldType = ufField.CustomFieldType,
                    CustomFieldTitle = ufField.CustomFieldTitle,
                    HintText = ufField.HintText,
                    Required = ufField.Required,
                    Index = ufField.Index,
                    Items = ufField.UserFieldItems.OrderBy(or => or.Index).Select(fi => new SelectListItem { Text = fi.Title, Value = fi.Id.ToString() }).ToList(),
                };
                // Stored values apply only when data exists. A numeric value is turned into text
                // and wins over TextBoxValue, so a DoubleValue of 2.5 gives "2.5" in the current
                // culture. A null checkbox value becomes false.
                if (userFieldData != null)
                {
                    fieldModel.LongValue = userFieldData.LongValue;
                    fieldModel.StringValue = userFieldData.DoubleValue?.ToString() ?? userFieldData.TextBoxValue;
                    fieldModel.BoolValue = userFieldData.CheckBoxValue ?? false;
                    fieldModel.DateValue = userFieldData.DateValue;
                    fieldModel.SelectedItem = userFieldData.UserFieldItemId;
                }

                // The Active Directory flag is copied from the model onto every field, so the view
                // can treat directory-backed accounts differently.
                fieldModel.ActiveDirectoryAccount = model.isActiveDirectoryStorage;

                // For built-in field types, the switch below sets values from the user and detail
                // records. These take priority over anything copied from stored custom data.
                if (ufField.FieldType != UserFieldTypeEnum.Custom)
                {
                    switch (ufField.FieldType)
                    {
                        case UserFieldTypeEnum.AdditionalInformation:
                            fieldModel.StringValue = userDetail.AdditionalInformation;
                            break;
                        case UserFieldTypeEnum.DisplayName:
                            fieldModel.StringValue = userDetail.DisplayName;
                            break;
                        case UserFieldTypeEnum.Email:
                            fieldModel.Email = user.User.Email;
                            // Email fields get the full email breakdown as well as the primary
                            // address.
                            fieldModel.Emails = LoadUserAccountEmailsModel(user);
                            break;
                        case UserFieldTypeEnum.FirstName:
                            fieldModel.StringValue = userDetail.FirstName;
                            break;
                        case UserFieldTypeEnum.Language:
                            fieldModel.ExtendedItems = Enum.GetValues(typeof(LanguageEnum)).Cast<LanguageEnum>()
                                .Select(x => x.ToExtendedSelectListItem()).ToList();
                            fieldModel.SelectedItem = (int?)userDetail.Language;
                            break;
                        case UserFieldTypeEnum.LastName:
                            fieldModel.StringValue = userDetail.LastName;
                            break;
                        case UserFieldTypeEnum.NoteBesideName:
                            fieldModel.StringValue = userDetail.NoteBesideName;
                            break;
                        case UserFieldTypeEnum.Phone:
                            // A fixed phone number is shown only for accounts stored in Active
                            // Directory.
                            fieldModel.FixedPhoneNumber = user.User.IsActiveDirectoryStorage
                                   ? user.User.PhoneNumber
                                   : null;

                            // A null or empty phone list becomes one blank entry so the form still
                            // shows one phone input. Otherwise phones are listed in Index order.
                            fieldModel.StringValues = !(user.User.Phones?.Any() ?? false) ? new List<string> { "" } : user.User.Phones.OrderBy(x => x.Index).Select(x => x.Phone).ToList();
                            break;
                        case UserFieldTypeEnum.Role:
                            // The role field preselects the user's highest role, cast to its
                            // numeric value for matching select items.
                            fieldModel.SelectedItem = (int?)user.HighestRole;
                            break;
                        case UserFieldTypeEnum.TimeZone:
                            fieldModel.TimeZoneValue = userDetail.TimeZone;
                            break;
                        case UserFieldTypeEnum.UserName:
                            fieldModel.StringValue = userDetail.User.UserName;
                            break;
                        case UserFieldTypeEnum.Tags:
                            // Tags are given as lowercased names. The list is null when the user
                            // or its tags are null.
                            fieldModel.StringValues = userDetail.User?.UserTags?.Select(sl => sl.Tag.NameLower).ToList();
                            break;
                        default:
                            // Any built-in type without a case here throws, so a new
                            // UserFieldTypeEnum value needs its own case.
                            throw new NotImplementedException();
                    }
                }

                switch (ufField.CustomFieldType)
                {
                    case CustomFieldTypeEnum.DropDown:
                        // For dropdowns with PleaseSelect set, an empty-value prompt is inserted
                        // at position 0, ahead of the items already sorted by Index.
                        if (ufField.PleaseSelect)
                            fieldModel.Items.Insert(0, new SelectListItem { Text = GlobalResources.Global.PleaseSelect, Value = "" });
                        break;
                }

                // Fields are added in loop order, so the form keeps the Index ordering.
                model.Fields.Add(fieldModel);
            }

            return model;
        }
    }
}

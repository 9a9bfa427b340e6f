/*
 * These actions of the partial ticket controller answer AJAX calls from the ticket views. They
 * cover parcel package lookup, per-ticket and bulk category setting, select data for the condition
 * editor, spam flags, reminders, postponement, product items and bulk tag changes. Most actions
 * read the logged user with MembershipR.GetUser and pass its provider key to _ticketService, which
 * does the storing. The bulk flow runs LoadTicketsBulkActionsDialog, then LoadBulkActionContent
 * for the chosen action, then LoadBulkActionCategoryItems when the category changes, and finally
 * BulkActionTicketTags or BulkActionCategories to apply the change.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;

using Requestor.Application.Core.ServiceReferenceClients;
using Requestor.Application.Core.Tickets;
using Requestor.Application.Core.Users;
using Requestor.Application.Core.Utils;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.OperationMessages;

using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Attributes;
using RequestorWebMVC.Models.Extensions;

#endregion


#pragma warning disable 1591

namespace RequestorWebMVC.Controllers
{
    public partial class TicketsController : Controller
    {
        private static readonly object _dynamicSelectLock = new object();

        /// <summary>
        /// Looks up the stored package by id to get its number, then asks GalsabexClient for live
        /// parcel data under that number. Only the first AddressDetails entry is read, so extra
        /// entries are ignored and an empty list leaves the four address fields null. LastState is
        /// read from ParcelDetails without a null check.
        /// </summary>
        public PartialViewResult RefreshGalsabexPackage(int packageId)
        {
            GalsabexPackage package = _ticketService.GetGalsabexPackage(packageId);

            GalsabexClientResult galsabexPackageInfo = GalsabexClient.GetParcelInformation(package.Number);

            GalsabexPackageModel result = new GalsabexPackageModel()
            {
                Id = packageId,
                Number = package.Number,
                ShowFields = true,
                ParcelNo = galsabexPackageInfo.AddressDetails.FirstOrDefault()?.Parcelno,
                Receiver = galsabexPackageInfo.AddressDetails.FirstOrDefault()?.Receiver,
                Sender = galsabexPackageInfo.AddressDetails.FirstOrDefault()?.Sender,
                SenderDSW = galsabexPackageInfo.AddressDetails.FirstOrDefault()?.SenderDSW,
                LastState = galsabexPackageInfo.ParcelDetails.LastState
            };

            // The partial view takes a list of packages, so the single refreshed package is
            // wrapped in a one-element list.
            return PartialView("_TicketView-GalsabexPackages", new List<GalsabexPackageModel>() { result });

        }
    /// <summary>
    /// Validation runs over every submitted category before anything is saved, so an invalid entry
    /// blocks the whole batch. For example, with three categories where one is required and has no
    /// item, nothing is written, result is false, and that category id is returned.
    /// </summary>
    [HttpPost]

        /// <summary>
        /// Set categories and category items for ticket
        /// </summary>
        /// <param name="id"></param>
        /// <param name="categoryItems"></param>
        /// <returns></returns>
        public JsonResult TicketCategories(int id, List<SetCategoryTicketModel> categoryItems)
        {
            MembershipUserR logged = MembershipR.GetUser();
            bool result = true;
            List<int> categoriesWithErrors = new List<int>();

            foreach (var c in categoryItems)
            {
                Category category = _categoryService.GetCategory(c.CategoryId);

                // Check If Category Is Required

                if (category != null && category.SelectionRequired)
                {
                    // The Category Item Is Empty
                    if (!c.CategoryItemId.HasValue)
                    {
                        // A required category left empty is an error only if this user could have
                        // filled it: operators always, end and smart users only when
                        // EndUserAndSmartUserCanEdit is set. Otherwise the empty value passes and
                        // is saved as null below.
                        if (logged.IsOperator || ((logged.IsEndUser || logged.IsSmartUser) && category.EndUserAndSmartUserCanEdit))
                        {
                            // It's Required, And The End User Can Edit And Set It
                            result = false;
                            categoriesWithErrors.Add(c.CategoryId);
                        }
                    }
                }
            }

            if (result)
            {
                // The ticket is loaded once, and SetCategoryItems is called per category with its
                // item id, which may be null. Its return value is ignored here.
                Ticket ticket = _ticketService.GetTicket(id);
                foreach(var c in categoryItems)
                {
                    _ticketService.SetCategoryItems(ticket, c.CategoryItemId, logged.UserProviderKey, c.CategoryId, ActionInterfaceSourceEnum.Web);
                }
            }

            // categoriesWithErrors lets the client mark the exact fields that failed. It is empty
            // when result is true.
            return Json(new { result, categoriesWithErrors });
        }

        public JsonResult GetConditionsForSelect()
        {
            MembershipUserR logged = MembershipR.GetUser();
            // Every filter is null, so only the user key shapes the list. AllowGet is needed
            // because the action returns JSON to GET requests.
            return Json(TicketConditionStuff.GetConditionsForSelect(
                selectedValue: null,
                customerFieldId: null,
                priorityId: null,
                customFormFieldId: null,
                categoryId: null,
                portalId: null,
                userProviderKey: logged.UserProviderKey
                ), JsonRequestBehavior.AllowGet);
        }

        public JsonResult GetConditionOperators(int RuleId, int? customerFieldId)
        {
            // The customer field is loaded only when an id is sent; otherwise null is passed.
            // RuleId is cast straight to TicketConditionFieldEnum without a range check.
            CustomerField customerField = customerFieldId.HasValue ? _customerFieldService.Get(customerFieldId.Value) : null;

            return Json(TicketConditionStuff.GetConditionOperators((TicketConditionFieldEnum)RuleId, customerField, null), JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Set a ticket als spam
        /// </summary>
        /// <param name="ticketId"></param>
        /// <param name="spam"></param>
        /// <returns></returns>
        [HttpPost]
        [ExtendedAuthorize(Roles = "Operator")]
        public JsonResult SetTicketAsSpam(int ticketId, Boolean spam)
        {
            _ticketService.SetTicketAsSpam(ticketId, spam);
            // Returns true whatever the service did.
            return Json(true);
        }
        /// <summary>
        /// Set multiple tickets als spam
        /// </summary>
        /// <param name="ticketIds"></param>
        /// <param name="spam"></param>
        /// <returns></returns>
        [HttpPost]
        [ExtendedAuthorize(Roles = "Operator")]
        public JsonResult SetTicketsAsSpam(List<int> ticketIds, Boolean spam)
        {
            // A null list, as the model binder gives when no ids are posted, returns false without
            // calling the service.
            if (ticketIds != null)
            {
                _ticketService.SetTicketsAsSpam(ticketIds, spam);
                return Json(true);
            }

            return Json(false);
        }

        public JsonResult GetRuleEnumeratorOrDataType(int ruleId, int? priorityId, int? customFormFieldId, int? customerFieldId, int? categoryId, int? portalId)
        {
            // This method is used when filling Values select on Tickets condition editting form

            Priority priority = priorityId.HasValue ? _priorityService.Get(priorityId.Value) : null;
            // Each related entity is loaded only when its id is given and stays null otherwise, so
            // only the entity that matches the rule needs to be sent.
            CustomFormField customFormField = customFormFieldId.HasValue ? _customFormService.GetCustomFormField(customFormFieldId.Value) : null;
            CustomerField customerField = customerFieldId.HasValue ? _customerFieldService.Get(customerFieldId.Value) : null;
            Category category = categoryId.HasValue ? _categoryService.GetCategory(categoryId.Value) : null;
            Portal portal = portalId.HasValue ? _portalService.GetPortal(portalId.Value) : null;

            return Json(new ConditionTypeAndValuesModel()
            {
                Type = TicketConditionStuff.GetConditionType(ruleId, customerField).ToString().ToLower(),
                Options = TicketConditionStuff.GetConditionValuesForSelect((TicketConditionFieldEnum)ruleId, priority, customFormField, customerField, category, portal)
            }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Get and load the different bulk actions that can be done with tickets.
        /// </summary>
        /// <returns></returns>
        public PartialViewResult LoadTicketsBulkActionsDialog()
        {
            LoadTicketsBulkActionsDialogModel model = new LoadTicketsBulkActionsDialogModel();

            // One select item is built per TicketsBulkActionsEnum value, with localized text.
            // Value is the enum name, so it binds back to the id parameter of
            // LoadBulkActionContent.
            model.TicketsBulkActions = Enum.GetValues(typeof(TicketsBulkActionsEnum)).Cast<TicketsBulkActionsEnum>().ToList().Select(sl =>
            {
                return new SelectListItem()
                {
                    Text = Requestor.Application.Core.Localization.Languages.GetText(sl),
                    Value = sl.ToString()
                };
            }
                    ).ToList();

            return PartialView("_Tickets-LoadTicketsBulkActionsDialog", model);
        }
        /// <summary>
        /// Add reminder to the ticket
        /// </summary>
        /// <param name="id"></param>
        /// <param name="date"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        
        public JsonResult AddReminder(int id, string date, DateTime time )
        {
            // The date arrives as a string parsed by DateTime.Parse, and .Value assumes the
            // combine call returns a value. For example, a 10:00 reminder for a user in a UTC+2
            // zone is stored as 08:00 UTC.
            MembershipUserR logged = MembershipR.GetUser();
            //Combine date and time
            DateTime full = DateTimeUtils.TransformDateAndTime2DateTime(DateTime.Parse(date), time, false).Value;
            // Convert local time to UTC
            DateTime utc = TimeZoneInfo.ConvertTimeToUtc(full, logged.TimeZone);

            // Reminders are stored per ticket and user key, so each user sets and deletes only
            // their own.
            _ticketService.SetReminder(id, utc, logged.UserProviderKey);
            return Json(new { success = true});
        }

        /// <summary>
        /// Delete set reminder on the ticket
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public JsonResult DeleteReminder(int id)
        {
            MembershipUserR logged = MembershipR.GetUser();
           
            // Removes only the logged user's reminder on this ticket.
            _ticketService.DeleteReminder(id, logged.UserProviderKey);
            return Json(new { success = true });
        }

        /// <summary>
        /// Show reminder on the ticket
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public PartialViewResult Reminder(int id)
        {
            // The reminder is fetched for the current user. The user is read again below for the
            // model's LoggedUser.
            var reminder = _ticketService.Reminder(id, MembershipR.GetUser().UserProviderKey);

            return PartialView("_Reminder",new TicketReminderModel { TicketReminder= reminder, LoggedUser = MembershipR.GetUser()});

        }

        /// <summary>
        /// Uses the same date parse, combine and UTC conversion as AddReminder, but stores the
        /// value as the ticket's postponed-until time.
        /// </summary>
        public JsonResult SetPostponedUntil(int id, string date, DateTime time)
        {
            MembershipUserR logged = MembershipR.GetUser();
            //Combine date and time
            DateTime full = DateTimeUtils.TransformDateAndTime2DateTime(DateTime.Parse(date), time, false).Value;
            // Convert local time to UTC
            DateTime utc = TimeZoneInfo.ConvertTimeToUtc(full, logged.TimeZone);

            _ticketService.SetPostponedUntil(id, utc, logged.UserProviderKey);
            return Json(new { success = true });
        }

        public JsonResult RemovePostponedUntil(int id)
        {
            MembershipUserR logged = MembershipR.GetUser();

            // Passing null clears the postponement rather than setting a date.
            _ticketService.SetPostponedUntil(id, null, logged.UserProviderKey);
            return Json(new { success = true });
        }

        [HttpPost]
        public JsonResult DeleteTicketProductItem(int ticketId, int productItemId)
        {
            MembershipUserR logged = MembershipR.GetUser();

            // Returns a success message unconditionally once the service call returns.
            _ticketService.DeleteProductItem(ticketId, productItemId, logged.UserProviderKey);
            return Json(new OperationMessage(MessageType.Success));

        }

        [HttpPost]
        public JsonResult AddTicketProductItem(int ticketId, List<int> productItemIds)
        {
            // A null list returns false without touching the ticket. Otherwise all ids go to the
            // service in one call.
            if (productItemIds != null)
            {
                MembershipUserR logged = MembershipR.GetUser();

                _ticketService.AddProductItem(ticketId, productItemIds, logged.UserProviderKey);
                return Json(true);
            }
            return Json(false);
        }

        /// <summary>
        /// Load HTML fields depends on bulk action selected on Tickets-Bulk Action dialog
        /// </summary>
        /// <returns></returns>
        public PartialViewResult LoadBulkActionContent(TicketsBulkActionsEnum id)
        {
            MembershipUserR logged = MembershipR.GetUser();

            // The id comes from the Value of the dialog's select items. The tag form starts from
            // an empty model, and the categories form needs the user's category list.
            switch (id)
            {
                case TicketsBulkActionsEnum.TicketTags:
                    {
                        BulkActionTicketTagModel model = new BulkActionTicketTagModel();

                        return PartialView("_BulkActionTicketTags", model);
                    }

                case TicketsBulkActionsEnum.Categories:
                    {
                        BulkActionCategoriesModel model = new BulkActionCategoriesModel()
                        {
                            Categories = _categoryService.GetAllCategoriesAsQueryable(logged.UserProviderKey)
                                                         .Select(sl => new ExtendedSelectListItem()
                                                         {
                                                             Text = sl.Name,
                                                             Value = sl.Id.ToString(),
                                                             // We add this property here in order to
                                                             // avoid an additional call to the database
                                                             HtmlAttributes = new { data_required = sl.SelectionRequired }
                                                         }).ToList()
                        };

                        return PartialView("_BulkActionCategories", model);
                    }

                default:
                    // Any action without a case here throws, so a new enum value needs its own
                    // case.
                    throw new Exception("TicketsBulkActionsEnum DOES NOT SUPPORTED");
            }
        }

        /// <summary>
        /// Load Category items options when changing Category Dropdownlist
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public PartialViewResult LoadBulkActionCategoryItems(int id)
        {
            // Items are ordered by Index before FillTreeCategoryItems builds the tree.
            // GetCategory's result is dereferenced directly, so an unknown id throws.
            List<CategoryItem> categoryItems = _categoryService.GetCategory(id).CategoryItems.OrderBy(or => or.Index).ToList();

            BulkActionCategoriesModel model = new BulkActionCategoriesModel() { CategoryId = id };
            model.FillTreeCategoryItems(categoryItems);

            return PartialView("_BulkActionCategoryItems", model);
        }

        /// <summary>
        /// Set Tags to a list of tickets from bulk action
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public JsonResult BulkActionTicketTags(BulkActionTicketTagModel model)
        {
            // result holds the count returned by the service and is formatted into msg. It stays 0
            // when Add or Remove get no tags, because then the service is not called.
            string msg = "";
            int result = 0;

            switch (model.SelectedTicketTagAction)
            {
                case TicketTagActionEnum.Add:
                    if (model.SelectedTicketTags != null && model.SelectedTicketTags.Any())
                    {
                        result = _ticketService.AddTagsToTickets(model.TicketIdsList, model.SelectedTicketTags, MembershipR.GetUser().UserProviderKey);
                    }
                    msg = String.Format(ControllerResources.TicketsController.BulkActionsTicketTagsAdded, result);
                    break;

                case TicketTagActionEnum.Remove:
                    if (model.SelectedTicketTags != null && model.SelectedTicketTags.Any())
                    {
                        result = _ticketService.RemoveTagsToTickets(model.TicketIdsList, model.SelectedTicketTags, MembershipR.GetUser().UserProviderKey);
                    }
                    msg = String.Format(ControllerResources.TicketsController.BulkActionsTicketTagsRemoved, result);
                    break;

                case TicketTagActionEnum.Set:
                    // Unlike Add and Remove, Set calls the service even when SelectedTicketTags is
                    // null or empty.
                    result = _ticketService.SetTagsToTickets(model.TicketIdsList, model.SelectedTicketTags, MembershipR.GetUser().UserProviderKey);
                    msg = String.Format(ControllerResources.TicketsController.BulkActionsTicketTagsSet, result);
                    break;

                default:
                    // An unknown action leaves msg empty, and the response still reports success.
                    break;
            }

            // result is always true here; the count only appears inside msg.
            return Json(new { result = true, msg });
        }

        public JsonResult BulkActionCategories(BulkActionCategoriesModel model)
        {
            // The category is checked once before the loop, so a missing category or a required
            // one with no item rejects the whole batch before any ticket is touched.
            Category category = _categoryService.GetCategory(model.SelectedCategory);

            if (category == null)
            {
                return Json(new { result = false, msg = ControllerResources.TicketsController.TheCategoryDoesNotExist });
            }

            if (category.SelectionRequired && !model.SelecetedCategoryItem.HasValue)
            {
                return Json(new { result = false, msg = ControllerResources.TicketsController.TheCategoryIsRequired });
            }

            // Collects the tickets for which SetCategoryItems reported no change, so the client
            // can list them.
            List<Ticket> withoutChanged = new List<Ticket>();

            foreach (int ticketId in model.TicketIdsList)
            {
                Ticket ticket = _ticketService.GetTicket(ticketId);

                // GetUser is called again on each pass, and the same category and item are applied
                // to every ticket.
                if (!_ticketService.SetCategoryItems(ticket, model.SelecetedCategoryItem, MembershipR.GetUser().UserProviderKey, model.SelectedCategory, ActionInterfaceSourceEnum.Web))
                {
                    withoutChanged.Add(ticket);
                }
            }

            // result is true only when every ticket changed. The same success text is sent in both
            // cases, so the client must check WithoutChanged.
            return Json(new
            {
                result = !withoutChanged.Any(), // Bool
                msg = ControllerResources.TicketsController.TheCategoryWasSet, // String
                WithoutChanged = withoutChanged.Select(sl => new { TicketId = sl.Id, TicketUID = sl.TicketREF, Subject = sl.Subject })
            });
        }
        /// <summary>
        /// Joins the user's automatic signatures for the given service mailbox, putting an empty
        /// paragraph before each one. For example, signatures A and B give
        /// "&lt;p&gt;&lt;/p&gt;A&lt;p&gt;&lt;/p&gt;B". With no mailbox id the result is an empty
        /// string.
        /// </summary>
        private string GetUserSignatures(string userProviderKey, int? serviceMailBoxId)
        {
            var signatures = string.Empty;

            if (serviceMailBoxId.HasValue)
            {
                foreach (var signature in _userDetailService.GetAutomaticUseUserSignaturesForServiceMailbox(userProviderKey, serviceMailBoxId.Value))
                {
                    signatures += "<p></p>" + signature;
                }
            }

            return signatures;
        }

        public struct TicketAttachmentsCollectionViewStruct
        {
            public string Sorting { get; set; }
            public int TicketId { get; set; }
            public bool Viceversa { get; set; }
        }
    }
}
#pragma warning restore 1591

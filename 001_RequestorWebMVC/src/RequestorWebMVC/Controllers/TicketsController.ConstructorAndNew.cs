/*
 * Handles ticket creation in the MVC layer, along with a customer drop-down partial. The
 * constructor stores the injected services, and the actions share them. New validates the posted
 * model according to submit mode, ticket type, portal item, service and mailbox. It then decides
 * whose ticket it is and whether an operator is acting on that user's behalf, and converts the
 * entered dates to UTC in the user's time zone. After that it calls InsertTicket and SaveChanges,
 * then optionally closes the ticket and links chat or call sessions. Every failure path shows a
 * message and redirects back to New instead of rendering a view.
 */
using System;
using System.Linq;
using System.Web.Mvc;
using Requestor.Application.Interfaces;
using Requestor.Application.Core.Roles;
using Requestor.Application.Core.Users;
using Requestor.Domain.Model.Enumerations;
using Requestor.Application.Core;
using Requestor.Domain.Model.Entities;
using System.Data.Entity.Validation;
using Requestor.Application.Core.Tickets;
using Requestor.Application.Core.Utils;
using Requestor.Domain.Model.DataTypes;
using Requestor.Application.Core.Log;


using System.Collections.Generic;

using System.Web.Mvc.Html;
using Requestor.Domain.Model;
using HtmlAgilityPack;
using Requestor.Application.Core.Emails;
using Requestor.Domain.Enumerations;
using RequestorWebMVC.Models.Attributes;
using Requestor.Domain.Model;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.OperationMessages;
using Requestor.Application.Core;
using Requestor.Application.Core.Utils;
using Requestor.Application.Core.Config;
using Requestor.Domain.Model;
using RequestorWebMVC.Models;
using Requestor.Domain.Model.DataTypes;
using RequestorWebMVC.Models;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.DataTypes;
using System.Linq.Expressions;
using Requestor.Application.Core;
using Requestor.Application.Core.Users;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Enumerations;
using System.Collections.Generic;
using RequestorWebMVC.Models.Attributes;

namespace RequestorWebMVC.Controllers
{
    [ExtendedAuthorize]
    public partial class TicketsController : Controller
    {
        /// <summary>
        /// These services are assigned once in the constructor and read by the actions; nothing in
        /// this code reassigns them.
        /// </summary>
        private IUnitOfWork _unitOfWork;
        private ITicketService _ticketService;
        private IServiceService _serviceService;
        private ICustomerService _customerService;
        private IPortalService _portalService;
        private IInventoryService _inventoryService;
        private IChatService _chatService;
        private ICallService _callService;
        private ICategoryService _categoryService;
        private IViewService _viewService;
        private ICustomColumnService _customColumnService;
        private IApprovalService _approvalService;
        private ITaskService _taskService;
        private IProductService _productService;
        private ICustomerFieldService _customerFieldService;
        private IPriorityService _priorityService;
        private ICustomFormService _customFormService;
        private IUserDetailService _userDetailService;
        private ITagService _tagService;

        /// <summary>
        /// Each argument is stored as passed, with no null check, so a missing service only shows
        /// up when an action first uses it.
        /// </summary>
        public TicketsController(IUnitOfWork unitOfWork, ITicketService ticketService, IServiceService serviceService, ICustomerService customerService, IPortalService portalService, IInventoryService inventoryService, IChatService chatService, ICallService callService, ICategoryService categoryService, IViewService viewService, ICustomColumnService customColumnService, IApprovalService approvalService, ITaskService taskService, IProductService productService, ICustomerFieldService customerFieldService, IPriorityService priorityService, ICustomFormService customFormService, IUserDetailService userDetailService, ITagService tagService)
        {
            _unitOfWork = unitOfWork;
            _ticketService = ticketService;
            _serviceService = serviceService;
            _customerService = customerService;
            _portalService = portalService;
            _inventoryService = inventoryService;
            _chatService = chatService;
            _callService = callService;
            _categoryService = categoryService;
            _viewService = viewService;
            _customColumnService = customColumnService;
            _approvalService = approvalService;
            _taskService = taskService;
            _productService = productService;
            _customerFieldService = customerFieldService;
            _priorityService = priorityService;
            _customFormService = customFormService;
            _userDetailService = userDetailService;
            _tagService = tagService;
        }

        #region Partial Views

        /// <summary>
        /// Restricted to operators; renders the customer drop-down from all customers returned by
        /// the customer service.
        /// </summary>
        [ExtendedAuthorize(Roles = "Operator")]
        public PartialViewResult CustomerPartial()
        {
            // The leading "-1" item is the "no customer" choice and is never marked Selected.
            var _IDDLModel = new List<SelectListItem>() { new SelectListItem() { Value = "-1", Text = ModelResources.TicketModels.NoCustomerSelected } };
            var list = _customerService.GetAll();
            // Picks the highest customer Id to preselect; for Ids 3, 7 and 5 the item "7" is
            // selected. With no customers, DefaultIfEmpty makes Max return 0 instead of throwing.
            var LastIndex = list.Select(m => m.Id).DefaultIfEmpty().Max();

            list.ToList().ForEach(x => _IDDLModel.Add(new SelectListItem() { Value = x.Id.ToString(), Text = x.Name, Selected = (x.Id == LastIndex) }));
            return PartialView("_CustomerDropDown", _IDDLModel);
        }
        #endregion

        #region New - Create Ticket

        /// <summary>
        /// Request validation is switched off for this action, so posted fields containing markup
        /// reach the model without being rejected.
        /// </summary>
        [HttpPost]
        [ValidateInput(false)]
        [ExtendedAuthorize(Roles = "EndUser,SmartUser,Operator")]
        public ActionResult New(NewTicketModel model, string id)
        {
            #region ModelState validation stuff for Submit Mode 

            // The current user decides which validation rules apply and is the fallback submitter.
            var user = MembershipR.GetUser();
            // A submitter key is only required when an operator submits through a mode other than
            // Email; everyone else submits as themselves.
            if (!user.IsOperator || model.SubmitMode == TicketSubmitModeEnum.Email)
                ModelState.Remove("SubmitterKey");

            // End-user tickets need no service. Other types need either a ServiceId or a portal
            // item, which can supply the service later.
            if (model.TicketType == TicketTypeEnum.EndUserTicket)
                ModelState.Remove("ServiceId");
            else if (!model.ServiceId.HasValue && model.HiddenPortalItemId == null)
                ModelState.AddModelError("", ControllerResources.TicketsController.ServiceRequired);

            // A category flagged SelectionRequired must have a value. Category Ids that return
            // null from the lookup are skipped rather than reported.
            if (model.Categories != null)
                foreach (var ticketCategory in model.Categories)
                {
                    var category = _categoryService.GetCategory(ticketCategory.Id);
                    if (category != null && category.SelectionRequired && ticketCategory.SelectedValue == null)
                        ModelState.AddModelError("", ControllerResources.TicketsController.TheCategoryIsRequired);
                }

            #endregion

            #region Check PortalItem Settings for create new ticket action      

            var portalItem = default(PortalItem);
            if (model.HiddenPortalItemId != null)
            {
                // The portal item is looked up for this user. If the lookup returns null,
                // portalItem stays null and the ticket goes ahead without portal data.
                portalItem = _portalService.GetPortalItemForUser((int)model.HiddenPortalItemId, user.UserProviderKey);
                // The posted ticket type must match the portal item's configured type, otherwise
                // the form is reloaded.
                if (portalItem != null && model.TicketType != portalItem.TicketType)
                {
                    SharedStuff.ShowMessage(this, "Portal Item configuration does not match the new ticket.", MessageType.Error);
                    return RedirectToAction("New");
                }
                if (portalItem != null)
                {
                    // The portal item's service overrides any posted ServiceId, and any binding
                    // error on ServiceId is cleared.
                    model.ServiceId = portalItem.ServiceId;
                    ModelState.Remove("ServiceId");
                }
            }

            #endregion

            #region Check Service IsDepartment for create new ticket action      

            // A service flagged IsDepartment cannot take tickets directly, so the user is sent
            // back to New with its Id in the message.
            if (model.ServiceId.HasValue && _serviceService.Get(model.ServiceId).IsDepartment)
            {
                SharedStuff.ShowMessage(this, $"The selected Service is a Department (Id:{model.ServiceId}).", MessageType.Error);
                return RedirectToAction("New");
            }

            #endregion

            #region Check Mailbox for create new ticket

            // Email submissions need a mailbox Id that still resolves to a mailbox, because its
            // From address is used below.
            if (model.SubmitMode == TicketSubmitModeEnum.Email && (!model.ServiceMailBoxId.HasValue || _serviceService.GetServiceMailbox((int)model.ServiceMailBoxId) == null))
            {
                SharedStuff.ShowMessage(this, "Mailbox is missing.", MessageType.Error);
                return RedirectToAction("New");
            }

            #endregion

            //close immediately
            if (model.CloseImmediately && user.IsOperator && model.SolverKey == null)
                model.SolverKey = user.UserProviderKey;

            //ticket solver should be empty when user not operator
            if (model.SolverKey != null && !user.IsOperator)
                model.SolverKey = null;

            //the main structure of the new ticket
            if (ModelState.IsValid)
            {
                // userInTicket becomes the ticket's submitter. userCreateTicket is only set when
                // an operator files the ticket for a different user.
                MembershipUserR userInTicket = default(MembershipUserR);
                MembershipUserR userCreateTicket = null;

                // A non-operator always submits as themselves, whatever SubmitterKey was posted.
                if (!user.IsOperator)
                {
                    userInTicket = user;
                }
                else
                {
                    // In email mode the recipient address identifies the submitter. An unknown but
                    // valid address gets a new EndUser account.
                    if (model.SubmitMode == TicketSubmitModeEnum.Email)
                    {
                        // Not must have 
                        if (!String.IsNullOrWhiteSpace(model.EmailToAddress))
                            userInTicket = MembershipR.GetUserByEmail(model.EmailToAddress);

                        // Reached when no address was given or no account matches it.
                        if (userInTicket == default(MembershipUserR))
                        {
                            if (StringUtils.IsValidEmail(model.EmailToAddress))
                            {
                                try
                                {
                                    // we do have to fill something..
                                    var language = model.EmailToAddress.EndsWith(".cz") ? LanguageEnum.cs : (RequestorConfig.loadedConfig != null ? RequestorConfig.loadedConfig.DefaultLanguage : LanguageEnum.en);
                                    userInTicket = MembershipR.CreateAccountFromEmail(model.EmailToAddress, null, language, RolesEnum.EndUser, ActionInterfaceSourceEnum.Web);
                                }
                                catch (Exception ex)
                                {
                                    // The failure is logged and shown but not rethrown;
                                    // userInTicket stays unset, so the null check below redirects.
                                    SharedStuff.ShowMessage(this, $"Cannot create user account from email {model.EmailToAddress}.", MessageType.Error);
                                    Logs.AddErrorLog(ex);
                                }
                            }
                            else
                            {
                                SharedStuff.ShowMessage(this, $"Cannot create user account from email {model.EmailToAddress}, email address is not valid.", MessageType.Error);
                            }
                        }
                    }
                    else
                    {
                        // An operator not using email picks the submitter explicitly through
                        // SubmitterKey.
                        userInTicket = MembershipR.GetUserByUserProviderKey(model.SubmitterKey);
                    }
                    // Without a resolved submitter the ticket cannot be inserted, so the form is
                    // reopened with the same id and portal item.
                    if (userInTicket == null)
                        return RedirectToAction("New", new { id = id, portalItemId = model.HiddenPortalItemId });
                    // When the operator differs from the submitter, the operator is recorded as
                    // creator and later affects the actor and the source passed to InsertTicket.
                    if (userInTicket.UserProviderKey != user.UserProviderKey)
                    { userCreateTicket = user; }
                }


                // Unparseable date text is dropped silently and leaves the value null. TryParse
                // uses the server's current culture.
                DateTime? dl = null;
                if (model.DeadlineDate != null)
                {
                    DateTime dl_tmp; if (DateTime.TryParse(model.DeadlineDate, out dl_tmp)) { dl = dl_tmp; }
                }
                // The date and the separate time field are combined into a local date-time. The
                // deadline passes true/true here, while the created and start-solving times below
                // pass false/false.
                DateTime? deadlineTime = DateTimeUtils.TransformDateAndTime2DateTime(dl, model.DeadlineTime, true, true);

                DateTime? createDateTime = null;
                if (model.CreatedDate != null)
                {
                    DateTime dl_tmp; if (DateTime.TryParse(model.CreatedDate, out dl_tmp)) { createDateTime = dl_tmp; }
                }

                DateTime? createTime = DateTimeUtils.TransformDateAndTime2DateTime(createDateTime, model.CreatedTime, false, false);

                DateTime? startSolvingDateTime = null;
                if (model.StartSolvingDate != null)
                {
                    DateTime dl_tmp; if (DateTime.TryParse(model.StartSolvingDate, out dl_tmp)) { startSolvingDateTime = dl_tmp; }
                }

                DateTime? startSolvingTime = DateTimeUtils.TransformDateAndTime2DateTime(startSolvingDateTime, model.StartSolvingTime, false, false);

                // A subtype of None is stored as no subtype.
                if (model.TicketSubType != null && model.TicketSubType == TicketSubTypeEnum.None)
                    model.TicketSubType = null;

                //for email workflow, email to address - we use subject
                var createFromEmail = model.SubmitMode == TicketSubmitModeEnum.Email && model.ServiceMailBoxId.HasValue;

                // The mailbox is read whenever an Id is present, but its From address is only
                // passed on in Email mode.
                ServiceMailbox mailbox = null;
                if (model.ServiceMailBoxId != null)
                {
                    mailbox = _serviceService.GetServiceMailbox((int)model.ServiceMailBoxId);
                }

                // The mailbox Id and the From address are only passed in Email mode, and the
                // portal group only when a portal item was found. The acting user is the operator
                // for on-behalf email tickets and the submitter otherwise. The source is Web
                // unless an operator creates the ticket for someone else. The three local times
                // are converted to UTC from the user's time zone, CC and BCC keep only valid
                // addresses, and only categories with a selected value are sent. The new ticket
                // number and Id come back through the out parameters.
                _ticketService.InsertTicket(model.TicketType,
                            model.TicketSubType,
                            model.ServiceId,
                            model.SubmitMode == TicketSubmitModeEnum.Email ? model.ServiceMailBoxId : null,
                            portalItem?.Id,
                            portalItem != null ? model.HiddenPortalGroupId : null,
                            model.Subject,
                            userInTicket.UserProviderKey,
                            userCreateTicket?.UserProviderKey,
                            model.SolverKey,
                            model.SubmitMode,
                            model.SubmitMode == TicketSubmitModeEnum.Email && userCreateTicket != null ? userCreateTicket.UserProviderKey : userInTicket.UserProviderKey,
                            null,
                            model.MessageHidden,
                            true,
                            userCreateTicket != null ? model.TicketSource : TicketSourceEnum.Web,
                            TicketAttachments.GetAttachmentsAjax(model.IdentifierForAsyncAttachments),
                            model.ChangeRiskProbability,
                            model.ChangeImpact,
                            model.RelatedTicketREF,
                            model.RelationType,
                            model.RelationIsParent,
                            CustomFieldInTicketModel.GetCustomFieldsInTicketFromModel(model.CustomFields_All),
                            CustomFormInTicketModel.GetCustomFormFieldsInTicketFromModel(model.CustomFormsAll),
                            deadlineTime == null ? null : (DateTime?) TimeZoneInfo.ConvertTimeToUtc((DateTime) deadlineTime, user.TimeZone),
                            model.CustomerId,
                            Request.Browser.IsMobileDevice,
                            model.TicketInvitationSelectedUserProviderKeys,
                            model.SelectedConfigurationItemsIds.Select(x => _inventoryService.GetConfigurationItem(x)).ToList(),
                            model.PrioritiesInTicket.Select(x => new TicketPriority() {PriorityId = x.PriorityId, PriorityValueId = x.PriorityValueId, PriorityUrgencyId = x.PriorityUrgencyId, PriorityImpactId = x.PriorityImpactId}).ToList(),
                            createTime == null ? null : (DateTime?) TimeZoneInfo.ConvertTimeToUtc((DateTime) createTime, user.TimeZone),
                            startSolvingTime == null ? null : (DateTime?) TimeZoneInfo.ConvertTimeToUtc((DateTime) startSolvingTime, user.TimeZone),
                            createFromEmail,
                            model.SubmitMode == TicketSubmitModeEnum.Email && mailbox != null ? mailbox.EmailAddressFrom : null,
                            new[] {model.EmailToAddress},
                            model.EmailToAddressesCC?.Where(x => StringUtils.IsValidEmail(x)).ToArray(),
                            model.EmailToAddressesBCC?.Where(x => StringUtils.IsValidEmail(x)).ToArray(),
                            model.Categories?.Where(wh => wh.SelectedValue != null).Select(sl => sl.SelectedValue.Value).ToList(),
                            model.PackageNumbers,
                            ActionInterfaceSourceEnum.Web,
                            model.ProductItemIds,
                            out var newTicketNumber,
                            out var newTicketId);

                // and we have to save it
                _unitOfWork.SaveChanges();

                // Closing runs after SaveChanges, and only for operators; non-operators'
                // CloseImmediately is ignored.
                if (model.CloseImmediately && user.IsOperator)
                    _ticketService.CloseTicket(newTicketId, user.UserProviderKey, ActionInterfaceSourceEnum.Web);

                // Links the chat session the ticket was raised from, if one was posted.
                if (model.ChatSessionId != null)
                    _chatService.CreateRelationBetweenTicketAndChatSession(model.ChatSessionId, new List<int>() { newTicketId }, user.UserProviderKey);

                // Same for a call session.
                if (model.CallSessionId != null)
                    _callService.CreateRelationBetweenTicketAndCallSession(model.CallSessionId, new List<int>() { newTicketId }, user.UserProviderKey);

                // The success message shows the new ticket number, which is also what the Show
                // redirect uses as its id.
                SharedStuff.ShowMessage(this, string.Format(ControllerResources.TicketsController.TicketCreated, newTicketNumber));

                var currentTicketType = model.TicketType.ToString();

                // The configured page decides whether the user lands on the new ticket's detail or
                // on the ticket list.
                if (RequestorConfig.loadedConfig.PageAfterNewTicketSubmit == "Detail")
                    return RedirectToAction("Show", new { id = newTicketNumber });
                else
                    return RedirectToAction("List");
            }

            // All model errors, including the service and category errors added above, are joined
            // with spaces into one message.
            var strErrors = string.Join(" ", ModelState.Values.SelectMany(x => x.Errors).Select(x => x.ErrorMessage));

            SharedStuff.ShowMessage(this, strErrors, MessageType.Error);

            // The form is reloaded through a redirect, so this action passes no posted values back
            // to the view.
            return RedirectToAction("New", new { id = id, portalItemId = model.HiddenPortalItemId });
        }
        #endregion
    }
}

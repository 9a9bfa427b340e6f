/*
 * Builds the ticket screen model for one ticket. The short overload asks for the read-only screen;
 * the long one first checks that the ticket exists and that the user may open it, then loads
 * attachments, workflow steps, custom fields and forms and fills every box of TicketViewModel.
 * GetCustomFieldsInTicketModel and GetCustomFormFieldsAndData turn service data into the lists the
 * fields and forms boxes take. The readOnly flag from the access check is combined into the edit
 * and reply options, and the services come from the partial class's fields or from IoCWorker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using Requestor.Application.Core.Tickets;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.IoC;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Extensions;

namespace RequestorWebMVC.Controllers
{
    public partial class TicketsController
    {
        /// <summary>
        /// The ticket screen for ticketREF as the signed-in user may see it, custom fields and
        /// forms shown read-only.
        /// </summary>
        private TicketViewModel LoadTicketModel(string ticketREF, out string processToDisplayMessage)
        {
            // No custom field editing, no custom form opened and no navigation from a list.
            return LoadTicketModel(ticketREF, false, null, null, out processToDisplayMessage);
        }

        /// <summary>
        /// Builds the ticket screen (TicketViewModel and its boxes) for ticketREF as the signed-in
        /// user may see it. editCustomFields opens the custom fields for editing and customFormId
        /// the custom form of that id, when the user may edit them. Returns null, with
        /// processToDisplayMessage set, when the ticket does not exist or the user has no access to it.
        /// </summary>
        private TicketViewModel LoadTicketModel(string ticketREF, bool editCustomFields, int? customFormId, TicketNavigationModel ticketNavigation, out string processToDisplayMessage)
        {
            // Set before any return so that null means success on every path.
            processToDisplayMessage = null;
            var user = MembershipR.GetUser();

            // Existence is checked before access, so a missing ticket gets the message with its
            // REF and an inaccessible one the no-right message.
            var ticketId = _ticketService.GetTicketId(ticketREF);
            if (ticketId == null)
            {
                processToDisplayMessage = string.Format(ControllerResources.TicketsController.TicketDoesNotExistAnymore, ticketREF);
                return null;
            }

            var tresult = _ticketService.GetTicketForTicketView(ticketREF, user.UserProviderKey, user.IsOperator, user.IsSuperOperator, true);
            if (tresult == null || tresult.ticket == null)
            {
                processToDisplayMessage = ControllerResources.TicketsController.NoRightToAccessTicket;
                return null;
            }

            var ticket = tresult.ticket;
            var readOnly = tresult.readOnlyAccess;

            var attachments = _ticketService.GetTicketAttachments(ticket.Id, user.IsOperator, user.IsSuperOperator, user.UserProviderKey).ToList();
            // A read-only user gets no workflow steps, which also keeps canPostponeUntil below
            // false.
            var availableSteps = readOnly ? new List<PartialStep>() : Workflow.GetAvailablePartialSteps(ticket.Id, user.UserProviderKey);

            // Custom fields are editable only by operators with write access on an open ticket.
            var canEditCustomFields = !readOnly && !ticket.Closed && user.IsOperator;
            var canEditCustomForms = !readOnly && _ticketService.CanSaveCustomForms(ticket);
            // viewOnly stays true unless editing was asked for and is allowed; for example
            // editCustomFields true on a closed ticket still gives view-only fields.
            var customFields = GetCustomFieldsInTicketModel(ticket.Id, user, !(editCustomFields && canEditCustomFields));
            // The requested form id is passed on only when the user may edit forms; otherwise no
            // form opens for editing.
            var customForms = CustomFormInTicketModel.GetCustomFormsInTicketModelWithData(GetCustomFormFieldsAndData(ticket, user), canEditCustomForms ? customFormId : null, user.IsOperator);

            // Submitter and customer tags are loaded only when the ticket has a submitter or
            // customer; otherwise empty lists, and no user detail.
            var model = new TicketViewModel(tresult, attachments, availableSteps, customFields, customForms,
                _tagService.TicketTags(ticket.Id),
                ticket.SubmitterKey != null ? _tagService.UserTags(ticket.SubmitterKey) : new List<Tag>(),
                ticket.CustomerId != null ? _tagService.CustomerTags(ticket.CustomerId.Value) : new List<Tag>(),
                ticket.SubmitterKey != null ? _userDetailService.Get(ticket.SubmitterKey) : null);

            model.TicketAccessResult = tresult.access;
            // The header renders the navigation box for every ticket, opened from the list or not.
            model.TicketNavigation = ticketNavigation ?? new TicketNavigationModel();
            model.CanEditCustomFields = canEditCustomFields;
            // Both edit values are the request narrowed by the permission, so the view never opens
            // editing the user may not do.
            model.EditCustomFields = editCustomFields && canEditCustomFields;
            model.CanEditCustomForms = canEditCustomForms;
            model.EditCustomFormId = canEditCustomForms ? customFormId : null;
            model.Spam = ticket.MarkedAsSpam;
            model.TicketIsWatched = _ticketService.TicketWatchExists(user.UserProviderKey, ticket.Id);
            // False when the ticket has no service or its service has no parent.
            model.ShowDepartment = ticket.Service?.Parent != null && ticket.Service.Parent.IsDepartment;
            model.TicketApprovals = ticket.TicketApprovals?.ToList() ?? new List<TicketApproval>();
            model.UserTicketRightBoxOrders = _ticketService.GetRightBoxOrder(user.UserProviderKey);
            model.UserSignatures = _userDetailService.GetUserSignatures(user.UserProviderKey).ToList();
            // Non-operators leave PredefinedReplies unset.
            if (user.IsOperator)
                model.PredefinedReplies = IoCWorker.Resolve<IPredefinedReplyService>().GetCategoriesAndAnswerForUser(user.UserProviderKey);

            // Satisfactions: those already given in the ticket (their box) and those an operator
            // may add by hand (the toolbar).
            var satisfactionService = IoCWorker.Resolve<ISatisfactionService>();
            model.SatisfactionsInTicket = satisfactionService.SatisfactionsInTicket(ticket.Id);
            model.Satisfactions = satisfactionService.GetAllSatisfactions(ticket.Id, ticket.ServiceId);
            var surveyService = IoCWorker.Resolve<ISurveyService>();
            // Only operators get the surveys that can be sent by hand; others get an empty list.
            model.Surveys = user.IsOperator ? surveyService.AllForManualSend(ticket.ServiceId, ticket.SubmitterKey, ticket.Id) : new List<SurveyWithInformationAboutSending>();
            model.ExistSurveys = surveyService.AllForTicket(ticket.Id);
            model.Iframes = IoCWorker.Resolve<IIframeService>().GetIframes(IframeAreaEnum.TicketView, user.UserProviderKey, user.IsOperator, user.FullName, user.Language, ticket);
            model.TicketTagModel = new TicketViewTagModel { TicketId = ticket.Id, Tags = model.Tags };
            // Categories start empty here; ReadOnly follows the access check.
            model.TicketCategories = new TicketCategoriesModel { AllTicketCategories = new List<TicketCategoryModel>(), ReadOnly = readOnly };

            // Replying: public answers for everybody with write access, private notes, answers in
            // the name of the submitter and outbound e-mails for operators.
            model.canAddPublicMessage = !readOnly;
            model.canAddPrivateMessage = !readOnly && user.IsOperator;
            // An operator who is the ticket's submitter is not offered replying as the submitter.
            model.canReplyAsSubmitter = !readOnly && user.IsOperator && ticket.SubmitterKey != user.UserProviderKey;
            model.canReplyViaOutboundEmail = !readOnly && user.IsOperator;
            // The addresses an outbound e-mail can be sent from: "mailbox id:address", as the
            // addmessage action splits them.
            model.MessageViaOutboundEmailServiceMailBoxesAndEmailAddresses = (ticket.Service != null ? _serviceService.GetServiceMailboxEmailAddresses(ticket.Service, true) : new List<EmailAddressWithAlias>())
                .Select(x => new ExtendedSelectListItem { Value = x.ServiceMailbox.Id + ":" + x.EmailAddress, Text = x.EmailAddress }).ToList();
            // Cancelling needs write access, an open ticket and CanCloseTicket's consent.
            model.canCancelTicket = !readOnly && !ticket.Closed && _ticketService.CanCloseTicket(ticket, user.UserProviderKey, true);
            // Postponing is offered when any available step is the postpone action of an incident,
            // a service request or a problem.
            model.canPostponeUntil = !readOnly && availableSteps.Any(x => x.Action == TicketActionEnum.IncidentPostpone || x.Action == TicketActionEnum.ServiceRequestPostpone || x.Action == TicketActionEnum.ProblemPostpone);

            var moduleService = IoCWorker.Resolve<IRequestorModuleService>();
            // Each module switch is checked for this user, so the boxes of modules closed to them
            // can be left out.
            model.IsCalendarSchedulerEnabled = moduleService.IsModuleAvailable(RequestorModuleEnum.CalendarScheduler, user.UserProviderKey);
            model.IsTaskEnabled = moduleService.IsModuleAvailable(RequestorModuleEnum.Tasks, user.UserProviderKey);
            model.IsProductsEnabled = moduleService.IsModuleAvailable(RequestorModuleEnum.Products, user.UserProviderKey);
            model.IsTrackTimeRecordEnabled = moduleService.IsModuleAvailable(RequestorModuleEnum.TrackTimeRecords, user.UserProviderKey);

            // The products box works on the submitter's product items, not the signed-in user's.
            model.ProductsModel = new TicketProductsModel { UserProviderKey = ticket.SubmitterKey, ProductItems = _ticketService.ProductItemsForTicket(ticket.Id) };
            // The calendar and call session boxes start with empty lists here.
            model.CalendarSchedulerModel = new TicketCalendarSchedulerEventsModel { CalendarsEnabledToAdd = new List<SelectListItem>(), UnavaibleTypes = new List<SelectListItem>(), ReminderTypes = new List<SelectListItem>(), ReminderTimes = new List<SelectListItem>() };
            model.CallSessions = new TicketCallSessionsModel { TicketId = ticket.Id, TicketCallSessions = new List<TicketCallSessionModel>() };

            // IsManager decides whether the user manages this ticket's tasks; ReadOnly follows the
            // access check.
            model.TicketTaskModel = new TicketTaskModel
            {
                TicketId = ticket.Id,
                Tasks = _taskService.GetForTicket(ticket.Id),
                UserProviderKey = user.UserProviderKey,
                IsManager = ticket.IsManager(user.UserProviderKey),
                ReadOnly = readOnly
            };

            // A relation is stored with both ends, so RelatedTicketIds takes the other end: on
            // ticket 9, a relation from 5 to 9 and one from 9 to 12 give 5 and 12.
            var relatedTickets = _ticketService.GetTicketRelatedTickets(ticket.Id);
            model.TicketRelationModel = new TicketViewRelationModel
            {
                TicketId = ticket.Id,
                TicketREF = ticket.TicketREF,
                ReadOnly = readOnly,
                RelatedTickets = relatedTickets,
                RelatedTicketIds = relatedTickets.Select(x => x.TicketIdFrom == ticket.Id ? x.TicketIdTo : x.TicketIdFrom).ToList(),
                RelatedTicketsModel = new TicketRelatedTicketModel { TicketId = ticket.Id, RelatedTickets = relatedTickets, ShowTrash = !readOnly }
            };

            model.TicketTrackTimeModel = new TicketViewTrackTimeModel
            {
                TicketId = ticket.Id,
                ReadOnly = readOnly,
                loggedUser = user,
                TrackTimeRecords = ticket.TrackTimeRecords?.ToList() ?? new List<TrackTimeRecord>()
            };

            // Configuration items are grouped by category, one group per category; a null
            // collection gives no groups.
            model.TicketInventoryModel = new TicketViewInventoryModel
            {
                ConfigurationItemsInTicket = (ticket.ConfigurationItems ?? new List<ConfigurationItem>())
                    .GroupBy(x => x.Category)
                    .Select(g => new ConfigurationItemsInTicketModel { InventoryCategory = g.Key, ConfigurationItems = g.ToList() })
                    .ToList(),
                canAddConfigurationItem = !readOnly && user.IsOperator
            };

            // A null invitations collection counts as 0.
            model.TicketViewInvitationsModel = new TicketViewInvitationsModel
            {
                TicketInvitationsCount = ticket.TicketInvitations?.Count ?? 0
            };

            model.TicketViewWatchersModel = new TicketViewWatchersModel
            {
                Watchers = ticket.TicketWatches?.ToList() ?? new List<TicketWatch>()
            };

            // canChangeDeadline is copied from the value the model already holds.
            model.TicketViewMainEventModel = new TicketViewMainEventModel
            {
                loggedUser = user,
                CreatedUTC = ticket.CreatedUTC,
                DeadlineUTC = ticket.DeadlineUTC,
                IsOrWasDeadlineExceeded = ticket.IsOrWasDeadlineExceeded(),
                canChangeDeadline = model.canChangeDeadline,
                StartSolvingUTC = ticket.StartSolvingUTC,
                MarkedAsSolvedUTC = ticket.MarkedAsSolvedUTC,
                Closed = ticket.Closed,
                ClosedUTC = ticket.ClosedUTC
            };

            // The operators of the ticket's service (first and second line) that the workflow's
            // assignments and the change of operator or specialist offer.
            Func<TicketTypeEnum, int, Dictionary<string, string>> solvers = (ticketType, supportLine) => ticket.ServiceId == null ? new Dictionary<string, string>()
                : MembershipR.GetUsersByUserProviderKeys(_serviceService.GetOperatorsIncludingOperatorGroups(ticket.ServiceId.Value, ticketType, supportLine, false)).GroupBy(x => x.UserProviderKey).ToDictionary(x => x.Key, x => x.First().FullName);
            // solvers gives an empty dictionary without a service; otherwise it looks up the
            // operators, including those of operator groups, for the type and line and keys them
            // by provider key, so a user reached twice appears once with the first full name
            // found. Second line uses the ticket's own type, the first-line lists one type each.
            model.ServiceIncident1stLineSolvers = solvers(TicketTypeEnum.Incident, 1);
            model.Service2ndLineSolvers = solvers(ticket.TicketType, 2);
            model.ServiceServiceRequestSolvers = solvers(TicketTypeEnum.ServiceRequest, 1);
            model.ServiceProblemSolvers = solvers(TicketTypeEnum.Problem, 1);
            model.ServiceChangeSolvers = solvers(TicketTypeEnum.Change, 1);

            // A missing access result becomes an empty one, so the key lists below fall back to
            // empty lists and the counts to 0.
            var access = tresult.access ?? new TicketAccessResult();
            model.TicketViewUserAccessModel = new TicketViewUserAccessModel
            {
                loggedUser = user,
                SubmitterKey = ticket.SubmitterKey,
                SubmitterFullName = ticket.SubmitterFullName,
                OperatorKey = ticket.OperatorKey,
                SolverKey = ticket.SolverKey,
                SolverFullName = ticket.SolverFullName,
                Escalated2ndLineSupportKey = ticket.Escalated2ndLineSupportKey,
                Escalated2ndLineSupportFullName = ticket.Escalated2ndLineSupportFullName,
                canTakeSolution = !readOnly && user.IsOperator && !ticket.Closed && ticket.SolverKey != null && ticket.SolverKey != user.UserProviderKey && ticket.IsManager(user.UserProviderKey),
                Managers = MembershipR.GetUsersByUserProviderKeys(access.managersUserProviderKeys ?? new List<string>()),
                OperatorsQueue = MembershipR.GetUsersByUserProviderKeys(access.operatorsQueueKeys ?? new List<string>()),
                OperatorsQueueCount = access.operatorsQueueKeys?.Count ?? 0,
                SpecialistsQueue = MembershipR.GetUsersByUserProviderKeys(access.specialistsQueueKeys ?? new List<string>()),
                AccessOthers = MembershipR.GetUsersByUserProviderKeys(access.others ?? new List<string>()),
                AccessOthersCount = access.others?.Count ?? 0,
                canChangeOperator = model.canChangeOperator,
                ChangeOperator_SolverKey = ticket.SolverKey,
                ChangeOperator_Operators = solvers(ticket.TicketType, 1).Select(x => new SelectListItem { Value = x.Key, Text = x.Value }).ToList(),
                canChangeSpecialist = model.canChangeSpecialist,
                ChangeSpecialist_SolverKey = ticket.Escalated2ndLineSupportKey,
                ChangeSpecialist_Specialists = solvers(ticket.TicketType, 2).Select(x => new SelectListItem { Value = x.Key, Text = x.Value }).ToList()
            };

            return model;
        }

        /// <summary>
        /// The ticket's custom fields with their values, as the custom fields box shows them
        /// (end users see only the fields visible to them).
        /// </summary>
        private List<CustomFieldInTicketModel> GetCustomFieldsInTicketModel(int? ticketId, MembershipUserR user, bool viewOnly)
        {
            // The third argument tells the service whether to filter for an end user.
            var result = new List<CustomFieldInTicketModel>();
            foreach (var cfad in _ticketService.GetCustomFieldsForNewTicket(!user.IsOperator, ticketId))
            {
                var field = cfad.customField;
                var data = cfad.customFieldData;
                // The end-user title is used only for non-operators and only when set; required
                // follows the viewer's side, and client-side validation is off in view-only mode.
                var model = new CustomFieldInTicketModel
                {
                    CustomFieldDefinition = field,
                    CustomFieldId = field.Id,
                    CustomFieldTypeValue = field.CustomFieldTypeValue,
                    Title = user.IsOperator || string.IsNullOrEmpty(field.EndUserTitle) ? field.OperatorTitle : field.EndUserTitle,
                    Required = user.IsOperator ? field.OperatorRequired : field.EndUserRequired,
                    ClientSideValidation = !viewOnly
                };
                if (data != null)
                {
                    // Decimal wins over integer, integer over text box; decimal 2.5 with no
                    // integer gives "2.5", formatted with the current culture.
                    model.Text = data.DecimalValue != null ? data.DecimalValue.Value.ToString() : data.IntegerValue != null ? data.IntegerValue.Value.ToString() : data.TextBoxValue;
                    model.Checked = data.CheckBoxValue ?? false;
                    model.Date = data.DateValue;
                    // No selection gives an empty string, the same key as the "please select" item
                    // added below, so that item is preselected.
                    model.DropDownItemId = data.SelectedCustomFieldItemId?.ToString() ?? string.Empty;
                    // In view-only mode the chosen item's text replaces Text, since no drop-down
                    // is rendered.
                    if (viewOnly && data.SelectedCustomFieldItem != null)
                        model.Text = data.SelectedCustomFieldItem.Text;
                }
                if (field.CustomFieldItems != null)
                {
                    // The "please select" item goes first, with an empty key, before the items in
                    // their Order.
                    if (field.AddPleaseSelectItem)
                        model.DropDownItems.Add(string.Empty, GlobalResources.Global.PleaseSelect);
                    foreach (var item in field.CustomFieldItems.OrderBy(x => x.Order))
                        model.DropDownItems.Add(item.Id.ToString(), item.Text);
                }
                result.Add(model);
            }
            return result;
        }

        /// <summary>
        /// The fields of the custom forms of the ticket's service and type, in form and field order,
        /// each with the ticket's value of it (or null).
        /// </summary>
        private List<CustomFormFieldsAndData> GetCustomFormFieldsAndData(Ticket ticket, MembershipUserR user)
        {
            // A ticket without a service has no custom forms, so the list stays empty.
            var result = new List<CustomFormFieldsAndData>();
            if (ticket.ServiceId == null)
                return result;

            // The ticket's category item ids are passed to the service as nullable ints; a null
            // collection gives none.
            var categoryItemIds = (ticket.CategoryItems ?? new List<CategoryItem>()).Select(x => (int?)x.Id).ToList();
            var data = ticket.CustomFormFieldsData ?? new List<CustomFormFieldDataTicket>();
            foreach (var customForm in _customFormService.GetCustomFormsForService(ticket.ServiceId.Value, categoryItemIds, ticket.TicketType, user.UserProviderKey))
            {
                // Disabled fields are skipped; the rest follow their Index within each form, forms
                // in the service's order.
                foreach (var field in customForm.CustomFormFields.Where(x => !x.Disabled).OrderBy(x => x.Index))
                {
                    // The ticket's value is the first data row for the field's id, or null when
                    // the ticket has none.
                    result.Add(new CustomFormFieldsAndData
                    {
                        customFormField = field,
                        customFormFieldDataTicket = data.FirstOrDefault(x => x.CustomFormFieldId == field.Id)
                    });
                }
            }
            return result;
        }
    }
}

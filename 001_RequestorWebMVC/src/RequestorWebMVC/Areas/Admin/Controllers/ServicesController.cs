/*
 * Edits services and the departments they sit in. New and Edit both render the Edit view through
 * Fill, which attaches the root department, every operator group sorted by name, and the groups
 * chosen for each of six support-line slots. The POST Edit checks the name and parent, then
 * creates a service or updates one and redirects back to Edit. Update takes every setting of a
 * service, so settings the editor does not post are read back from the stored service, its
 * ticket-type and support-line params, and the service's managers and operators, then passed
 * through. OperatorGroups and the two partials let their models compute their own rows.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.OperationMessages;
using RequestorWebMVC.Areas.Admin.Models;
using RequestorWebMVC.Models.Attributes;

namespace RequestorWebMVC.Areas.Admin.Controllers
{
    /// <summary>
    /// The service editor: the tree of departments and services (Index, linked from the administration menu), a
    /// department or a service created under a department and edited with the operator groups of its support lines (Edit, linked from the user and
    /// operator group services pages), and the operator groups of the services (OperatorGroups, linked from the
    /// operator groups page, with the partials its filters post), over IServiceService.
    /// </summary>
    [ExtendedAuthorize(Roles = "Administrator")]
    public class ServicesController : Controller
    {
        private readonly IServiceService _serviceService;
        private readonly IOperatorGroupService _operatorGroupService;

        public ServicesController(IServiceService serviceService, IOperatorGroupService operatorGroupService)
        {
            _serviceService = serviceService;
            _operatorGroupService = operatorGroupService;
        }

        public ActionResult Index()
        {
            // Soft-deleted services are left out of the tree's list. The root department goes in
            // ViewBag beside the services.
            var services = _serviceService.ServiceQuery().Where(w => !w.Deleted).OrderBy(o => o.Name).ToList();
            ViewBag.RootDepartment = _serviceService.GetRootDepartment();
            return View(services);
        }

        public ActionResult New(int parentId, bool isDepartment = false)
        {
            // Reuses the Edit view with Id 0, which the POST Edit treats as a create. A new
            // service starts inheriting from its department; a new department does not.
            return View("Edit", Fill(new ServiceModel { ParentId = parentId, IsDepartment = isDepartment, InheritsFromDepartment = !isDepartment }));
        }

        public ActionResult Edit(int id)
        {
            var service = _serviceService.Get(id);
            // A service that is missing or soft-deleted cannot be edited.
            if (service == null || service.Deleted)
            {
                return HttpNotFound();
            }
            return View(Fill(new ServiceModel
            {
                Id = service.Id,
                ParentId = service.ParentId,
                IsDepartment = service.IsDepartment,
                InheritsFromDepartment = service.InheritsFromDepartment,
                Name = service.Name,
                Description = service.Description,
                Disabled = service.Disabled,
                EnableIncidentManagement = TypeParam(service, TicketTypeEnum.Incident)?.EnableManagement ?? false,
                EnableRequestFulfilment = TypeParam(service, TicketTypeEnum.ServiceRequest)?.EnableManagement ?? false,
                EnableProblemManagement = TypeParam(service, TicketTypeEnum.Problem)?.EnableManagement ?? false,
                EnableChangeManagement = TypeParam(service, TicketTypeEnum.Change)?.EnableManagement ?? false,
                Incident1stLineSupportLimitedAccess = LineParam(service, TicketTypeEnum.Incident, 1)?.LimitedAccess ?? false,
                Incident2ndLineSupportLimitedAccess = LineParam(service, TicketTypeEnum.Incident, 2)?.LimitedAccess ?? false,
                ServiceRequest1stLineSupportLimitedAccess = LineParam(service, TicketTypeEnum.ServiceRequest, 1)?.LimitedAccess ?? false,
                ServiceRequest2ndLineSupportLimitedAccess = LineParam(service, TicketTypeEnum.ServiceRequest, 2)?.LimitedAccess ?? false,
                ProblemLimitedAccess = LineParam(service, TicketTypeEnum.Problem, 1)?.LimitedAccess ?? false,
                ChangeLimitedAccess = LineParam(service, TicketTypeEnum.Change, 1)?.LimitedAccess ?? false,
                OperatorGroupsIncident1stLineSupportSelectedPost = GroupIds(service.Id, TicketTypeEnum.Incident, 1, false),
                OperatorGroupsIncident2ndLineSupportSelectedPost = GroupIds(service.Id, TicketTypeEnum.Incident, 2, false),
                OperatorGroupsServiceRequest1stLineSupportSelectedPost = GroupIds(service.Id, TicketTypeEnum.ServiceRequest, 1, false),
                OperatorGroupsServiceRequest2ndLineSupportSelectedPost = GroupIds(service.Id, TicketTypeEnum.ServiceRequest, 2, false),
                OperatorGroupsProblemSelectedPost = GroupIds(service.Id, TicketTypeEnum.Problem, 1, false),
                OperatorGroupsChangeSelectedPost = GroupIds(service.Id, TicketTypeEnum.Change, 1, false)
            }));
        }

        /// <summary>
        /// A new one (Id 0) is created under its department by IServiceService.Create; an existing one is saved by
        /// IServiceService.Update with what the editor posts (basics, the ticket types' switches, the support lines'
        /// access and operator groups) and the current value of every other setting.
        /// </summary>
        [HttpPost]
        public ActionResult Edit(ServiceModel model)
        {
            // Added before the IsValid check, so these errors are shown together with the binder's
            // own errors.
            if (string.IsNullOrWhiteSpace(model.Name))
            {
                ModelState.AddModelError("Name", "The name is required.");
            }
            // A parent is optional. When one is given, it must be an existing department.
            var parent = model.ParentId.HasValue ? _serviceService.Get(model.ParentId) : null;
            if (model.ParentId.HasValue && (parent == null || !parent.IsDepartment))
            {
                ModelState.AddModelError("ParentId", "A department is required.");
            }
            if (!ModelState.IsValid)
            {
                // Fill rebuilds the lists that the form does not post back. The posted
                // SelectedPost ids choose the groups shown as selected again.
                return View(Fill(model));
            }
            if (model.Id == 0)
            {
                // The creator is the signed-in user's provider key, or null when there is none.
                // The redirect opens the new service's editor, so its support lines can then be
                // set.
                var created = _serviceService.Create(MembershipR.GetUser()?.UserProviderKey, model.ParentId, model.IsDepartment, model.InheritsFromDepartment, model.Disabled, model.Name, model.Description);
                SharedStuff.ShowMessage(this, GlobalResources.Global.SuccessfullySaved);
                return RedirectToAction("Edit", new { id = created.Id });
            }
            // Unlike the GET, an update does not check Deleted, only that the service exists.
            var s = _serviceService.Get(model.Id);
            if (s == null)
            {
                return HttpNotFound();
            }
            var id = s.Id;
            // Rebuilds the current sender addresses from two sources: each mailbox's own address
            // (Alias false) and each mailbox alias with its mailbox (Alias true). Update therefore
            // gets the existing list back unchanged.
            var emailFromAddresses = s.EmailFromAddressServiceMailboxes.Select(x => new EmailAddressWithAlias { EmailAddress = x.EmailAddressFrom, ServiceMailbox = x, Alias = false })
                .Concat(s.EmailFromAddressServiceMailboxEmailAliases.Select(x => new EmailAddressWithAlias { EmailAddress = x.EmailAddress, ServiceMailbox = x.ServiceMailbox, Alias = true })).ToList();
            // Every argument is positional, so the order must match Update exactly. The parent is
            // passed only when the stored service already has one; for a root service with no
            // parent, a posted ParentId 5 is dropped and null is sent. Posted values cover the
            // basics, the four management switches, and each line's limited access and groups.
            // Everything else comes from s or its params, defaulting to false or NoOthers, or from
            // GetManagers, GetOperators and the read-only GroupIds sets.
            _serviceService.Update(id, s.ParentId.HasValue ? model.ParentId : null, model.InheritsFromDepartment, model.Disabled, model.Name, model.Description,
                model.EnableIncidentManagement, model.EnableRequestFulfilment, model.EnableProblemManagement, model.EnableChangeManagement,
                s.NewTicketLimitedAccess, s.NewTicketOperatorsLimitedAccess,
                _serviceService.GetManagers(id, TicketTypeEnum.ServiceRequest),
                model.ServiceRequest1stLineSupportLimitedAccess, model.OperatorGroupsServiceRequest1stLineSupportSelectedPost, _serviceService.GetOperators(id, TicketTypeEnum.ServiceRequest, 1, false),
                LineParam(s, TicketTypeEnum.ServiceRequest, 1)?.ReadOnlyAccessMode ?? TicketReadOnlyAccessModeEnum.NoOthers,
                GroupIds(id, TicketTypeEnum.ServiceRequest, 1, true), _serviceService.GetOperators(id, TicketTypeEnum.ServiceRequest, 1, true),
                s.ServiceRequestEnableEscalation, s.ServiceRequestSpecialistCanControlWorkflow, s.ServiceRequestSpecialistCanAddInternalMessagesOnly,
                model.ServiceRequest2ndLineSupportLimitedAccess, model.OperatorGroupsServiceRequest2ndLineSupportSelectedPost, _serviceService.GetOperators(id, TicketTypeEnum.ServiceRequest, 2, false),
                _serviceService.GetManagers(id, TicketTypeEnum.Incident),
                model.Incident1stLineSupportLimitedAccess, model.OperatorGroupsIncident1stLineSupportSelectedPost, _serviceService.GetOperators(id, TicketTypeEnum.Incident, 1, false),
                LineParam(s, TicketTypeEnum.Incident, 1)?.ReadOnlyAccessMode ?? TicketReadOnlyAccessModeEnum.NoOthers,
                GroupIds(id, TicketTypeEnum.Incident, 1, true), _serviceService.GetOperators(id, TicketTypeEnum.Incident, 1, true),
                s.IncidentEnableEscalation, s.IncidentSpecialistCanControlWorkflow, s.IncidentSpecialistCanAddInternalMessagesOnly,
                model.Incident2ndLineSupportLimitedAccess, model.OperatorGroupsIncident2ndLineSupportSelectedPost, _serviceService.GetOperators(id, TicketTypeEnum.Incident, 2, false),
                _serviceService.GetManagers(id, TicketTypeEnum.Problem),
                model.ProblemLimitedAccess, model.OperatorGroupsProblemSelectedPost, _serviceService.GetOperators(id, TicketTypeEnum.Problem, 1, false),
                _serviceService.GetManagers(id, TicketTypeEnum.Change),
                model.ChangeLimitedAccess, model.OperatorGroupsChangeSelectedPost, _serviceService.GetOperators(id, TicketTypeEnum.Change, 1, false),
                s.WfDisableIncidentAssignedState, s.WfDisableIncidentConfirmedState, s.WfDisableIncidentCompletedState,
                TypeParam(s, TicketTypeEnum.Incident)?.WfDisableTakeFromQueueAction ?? false,
                s.WfDisableIncidentPostponeAction, s.WfDisableIncidentFinishSolutionAction, s.WfDoIncidentCompleteActionBySubmittersMessage,
                s.WfDoIncidentCancelPostponementActionBySubmittersMessage, s.WfDisableIncidentAcceptedState,
                s.WfDisableServiceRequestAssignedState, s.WfDisableServiceRequestConfirmedState, s.WfDisableServiceRequestCompletedState,
                TypeParam(s, TicketTypeEnum.ServiceRequest)?.WfDisableTakeFromQueueAction ?? false,
                s.WfDisableServiceRequestFinishSolutionAction, s.WfDisableServiceRequestPostponeAction, s.WfDoServiceRequestCompleteActionBySubmittersMessage,
                s.WfDoServiceRequestCancelPostponementActionBySubmittersMessage, s.WfDisableServiceRequestAcceptedState,
                TypeParam(s, TicketTypeEnum.Change)?.WfDisableTakeFromQueueAction ?? false,
                s.WfDisableChangeAssignedState, s.WfDisableChangeStartPreparationAction, s.WfDisableChangeTestingState,
                s.AllowSelectSolverBySubmitterForIncidents, s.AllowSelectSolverBySubmitterForServiceRequests, s.AllowSelectSolverBySubmitterForProblems, s.AllowSelectSolverBySubmitterForChanges,
                TypeParam(s, TicketTypeEnum.Incident)?.AllowAccessToOtherOperators ?? false, TypeParam(s, TicketTypeEnum.ServiceRequest)?.AllowAccessToOtherOperators ?? false,
                TypeParam(s, TicketTypeEnum.Problem)?.AllowAccessToOtherOperators ?? false, TypeParam(s, TicketTypeEnum.Change)?.AllowAccessToOtherOperators ?? false,
                s.AllowDeadlineForIncidents, s.AllowDeadlineForServiceRequests, s.AllowDeadlineForProblems, s.AllowDeadlineForChanges,
                s.AllowChangeDeadlineForIncidents, s.AllowChangeDeadlineForServiceRequests, s.AllowChangeDeadlineForProblems, s.AllowChangeDeadlineForChanges,
                s.IncidentEnableCancellation, s.ServiceRequestEnableCancellation,
                s.AllowTakeSolutionForIncidents, s.AllowTakeSolutionForServiceRequests, s.AllowTakeSolutionForProblems, s.AllowTakeSolutionForChanges,
                s.EnableInventoryForIncidents, s.EnableInventoryForServiceRequests, s.EnableInventoryForProblems, s.EnableInventoryForChanges,
                s.InventoryMultipleSelectionForIncidents, s.InventoryMultipleSelectionForServiceRequests, s.InventoryMultipleSelectionForProblems, s.InventoryMultipleSelectionForChanges,
                s.InventoryDefaultCategoryIdForIncidents, s.InventoryDefaultCategoryIdForServiceRequests, s.InventoryDefaultCategoryIdForProblems, s.InventoryDefaultCategoryIdForChanges,
                s.InventoryRequiredForIncidents, s.InventoryRequiredForServiceRequests, s.InventoryRequiredForProblems, s.InventoryRequiredForChanges,
                s.AllowReactivateIncidents, s.AllowReactivateIncidentsMinutes, s.AllowReactivateServiceRequests, s.AllowReactivateServiceRequestsMinutes,
                s.AllowReactivateProblems, s.AllowReactivateProblemsMinutes, s.AllowReactivateChanges, s.AllowReactivateChangesMinutes,
                s.ReactivationTypeBySubmitterIncidents, s.ReactivationTypeBySubmitterServiceRequests, s.ReactivationTypeBySubmitterProblems, s.ReactivationTypeBySubmitterChanges,
                s.AllowEnterCreationDateForIncidents, s.AllowEnterCreationDateForServiceRequests, s.AllowEnterCreationDateForProblems, s.AllowEnterCreationDateForChanges,
                s.AllowEnterStartSolvingDateForIncidents, s.AllowEnterStartSolvingDateForServiceRequests, s.AllowEnterStartSolvingDateForProblems, s.AllowEnterStartSolvingDateForChanges,
                s.AllowChangeCreationDateTimeForIncidents, s.AllowChangeCreationDateTimeForServiceRequests, s.AllowChangeCreationDateTimeForProblems, s.AllowChangeCreationDateTimeForChanges,
                s.AllowChangeStartSolvingDateTimeForIncidents, s.AllowChangeStartSolvingDateTimeForServiceRequests, s.AllowChangeStartSolvingDateTimeForProblems, s.AllowChangeStartSolvingDateTimeForChanges,
                s.AllowChangeResolutionDateTimeForIncidents, s.AllowChangeResolutionDateTimeForServiceRequests, s.AllowChangeResolutionDateTimeForProblems, s.AllowChangeResolutionDateTimeForChanges,
                s.AllowMessageViaEmail, s.AllowMessageViaPrivateComment, s.AllowMessageViaPublicComment, s.PreferPrivateComments,
                s.TicketMessageAddingWhenInQueueBahavior, s.PrivateMessagesForFolderOperatorsOnly, s.ServiceEmailFromAddressRestriction, emailFromAddresses);
            // Redirects to the GET Edit, so the page is reloaded from storage with the saved
            // values and the message.
            SharedStuff.ShowMessage(this, GlobalResources.Global.SuccessfullySaved, MessageType.Success);
            return RedirectToAction("Edit", new { id });
        }

        /// <summary>
        /// Called by both GET paths and by a failed POST, because none of these lists is posted by
        /// the form.
        /// </summary>
        private ServiceModel Fill(ServiceModel model)
        {
            model.RootDepartment = _serviceService.GetRootDepartment();
            model.OperatorGroups = _operatorGroupService.GetAll().OrderBy(o => o.Name).ToList();
            model.OperatorGroupsIncident1stLineSupportSelected = Selected(model.OperatorGroups, model.OperatorGroupsIncident1stLineSupportSelectedPost);
            model.OperatorGroupsIncident2ndLineSupportSelected = Selected(model.OperatorGroups, model.OperatorGroupsIncident2ndLineSupportSelectedPost);
            model.OperatorGroupsServiceRequest1stLineSupportSelected = Selected(model.OperatorGroups, model.OperatorGroupsServiceRequest1stLineSupportSelectedPost);
            model.OperatorGroupsServiceRequest2ndLineSupportSelected = Selected(model.OperatorGroups, model.OperatorGroupsServiceRequest2ndLineSupportSelectedPost);
            model.OperatorGroupsProblemSelected = Selected(model.OperatorGroups, model.OperatorGroupsProblemSelectedPost);
            model.OperatorGroupsChangeSelected = Selected(model.OperatorGroups, model.OperatorGroupsChangeSelectedPost);
            return model;
        }

        /// <summary>
        /// Keeps the groups' name order and drops unknown ids; a null list selects nothing. For
        /// example, groups A(1), B(2), C(3) with ids [3, 1] gives [A, C].
        /// </summary>
        private static List<OperatorGroup> Selected(List<OperatorGroup> groups, List<int> ids)
        {
            return groups.Where(w => ids != null && ids.Contains(w.Id)).ToList();
        }

        /// <summary>
        /// The flag picks one of two group sets kept per type and line. The editor shows the false
        /// set, and Update receives the true set back unchanged.
        /// </summary>
        private List<int> GroupIds(int serviceId, TicketTypeEnum ticketType, int supportLine, bool readOnly)
        {
            return _serviceService.GetOperatorGroups(serviceId, ticketType, supportLine, readOnly).Select(x => x.Id).ToList();
        }

        /// <summary>
        /// Returns null when the service has no params or no row for the type, so every caller
        /// coalesces the result.
        /// </summary>
        private static ServiceTicketTypeParam TypeParam(Service service, TicketTypeEnum ticketType)
        {
            return service.TicketTypeParams?.FirstOrDefault(x => x.TicketType == ticketType);
        }

        private static ServiceTicketTypeSupportLineParam LineParam(Service service, TicketTypeEnum ticketType, int supportLine)
        {
            return service.TicketTypeSupportLineParams?.FirstOrDefault(x => x.TicketType == ticketType && x.SupportLine == supportLine);
        }

        public ActionResult OperatorGroups(string operatorType)
        {
            // Builds a new model and lets it compute its rows from its initial filter values.
            var model = new OperatorGroupsServicesModel();
            model.ComputeOperatorGroupsServicesRows();
            return View(model);
        }

        [HttpPost]
        public PartialViewResult OperatorGroupsServicesPartial(OperatorGroupsServicesModel model)
        {
            // The filter form posts its model, and only the partial view with the recomputed rows
            // is returned.
            model.ComputeOperatorGroupsServicesRows();
            return PartialView("_OperatorGroupsServices", model);
        }

        [HttpPost]
        public PartialViewResult UsersServicesPartial(UsersServicesModel model)
        {
            model.ComputeUsersServicesRows();
            return PartialView("_UsersServices", model);
        }
    }
}

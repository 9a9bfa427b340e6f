/*
 * Manages services and the folders (departments) that hold them in one parent-linked tree,
 * together with their per-ticket-type settings, access lists, managers, operators, mailboxes and
 * layouts. Reads go straight to the repositories. Most writes change tracked entities or stage
 * repository inserts and deletes, then commit with IUnitOfWork.SaveChanges. Update rewrites a
 * service in one pass: it sets the scalars, finds or creates the parameter rows, syncs the manager
 * and operator rows against the given lists, rebuilds the from-address selection and then saves
 * once. The dropdown methods flatten the tree depth first through BuildTree and AddNode, and can
 * prune it to the services a submitter may use.
 */
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using Requestor.IoC;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Application.Services
{
    /// <summary>
    /// Holds the injected repositories and the shared unit of work. Most public writers save before
    /// they return, but some save only when something actually changed.
    /// </summary>
    public class ServiceService : IServiceService
    {
        /// <summary>
        /// The four ticket types that Create seeds for a new service. The submitter tree offers all
        /// four to operators, while non-operators get only Incident and ServiceRequest.
        /// </summary>
        private static readonly TicketTypeEnum[] ManagedTicketTypes =
            { TicketTypeEnum.Incident, TicketTypeEnum.ServiceRequest, TicketTypeEnum.Problem, TicketTypeEnum.Change };

        private IServiceRepository _serviceRepository;
        private IServiceMailboxRepository _serviceMailboxRepository;
        private IServiceMailboxEventRepository _serviceMailboxEventRepository;
        private IServiceLayoutRepository _serviceLayoutRepository;
        private ICustomFormServiceLayoutRepository _customFormServiceLayoutRepository;
        private IServiceManagerRepository _serviceManagerRepository;
        private IServiceOperatorRepository _serviceOperatorRepository;
        private IServiceOperatorGroupRepository _serviceOperatorGroupRepository;
        private IServiceUserRepository _serviceUserRepository;
        private IInternalGroupRepository _internalGroupRepository;
        private IOperatorGroupRepository _operatorGroupRepository;
        private ICustomerRepository _customerRepository;
        private ICustomerGroupRepository _customerGroupRepository;
        /// <summary>
        /// Every method here that commits work calls SaveChanges on this one instance after its
        /// repository writes.
        /// </summary>
        private IUnitOfWork _unitOfWork;

        /// <summary>
        /// Only stores the dependencies and checks none of them for null, so a null one fails only
        /// when a method uses it.
        /// </summary>
        public ServiceService(IServiceRepository serviceRepository, IServiceMailboxRepository serviceMailboxRepository, IServiceMailboxEventRepository serviceMailboxEventRepository, IServiceLayoutRepository serviceLayoutRepository, ICustomFormServiceLayoutRepository customFormServiceLayoutRepository, IServiceManagerRepository serviceManagerRepository, IServiceOperatorRepository serviceOperatorRepository, IServiceOperatorGroupRepository serviceOperatorGroupRepository, IServiceUserRepository serviceUserRepository, IInternalGroupRepository internalGroupRepository, IOperatorGroupRepository operatorGroupRepository, ICustomerRepository customerRepository, ICustomerGroupRepository customerGroupRepository, IUnitOfWork unitOfWork)
        {
            _serviceRepository = serviceRepository;
            _serviceMailboxRepository = serviceMailboxRepository;
            _serviceMailboxEventRepository = serviceMailboxEventRepository;
            _serviceLayoutRepository = serviceLayoutRepository;
            _customFormServiceLayoutRepository = customFormServiceLayoutRepository;
            _serviceManagerRepository = serviceManagerRepository;
            _serviceOperatorRepository = serviceOperatorRepository;
            _serviceOperatorGroupRepository = serviceOperatorGroupRepository;
            _serviceUserRepository = serviceUserRepository;
            _internalGroupRepository = internalGroupRepository;
            _operatorGroupRepository = operatorGroupRepository;
            _customerRepository = customerRepository;
            _customerGroupRepository = customerGroupRepository;
            _unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Several rows can match. Ordering by Id picks the oldest: if department 1 has ParentId 1
        /// and department 5 has a null ParentId, this returns 1. It returns null when there is no
        /// such department.
        /// </summary>
        public Service GetRootDepartment()
        {
            // Install makes the root department its own parent, so a root is a department with no
            // parent or with itself as parent.
            return _serviceRepository.Query()
                .Where(x => x.IsDepartment && !x.Deleted && (x.ParentId == null || x.ParentId == x.Id))
                .OrderBy(x => x.Id)
                .FirstOrDefault();
        }

        /// <summary>
        /// Returns the non-deleted service with the lowest Id. Departments are excluded, disabled
        /// services are not, and the result is null when none exist.
        /// </summary>
        public Service GetMainService()
        {
            return _serviceRepository.Query()
                .Where(x => !x.IsDepartment && !x.Deleted)
                .OrderBy(x => x.Id)
                .FirstOrDefault();
        }

        public Service Get(int id)
        {
            return _serviceRepository.Get(id);
        }

        /// <summary>
        /// A null id returns null without querying the repository.
        /// </summary>
        public Service Get(int? id)
        {
            return id.HasValue ? _serviceRepository.Get(id.Value) : null;
        }

        /// <summary>
        /// Unfiltered query, so deleted rows and departments are included. Callers add their own
        /// filters.
        /// </summary>
        public IQueryable<Service> ServiceQuery()
        {
            return _serviceRepository.Query();
        }

        /// <summary>
        /// Every new row starts with all three message channels allowed and with empty Managers and
        /// parameter lists. Only non-department services get seeded with parameters and managers. A
        /// department is saved with these lists left empty.
        /// </summary>
        public Service Create(string adminUserProviderKey, int? parentId, bool isDepartment, bool inheritsFromDepartment, bool disabled, string name, string description)
        {
            var service = new Service
            {
                ParentId = parentId,
                IsDepartment = isDepartment,
                InheritsFromDepartment = inheritsFromDepartment,
                Disabled = disabled,
                Name = name,
                Description = description,
                AllowMessageViaEmail = true,
                AllowMessageViaPublicComment = true,
                AllowMessageViaPrivateComment = true,
                Managers = new List<ServiceManager>(),
                TicketTypeParams = new List<ServiceTicketTypeParam>(),
                TicketTypeSupportLineParams = new List<ServiceTicketTypeSupportLineParam>()
            };

            if (!isDepartment)
            {
                foreach (var ticketType in ManagedTicketTypes)
                {
                    service.TicketTypeParams.Add(new ServiceTicketTypeParam { TicketType = ticketType, EnableManagement = true });
                    // A new service is open to every operator on each support line.
                    service.TicketTypeSupportLineParams.Add(new ServiceTicketTypeSupportLineParam { TicketType = ticketType, SupportLine = 1, ReadOnlyAccessMode = TicketReadOnlyAccessModeEnum.NoOthers });
                    if (ticketType == TicketTypeEnum.Incident || ticketType == TicketTypeEnum.ServiceRequest)
                        service.TicketTypeSupportLineParams.Add(new ServiceTicketTypeSupportLineParam { TicketType = ticketType, SupportLine = 2, ReadOnlyAccessMode = TicketReadOnlyAccessModeEnum.NoOthers });
                    // A null or empty key creates no manager rows, so the new service has no
                    // managers at all.
                    if (!string.IsNullOrEmpty(adminUserProviderKey))
                        service.Managers.Add(new ServiceManager { UserProviderKey = adminUserProviderKey, TicketType = ticketType });
                }
            }

            // The insert and its save happen before the entity is returned, so the caller gets the
            // service after it has been committed.
            _serviceRepository.Insert(service);
            _unitOfWork.SaveChanges();
            return service;
        }

        /// <summary>
        /// Rewrites the whole configuration of one service from the arguments. Tracked-entity
        /// changes and the repository rows staged by SetManagers and SetOperators are committed
        /// together by the single SaveChanges at the end. A null manager or operator list clears
        /// that list, and a null from-address selection clears the selection.
        /// </summary>
        public void Update(int id, int? parentId, bool inheritsFromDepartment, bool disabled, string name, string description, bool enableIncidentManagement, bool enableRequestFulfilment, bool enableProblemManagement, bool enableChangeManagement, bool customersLimitedAccess, bool newTicketOperatorsLimitedAccess, List<string> serviceRequestManagers, bool serviceRequest1stLineSupportLimitedAccess, List<int> serviceRequest1stLineSupportOperatorGroups, List<string> serviceRequest1stLineSupportOperators, TicketReadOnlyAccessModeEnum serviceRequest1stLineSupportReadOnlyAccessMode, List<int> serviceRequest1stLineSupportOperatorGroupsReadOnly, List<string> serviceRequest1stLineSupportOperatorsReadOnly, bool serviceRequestEnableEscalation, bool serviceRequestSpecialistCanControlWorkflow, bool serviceRequestSpecialistCanAddInternalMessagesOnly, bool serviceRequest2ndLineSupportLimitedAccess, List<int> serviceRequest2ndLineSupportOperatorGroups, List<string> serviceRequest2ndLineSupportOperators, List<string> incidentManagers, bool incident1stLineSupportLimitedAccess, List<int> incident1stLineSupportOperatorGroups, List<string> incident1stLineSupportOperators, TicketReadOnlyAccessModeEnum incidentReadOnlyAccessMode, List<int> incident1stLineSupportOperatorGroupsReadOnly, List<string> incident1stLineSupportOperatorsReadOnly, bool incidentEnableEscalation, bool incidentSpecialistCanControlWorkflow, bool incidentSpecialistCanAddInternalMessagesOnly, bool incident2ndLineSupportLimitedAccess, List<int> incident2ndLineSupportOperatorGroups, List<string> incident2ndLineSupportOperators, List<string> problemManagers, bool problemLimitedAccess, List<int> problemOperatorGroups, List<string> problemOperators, List<string> changeManagers, bool changeLimitedAccess, List<int> changeOperatorGroups, List<string> changeOperators, bool wfDisableIncidentAssignedState, bool wfDisableIncidentConfirmedState, bool wfDisableIncidentCompletedState, bool wfDisableIncidentTakeFromQueueAction, bool wfDisableIncidentPostponeAction, bool wfDisableIncidentFinishSolutionAction, bool wfDoIncidentCompleteActionBySubmittersMessage, bool wfDoIncidentCancelPostponementActionBySubmittersMessage, bool wfDisableIncidentAcceptedState, bool wfDisableServiceRequestAssignedState, bool wfDisableServiceRequestConfirmedState, bool wfDisableServiceRequestCompletedState, bool wfDisableServiceRequestTakeFromQueueAction, bool wfDisableServiceRequestFinishSolutionAction, bool wfDisableServiceRequestPostponeAction, bool wfDoServiceRequestCompleteActionBySubmittersMessage, bool wfDoServiceRequestCancelPostponementActionBySubmittersMessage, bool wfDisableServiceRequestAcceptedState, bool wfDisableChangeTakeFromQueueAction, bool wfDisableChangeAssignedState, bool wfDisableChangeStartPreparationAction, bool wfDisableChangeTestingState, bool allowSelectSolverBySubmitterForIncidents, bool allowSelectSolverBySubmitterForServiceRequests, bool allowSelectSolverBySubmitterForProblems, bool allowSelectSolverBySubmitterForChanges, bool allowAccessToOtherOperatorsIncidents, bool allowAccessToOtherOperatorsServiceRequests, bool allowAccessToOtherOperatorsProblems, bool allowAccessToOtherOperatorsChanges, bool allowDeadlineForIncidents, bool allowDeadlineForServiceRequests, bool allowDeadlineForProblems, bool allowDeadlineForChanges, bool allowChangeDeadlineForIncidents, bool allowChangeDeadlineForServiceRequests, bool allowChangeDeadlineForProblems, bool allowChangeDeadlineForChanges, bool incidentEnableCancellation, bool serviceRequestEnableCancellation, bool allowTakeSolutionForIncidents, bool allowTakeSolutionForServiceRequests, bool allowTakeSolutionForProblems, bool allowTakeSolutionForChanges, bool enableInventoryForIncidents, bool enableInventoryForServiceRequests, bool enableInventoryForProblems, bool enableInventoryForChanges, bool inventoryMultipleSelectionForIncidents, bool inventoryMultipleSelectionForServiceRequests, bool inventoryMultipleSelectionForProblems, bool inventoryMultipleSelectionForChanges, int? inventoryDefaultCategoryForIncidents, int? inventoryDefaultCategoryForServiceRequests, int? inventoryDefaultCategoryForProblems, int? inventoryDefaultCategoryForChanges, bool inventoryRequiredForIncidents, bool inventoryRequiredForServiceRequests, bool inventoryRequiredForProblems, bool inventoryRequiredForChanges, bool allowReactivateIncidents, int allowReactivateIncidentsMinutes, bool allowReactivateServiceRequests, int allowReactivateServiceRequestsMinutes, bool allowReactivateProblems, int allowReactivateProblemsMinutes, bool allowReactivateChanges, int allowReactivateChangesMinutes, TicketReactivationTypeEnum reactivationTypeBySubmitterIncidents, TicketReactivationTypeEnum reactivationTypeBySubmitterServiceRequests, TicketReactivationTypeEnum reactivationTypeBySubmitterProblems, TicketReactivationTypeEnum reactivationTypeBySubmitterChanges, bool allowEnterCreationDateForIncidents, bool allowEnterCreationDateForServiceRequests, bool allowEnterCreationDateForProblems, bool allowEnterCreationDateForChanges, bool allowEnterStartSolvingDateForIncidents, bool allowEnterStartSolvingDateForServiceRequests, bool allowEnterStartSolvingDateForProblems, bool allowEnterStartSolvingDateForChanges, bool allowChangeCreationDateTimeForIncidents, bool allowChangeCreationDateTimeForServiceRequests, bool allowChangeCreationDateTimeForProblems, bool allowChangeCreationDateTimeForChanges, bool allowChangeStartSolvingDateTimeForIncidents, bool allowChangeStartSolvingDateTimeForServiceRequests, bool allowChangeStartSolvingDateTimeForProblems, bool allowChangeStartSolvingDateTimeForChanges, bool allowChangeResolutionDateTimeForIncidents, bool allowChangeResolutionDateTimeForServiceRequests, bool allowChangeResolutionDateTimeForProblems, bool allowChangeResolutionDateTimeForChanges, bool allowMessageViaEmail, bool allowMessageViaPrivateComment, bool allowMessageViaPublicComment, bool preferPrivateComments, TicketMessageAddingWhenInQueueBahaviorEnum ticketMessageAddingWhenInQueueBahavior, bool privateMessagesForFolderOperatorsOnly, ServiceEmailFromAddressRestrictionEnum serviceEmailFromAddressRestriction, List<EmailAddressWithAlias> serviceEmailFromAddressesSelection)
        {
            // An unknown id makes the method return with nothing saved and no error.
            var service = _serviceRepository.Get(id);
            if (service == null)
                return;

            service.ParentId = parentId;
            service.InheritsFromDepartment = inheritsFromDepartment;
            service.Disabled = disabled;
            service.Name = name;
            service.Description = description;
            // NewTicketLimitedAccess is the customer-side switch read by
            // GetAllServicesWithTicketsForFilter. NewTicketOperatorsLimitedAccess on the next line
            // is the operator-side switch in that same method.
            service.NewTicketLimitedAccess = customersLimitedAccess;
            service.NewTicketOperatorsLimitedAccess = newTicketOperatorsLimitedAccess;

            // Each call finds or creates the row for one ticket type. Problem has no
            // take-from-queue argument, so it always gets false.
            SetTicketTypeParam(service, TicketTypeEnum.Incident, enableIncidentManagement, allowAccessToOtherOperatorsIncidents, wfDisableIncidentTakeFromQueueAction);
            SetTicketTypeParam(service, TicketTypeEnum.ServiceRequest, enableRequestFulfilment, allowAccessToOtherOperatorsServiceRequests, wfDisableServiceRequestTakeFromQueueAction);
            SetTicketTypeParam(service, TicketTypeEnum.Problem, enableProblemManagement, allowAccessToOtherOperatorsProblems, false);
            SetTicketTypeParam(service, TicketTypeEnum.Change, enableChangeManagement, allowAccessToOtherOperatorsChanges, wfDisableChangeTakeFromQueueAction);

            SetSupportLineParam(service, TicketTypeEnum.Incident, 1, incident1stLineSupportLimitedAccess, incidentReadOnlyAccessMode);
            SetSupportLineParam(service, TicketTypeEnum.Incident, 2, incident2ndLineSupportLimitedAccess, incidentReadOnlyAccessMode);
            SetSupportLineParam(service, TicketTypeEnum.ServiceRequest, 1, serviceRequest1stLineSupportLimitedAccess, serviceRequest1stLineSupportReadOnlyAccessMode);
            SetSupportLineParam(service, TicketTypeEnum.ServiceRequest, 2, serviceRequest2ndLineSupportLimitedAccess, serviceRequest1stLineSupportReadOnlyAccessMode);
            SetSupportLineParam(service, TicketTypeEnum.Problem, 1, problemLimitedAccess, TicketReadOnlyAccessModeEnum.NoOthers);
            SetSupportLineParam(service, TicketTypeEnum.Change, 1, changeLimitedAccess, TicketReadOnlyAccessModeEnum.NoOthers);

            // Managers are synced through the repository by service Id, not through
            // service.Managers. Rows for other ticket types are never touched.
            SetManagers(service.Id, TicketTypeEnum.Incident, incidentManagers);
            SetManagers(service.Id, TicketTypeEnum.ServiceRequest, serviceRequestManagers);
            SetManagers(service.Id, TicketTypeEnum.Problem, problemManagers);
            SetManagers(service.Id, TicketTypeEnum.Change, changeManagers);

            SetOperators(service.Id, TicketTypeEnum.Incident, 1, false, incident1stLineSupportOperators, incident1stLineSupportOperatorGroups);
            SetOperators(service.Id, TicketTypeEnum.Incident, 1, true, incident1stLineSupportOperatorsReadOnly, incident1stLineSupportOperatorGroupsReadOnly);
            SetOperators(service.Id, TicketTypeEnum.Incident, 2, false, incident2ndLineSupportOperators, incident2ndLineSupportOperatorGroups);
            SetOperators(service.Id, TicketTypeEnum.ServiceRequest, 1, false, serviceRequest1stLineSupportOperators, serviceRequest1stLineSupportOperatorGroups);
            SetOperators(service.Id, TicketTypeEnum.ServiceRequest, 1, true, serviceRequest1stLineSupportOperatorsReadOnly, serviceRequest1stLineSupportOperatorGroupsReadOnly);
            SetOperators(service.Id, TicketTypeEnum.ServiceRequest, 2, false, serviceRequest2ndLineSupportOperators, serviceRequest2ndLineSupportOperatorGroups);
            SetOperators(service.Id, TicketTypeEnum.Problem, 1, false, problemOperators, problemOperatorGroups);
            SetOperators(service.Id, TicketTypeEnum.Change, 1, false, changeOperators, changeOperatorGroups);

            service.ServiceRequestEnableEscalation = serviceRequestEnableEscalation;
            service.ServiceRequestSpecialistCanControlWorkflow = serviceRequestSpecialistCanControlWorkflow;
            service.ServiceRequestSpecialistCanAddInternalMessagesOnly = serviceRequestSpecialistCanAddInternalMessagesOnly;
            service.IncidentEnableEscalation = incidentEnableEscalation;
            service.IncidentSpecialistCanControlWorkflow = incidentSpecialistCanControlWorkflow;
            service.IncidentSpecialistCanAddInternalMessagesOnly = incidentSpecialistCanAddInternalMessagesOnly;

            service.WfDisableIncidentAssignedState = wfDisableIncidentAssignedState;
            service.WfDisableIncidentConfirmedState = wfDisableIncidentConfirmedState;
            service.WfDisableIncidentCompletedState = wfDisableIncidentCompletedState;
            service.WfDisableIncidentPostponeAction = wfDisableIncidentPostponeAction;
            service.WfDisableIncidentFinishSolutionAction = wfDisableIncidentFinishSolutionAction;
            service.WfDoIncidentCompleteActionBySubmittersMessage = wfDoIncidentCompleteActionBySubmittersMessage;
            service.WfDoIncidentCancelPostponementActionBySubmittersMessage = wfDoIncidentCancelPostponementActionBySubmittersMessage;
            service.WfDisableIncidentAcceptedState = wfDisableIncidentAcceptedState;
            service.WfDisableServiceRequestAssignedState = wfDisableServiceRequestAssignedState;
            service.WfDisableServiceRequestConfirmedState = wfDisableServiceRequestConfirmedState;
            service.WfDisableServiceRequestCompletedState = wfDisableServiceRequestCompletedState;
            service.WfDisableServiceRequestFinishSolutionAction = wfDisableServiceRequestFinishSolutionAction;
            service.WfDisableServiceRequestPostponeAction = wfDisableServiceRequestPostponeAction;
            service.WfDoServiceRequestCompleteActionBySubmittersMessage = wfDoServiceRequestCompleteActionBySubmittersMessage;
            service.WfDoServiceRequestCancelPostponementActionBySubmittersMessage = wfDoServiceRequestCancelPostponementActionBySubmittersMessage;
            service.WfDisableServiceRequestAcceptedState = wfDisableServiceRequestAcceptedState;
            service.WfDisableChangeAssignedState = wfDisableChangeAssignedState;
            service.WfDisableChangeStartPreparationAction = wfDisableChangeStartPreparationAction;
            service.WfDisableChangeTestingState = wfDisableChangeTestingState;

            service.AllowSelectSolverBySubmitterForIncidents = allowSelectSolverBySubmitterForIncidents;
            service.AllowSelectSolverBySubmitterForServiceRequests = allowSelectSolverBySubmitterForServiceRequests;
            service.AllowSelectSolverBySubmitterForProblems = allowSelectSolverBySubmitterForProblems;
            service.AllowSelectSolverBySubmitterForChanges = allowSelectSolverBySubmitterForChanges;
            service.AllowDeadlineForIncidents = allowDeadlineForIncidents;
            service.AllowDeadlineForServiceRequests = allowDeadlineForServiceRequests;
            service.AllowDeadlineForProblems = allowDeadlineForProblems;
            service.AllowDeadlineForChanges = allowDeadlineForChanges;
            service.AllowChangeDeadlineForIncidents = allowChangeDeadlineForIncidents;
            service.AllowChangeDeadlineForServiceRequests = allowChangeDeadlineForServiceRequests;
            service.AllowChangeDeadlineForProblems = allowChangeDeadlineForProblems;
            service.AllowChangeDeadlineForChanges = allowChangeDeadlineForChanges;
            service.IncidentEnableCancellation = incidentEnableCancellation;
            service.ServiceRequestEnableCancellation = serviceRequestEnableCancellation;
            service.AllowTakeSolutionForIncidents = allowTakeSolutionForIncidents;
            service.AllowTakeSolutionForServiceRequests = allowTakeSolutionForServiceRequests;
            service.AllowTakeSolutionForProblems = allowTakeSolutionForProblems;
            service.AllowTakeSolutionForChanges = allowTakeSolutionForChanges;

            service.EnableInventoryForIncidents = enableInventoryForIncidents;
            service.EnableInventoryForServiceRequests = enableInventoryForServiceRequests;
            service.EnableInventoryForProblems = enableInventoryForProblems;
            service.EnableInventoryForChanges = enableInventoryForChanges;
            service.InventoryMultipleSelectionForIncidents = inventoryMultipleSelectionForIncidents;
            service.InventoryMultipleSelectionForServiceRequests = inventoryMultipleSelectionForServiceRequests;
            service.InventoryMultipleSelectionForProblems = inventoryMultipleSelectionForProblems;
            service.InventoryMultipleSelectionForChanges = inventoryMultipleSelectionForChanges;
            // Nullable category ids are stored exactly as given. A null clears the default.
            service.InventoryDefaultCategoryIdForIncidents = inventoryDefaultCategoryForIncidents;
            service.InventoryDefaultCategoryIdForServiceRequests = inventoryDefaultCategoryForServiceRequests;
            service.InventoryDefaultCategoryIdForProblems = inventoryDefaultCategoryForProblems;
            service.InventoryDefaultCategoryIdForChanges = inventoryDefaultCategoryForChanges;
            service.InventoryRequiredForIncidents = inventoryRequiredForIncidents;
            service.InventoryRequiredForServiceRequests = inventoryRequiredForServiceRequests;
            service.InventoryRequiredForProblems = inventoryRequiredForProblems;
            service.InventoryRequiredForChanges = inventoryRequiredForChanges;

            // The minute counts are stored as given, with no range check. They are also kept when
            // the matching allow flag is false.
            service.AllowReactivateIncidents = allowReactivateIncidents;
            service.AllowReactivateIncidentsMinutes = allowReactivateIncidentsMinutes;
            service.AllowReactivateServiceRequests = allowReactivateServiceRequests;
            service.AllowReactivateServiceRequestsMinutes = allowReactivateServiceRequestsMinutes;
            service.AllowReactivateProblems = allowReactivateProblems;
            service.AllowReactivateProblemsMinutes = allowReactivateProblemsMinutes;
            service.AllowReactivateChanges = allowReactivateChanges;
            service.AllowReactivateChangesMinutes = allowReactivateChangesMinutes;
            service.ReactivationTypeBySubmitterIncidents = reactivationTypeBySubmitterIncidents;
            service.ReactivationTypeBySubmitterServiceRequests = reactivationTypeBySubmitterServiceRequests;
            service.ReactivationTypeBySubmitterProblems = reactivationTypeBySubmitterProblems;
            service.ReactivationTypeBySubmitterChanges = reactivationTypeBySubmitterChanges;

            service.AllowEnterCreationDateForIncidents = allowEnterCreationDateForIncidents;
            service.AllowEnterCreationDateForServiceRequests = allowEnterCreationDateForServiceRequests;
            service.AllowEnterCreationDateForProblems = allowEnterCreationDateForProblems;
            service.AllowEnterCreationDateForChanges = allowEnterCreationDateForChanges;
            service.AllowEnterStartSolvingDateForIncidents = allowEnterStartSolvingDateForIncidents;
            service.AllowEnterStartSolvingDateForServiceRequests = allowEnterStartSolvingDateForServiceRequests;
            service.AllowEnterStartSolvingDateForProblems = allowEnterStartSolvingDateForProblems;
            service.AllowEnterStartSolvingDateForChanges = allowEnterStartSolvingDateForChanges;
            service.AllowChangeCreationDateTimeForIncidents = allowChangeCreationDateTimeForIncidents;
            service.AllowChangeCreationDateTimeForServiceRequests = allowChangeCreationDateTimeForServiceRequests;
            service.AllowChangeCreationDateTimeForProblems = allowChangeCreationDateTimeForProblems;
            service.AllowChangeCreationDateTimeForChanges = allowChangeCreationDateTimeForChanges;
            service.AllowChangeStartSolvingDateTimeForIncidents = allowChangeStartSolvingDateTimeForIncidents;
            service.AllowChangeStartSolvingDateTimeForServiceRequests = allowChangeStartSolvingDateTimeForServiceRequests;
            service.AllowChangeStartSolvingDateTimeForProblems = allowChangeStartSolvingDateTimeForProblems;
            service.AllowChangeStartSolvingDateTimeForChanges = allowChangeStartSolvingDateTimeForChanges;
            service.AllowChangeResolutionDateTimeForIncidents = allowChangeResolutionDateTimeForIncidents;
            service.AllowChangeResolutionDateTimeForServiceRequests = allowChangeResolutionDateTimeForServiceRequests;
            service.AllowChangeResolutionDateTimeForProblems = allowChangeResolutionDateTimeForProblems;
            service.AllowChangeResolutionDateTimeForChanges = allowChangeResolutionDateTimeForChanges;

            service.AllowMessageViaEmail = allowMessageViaEmail;
            service.AllowMessageViaPrivateComment = allowMessageViaPrivateComment;
            service.AllowMessageViaPublicComment = allowMessageViaPublicComment;
            service.PreferPrivateComments = preferPrivateComments;
            service.TicketMessageAddingWhenInQueueBahavior = ticketMessageAddingWhenInQueueBahavior;
            service.PrivateMessagesForFolderOperatorsOnly = privateMessagesForFolderOperatorsOnly;
            service.ServiceEmailFromAddressRestriction = serviceEmailFromAddressRestriction;

            // The chosen from-addresses are mailboxes, or aliases of a mailbox.
            service.EmailFromAddressServiceMailboxes.Clear();
            service.EmailFromAddressServiceMailboxEmailAliases.Clear();
            // A null selection is treated as an empty list.
            foreach (var address in serviceEmailFromAddressesSelection ?? new List<EmailAddressWithAlias>())
            {
                // Entries without a mailbox, and mailbox ids that are not found, are skipped
                // silently. Only the Id of the passed mailbox is used; the entity that gets added
                // is the one loaded from the repository.
                if (address.ServiceMailbox == null)
                    continue;
                var mailbox = _serviceMailboxRepository.Get(address.ServiceMailbox.Id);
                if (mailbox == null)
                    continue;
                // A plain address adds the mailbox itself. An alias is matched by address,
                // ignoring letter case, among that mailbox's own aliases. An address that differs
                // only in letter case still matches, while one that matches no alias is dropped.
                if (!address.Alias)
                    service.EmailFromAddressServiceMailboxes.Add(mailbox);
                else
                {
                    var alias = mailbox.ServiceMailboxEmailAliases.FirstOrDefault(x => string.Equals(x.EmailAddress, address.EmailAddress, StringComparison.OrdinalIgnoreCase));
                    if (alias != null)
                        service.EmailFromAddressServiceMailboxEmailAliases.Add(alias);
                }
            }

            // A single commit covers every change above.
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Find-or-create keyed by ticket type. A missing row is created with the service's Id and
        /// added to its collection, then all three fields are overwritten. If there are duplicate
        /// rows for one type, only the first is changed.
        /// </summary>
        private static void SetTicketTypeParam(Service service, TicketTypeEnum ticketType, bool enableManagement, bool allowAccessToOtherOperators, bool wfDisableTakeFromQueueAction)
        {
            var param = service.TicketTypeParams.FirstOrDefault(x => x.TicketType == ticketType);
            if (param == null)
            {
                param = new ServiceTicketTypeParam { ServiceId = service.Id, TicketType = ticketType };
                service.TicketTypeParams.Add(param);
            }
            param.EnableManagement = enableManagement;
            param.AllowAccessToOtherOperators = allowAccessToOtherOperators;
            param.WfDisableTakeFromQueueAction = wfDisableTakeFromQueueAction;
        }

        /// <summary>
        /// Same find-or-create, keyed by ticket type and support line together. Both fields are
        /// overwritten each time.
        /// </summary>
        private static void SetSupportLineParam(Service service, TicketTypeEnum ticketType, int supportLine, bool limitedAccess, TicketReadOnlyAccessModeEnum readOnlyAccessMode)
        {
            var param = service.TicketTypeSupportLineParams.FirstOrDefault(x => x.TicketType == ticketType && x.SupportLine == supportLine);
            if (param == null)
            {
                param = new ServiceTicketTypeSupportLineParam { ServiceId = service.Id, TicketType = ticketType, SupportLine = supportLine };
                service.TicketTypeSupportLineParams.Add(param);
            }
            param.LimitedAccess = limitedAccess;
            param.ReadOnlyAccessMode = readOnlyAccessMode;
        }

        /// <summary>
        /// Makes the stored manager rows match the list. Example: stored {a, b} and list {b, c, c}
        /// delete a, insert c once because of Distinct, and leave b untouched. Keys are compared
        /// with case-sensitive string equality, so "A" and "a" are different managers.
        /// </summary>
        private void SetManagers(int serviceId, TicketTypeEnum ticketType, List<string> managers)
        {
            managers = managers ?? new List<string>();
            // The query is materialized first, so the deletes below run over a fixed list rather
            // than a live query.
            var existing = _serviceManagerRepository.Query().Where(x => x.ServiceId == serviceId && x.TicketType == ticketType).ToList();
            foreach (var manager in existing.Where(x => !managers.Contains(x.UserProviderKey)))
                _serviceManagerRepository.Delete(manager);
            // existing still holds the rows just deleted, but their keys are not in the list, so
            // they cannot block an insert.
            foreach (var key in managers.Distinct().Where(k => !existing.Any(x => x.UserProviderKey == k)))
                _serviceManagerRepository.Insert(new ServiceManager { ServiceId = serviceId, TicketType = ticketType, UserProviderKey = key });
        }

        /// <summary>
        /// Applies the same delete-missing, insert-new sync twice: once for individual operators
        /// and once for operator groups. Each time it is scoped to one service, ticket type,
        /// support line and read-only flag. New rows also get their Service navigation loaded by
        /// Id, and group rows get their OperatorGroup.
        /// </summary>
        private void SetOperators(int serviceId, TicketTypeEnum ticketType, int supportLine, bool readOnly, List<string> operators, List<int> operatorGroups)
        {
            operators = operators ?? new List<string>();
            operatorGroups = operatorGroups ?? new List<int>();

            // ReadOnly is part of the key, so one user can have a full-access row and a read-only
            // row on the same line at once.
            var existingOperators = _serviceOperatorRepository.Query().Where(x => x.ServiceId == serviceId && x.TicketType == ticketType && x.SupportLine == supportLine && x.ReadOnly == readOnly).ToList();
            foreach (var op in existingOperators.Where(x => !operators.Contains(x.UserProviderKey)))
                _serviceOperatorRepository.Delete(op);
            foreach (var key in operators.Distinct().Where(k => !existingOperators.Any(x => x.UserProviderKey == k)))
                _serviceOperatorRepository.Insert(new ServiceOperator { ServiceId = serviceId, TicketType = ticketType, SupportLine = supportLine, ReadOnly = readOnly, UserProviderKey = key, Service = _serviceRepository.Get(serviceId) });

            // Same sync for groups, compared by OperatorGroupId. Example: stored {2, 4} and list
            // {4, 9} delete 2 and insert 9.
            var existingGroups = _serviceOperatorGroupRepository.Query().Where(x => x.ServiceId == serviceId && x.TicketType == ticketType && x.SupportLine == supportLine && x.ReadOnly == readOnly).ToList();
            foreach (var group in existingGroups.Where(x => !operatorGroups.Contains(x.OperatorGroupId)))
                _serviceOperatorGroupRepository.Delete(group);
            foreach (var groupId in operatorGroups.Distinct().Where(g => !existingGroups.Any(x => x.OperatorGroupId == g)))
                _serviceOperatorGroupRepository.Insert(new ServiceOperatorGroup { ServiceId = serviceId, TicketType = ticketType, SupportLine = supportLine, ReadOnly = readOnly, OperatorGroupId = groupId, Service = _serviceRepository.Get(serviceId), OperatorGroup = _operatorGroupRepository.Get(groupId) });
        }

        /// <summary>
        /// Soft delete. It returns false with a null error when the id is unknown. It returns false
        /// with the message when the folder still has a non-deleted child other than itself; the
        /// self-parented root is not counted as its own child. A null Children collection counts as
        /// empty.
        /// </summary>
        public bool DeleteService(int serviceId, out string error)
        {
            error = null;
            var service = _serviceRepository.Get(serviceId);
            if (service == null)
                return false;
            if (service.Children != null && service.Children.Any(x => !x.Deleted && x.Id != service.Id))
            {
                error = "The folder is not empty.";
                return false;
            }
            // Only the Deleted flag is set. The row and its settings stay, and the other methods
            // here skip it through their !Deleted filters.
            service.Deleted = true;
            _unitOfWork.SaveChanges();
            return true;
        }

        public List<Service> GetServicesForSubmitter(string userProviderKey, bool isOperator, TicketTypeEnum ticketType)
        {
            return _serviceRepository.GetServicesForSubmitter(userProviderKey, isOperator, ticketType);
        }

        public bool CanUserSubmit(string userProviderKey, bool isOperator, int serviceId, TicketTypeEnum? ticketType)
        {
            return _serviceRepository.CanUserSubmit(userProviderKey, isOperator, serviceId, ticketType);
        }

        /// <summary>
        /// Services only, sorted by name. Disabled services are included.
        /// </summary>
        public List<Service> GetAllServicesNotDeleted()
        {
            return _serviceRepository.Query().Where(x => !x.IsDepartment && !x.Deleted).OrderBy(x => x.Name).ToList();
        }

        /// <summary>
        /// Only the direct children of the given folder. Services in subfolders are not listed.
        /// </summary>
        public List<Service> GetAllServicesNotDeleted(int depatmentId)
        {
            return _serviceRepository.Query().Where(x => !x.IsDepartment && !x.Deleted && x.ParentId == depatmentId).OrderBy(x => x.Name).ToList();
        }

        /// <summary>
        /// Like GetAllServicesNotDeleted, but disabled services are left out as well.
        /// </summary>
        public List<Service> GetAllServicesNotDisabled()
        {
            return _serviceRepository.Query().Where(x => !x.IsDepartment && !x.Deleted && !x.Disabled).OrderBy(x => x.Name).ToList();
        }

        public List<Service> GetAllServices()
        {
            return _serviceRepository.GetAll();
        }

        /// <summary>
        /// Returns the group entities through each row's OperatorGroup navigation, for exactly one
        /// service, type, line and read-only flag.
        /// </summary>
        public List<OperatorGroup> GetOperatorGroups(int serviceId, TicketTypeEnum ticketType, int supportLine, bool readOnly)
        {
            return _serviceOperatorGroupRepository.Query()
                .Where(x => x.ServiceId == serviceId && x.TicketType == ticketType && x.SupportLine == supportLine && x.ReadOnly == readOnly)
                .Select(x => x.OperatorGroup)
                .ToList();
        }

        /// <summary>
        /// Returns only the users assigned directly. Members of assigned operator groups are not
        /// included.
        /// </summary>
        public List<string> GetOperators(int serviceId, TicketTypeEnum ticketType, int supportLine, bool readOnly)
        {
            return _serviceOperatorRepository.Query()
                .Where(x => x.ServiceId == serviceId && x.TicketType == ticketType && x.SupportLine == supportLine && x.ReadOnly == readOnly)
                .Select(x => x.UserProviderKey)
                .ToList();
        }

        /// <summary>
        /// Union drops duplicates with case-sensitive equality and keeps the direct operators
        /// first. Example: direct {a, b} and group members {b, c} give {a, b, c}.
        /// </summary>
        public List<string> GetOperatorsIncludingOperatorGroups(int serviceId, TicketTypeEnum ticketType, int supportLine, bool readOnly)
        {
            var operators = GetOperators(serviceId, ticketType, supportLine, readOnly);
            var groupMembers = _serviceOperatorGroupRepository.Query()
                .Where(x => x.ServiceId == serviceId && x.TicketType == ticketType && x.SupportLine == supportLine && x.ReadOnly == readOnly)
                .SelectMany(x => x.OperatorGroup.Users.Select(u => u.UserProviderKey))
                .ToList();
            return operators.Union(groupMembers).ToList();
        }

        /// <summary>
        /// Returns the manager keys for one ticket type. Other types are not merged in.
        /// </summary>
        public List<string> GetManagers(int serviceId, TicketTypeEnum ticketType)
        {
            return _serviceManagerRepository.Query()
                .Where(x => x.ServiceId == serviceId && x.TicketType == ticketType)
                .Select(x => x.UserProviderKey)
                .ToList();
        }

        public bool IsServiceOperator(int serviceId, string userProviderKey, TicketTypeEnum ticketType, int supportLine)
        {
            return _serviceRepository.IsServiceOperator(serviceId, userProviderKey, ticketType, supportLine);
        }

        public IQueryable<ServiceMailbox> ServiceMailboxQuery()
        {
            return _serviceMailboxRepository.Query();
        }

        public List<ServiceMailbox> GetServiceMailboxes()
        {
            return _serviceMailboxRepository.GetAll();
        }

        /// <summary>
        /// Insert and update each commit immediately.
        /// </summary>
        public void InsertServiceMailbox(ServiceMailbox serviceMailbox)
        {
            _serviceMailboxRepository.Insert(serviceMailbox);
            _unitOfWork.SaveChanges();
        }

        public ServiceMailbox GetServiceMailbox(int id)
        {
            return _serviceMailboxRepository.Get(id);
        }

        public void UpdateServiceMailbox(ServiceMailbox serviceMailbox)
        {
            _serviceMailboxRepository.Update(serviceMailbox);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// The helpers are resolved from the container at call time, not injected. References in
        /// other tables are cleared or removed first, and the mailbox row is deleted last, just
        /// before the final save.
        /// </summary>
        public void DeleteServiceMailbox(int id)
        {
            // Tickets and the spam log keep their rows without the mailbox; the templates made for
            // this mailbox go with it.
            IoCWorker.Resolve<ITicketService>().SetServiceMailboxToNull(id);
            // All matching log rows are loaded first. Each one is then detached from the mailbox
            // by clearing its ServiceMailboxId.
            foreach (var log in IoCWorker.Resolve<IEmailBlackListLogRepository>().Query().Where(x => x.ServiceMailboxId == id).ToList())
                log.ServiceMailboxId = null;
            var templateRepository = IoCWorker.Resolve<IEmailNotificationLanguageRepository>();
            foreach (var template in templateRepository.Query().Where(x => x.ServiceMailboxId == id).ToList())
                templateRepository.Delete(template);
            // The mailbox is deleted by id through the repository's id overload.
            _serviceMailboxRepository.Delete(id);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Lists the active mailboxes of all services, each followed by its aliases. This is the
        /// last fallback used by the overload below.
        /// </summary>
        public List<EmailAddressWithAlias> GetServiceMailboxEmailAddresses()
        {
            return ToEmailAddresses(_serviceMailboxRepository.Query().Where(x => x.Active).ToList());
        }

        /// <summary>
        /// Builds the from-address list from the explicit selection: selected mailboxes first, then
        /// selected aliases. A null service returns an empty list without falling back.
        /// </summary>
        public List<EmailAddressWithAlias> GetServiceMailboxEmailAddresses(Service service, bool preferAccordingToServiceMailboxes = false)
        {
            var result = new List<EmailAddressWithAlias>();
            if (service == null)
                return result;

            // Each collection is checked for null, so a service without loaded selections simply
            // contributes nothing here.
            if (service.EmailFromAddressServiceMailboxes != null)
                result.AddRange(service.EmailFromAddressServiceMailboxes.Select(x => new EmailAddressWithAlias { EmailAddress = x.EmailAddressFrom, ServiceMailbox = x, Alias = false }));
            if (service.EmailFromAddressServiceMailboxEmailAliases != null)
                result.AddRange(service.EmailFromAddressServiceMailboxEmailAliases.Select(x => new EmailAddressWithAlias { EmailAddress = x.EmailAddress, ServiceMailbox = x.ServiceMailbox, Alias = true }));

            if (result.Count == 0 || preferAccordingToServiceMailboxes)
            {
                // The service's own mailboxes come first when asked for, or when no selection is set.
                var own = ToEmailAddresses(_serviceMailboxRepository.Query().Where(x => x.ServiceId == service.Id && x.Active).ToList());
                // Selected entries whose address matches one of the service's own addresses
                // (ignoring letter case) are dropped. Example: selection [m, alias a] with own [m,
                // alias b] gives [m, b, a].
                result = own.Concat(result.Where(r => !own.Any(o => string.Equals(o.EmailAddress, r.EmailAddress, StringComparison.OrdinalIgnoreCase)))).ToList();
            }
            // When neither the selection nor the service's own active mailboxes give any address,
            // every active mailbox in the system is offered.
            if (result.Count == 0)
                result = GetServiceMailboxEmailAddresses();
            return result;
        }

        /// <summary>
        /// Each mailbox is followed by its aliases, and every alias entry points back to its
        /// mailbox. The input order is kept, and filtering out inactive mailboxes is left to the
        /// caller.
        /// </summary>
        private static List<EmailAddressWithAlias> ToEmailAddresses(List<ServiceMailbox> mailboxes)
        {
            var result = new List<EmailAddressWithAlias>();
            foreach (var mailbox in mailboxes)
            {
                result.Add(new EmailAddressWithAlias { EmailAddress = mailbox.EmailAddressFrom, ServiceMailbox = mailbox, Alias = false });
                if (mailbox.ServiceMailboxEmailAliases != null)
                    result.AddRange(mailbox.ServiceMailboxEmailAliases.Select(x => new EmailAddressWithAlias { EmailAddress = x.EmailAddress, ServiceMailbox = mailbox, Alias = true }));
            }
            return result;
        }

        /// <summary>
        /// Packs the mail into one text: a From line, a Subject line and then the body, joined with
        /// the platform line break.
        /// </summary>
        public void InsertServiceMailboxEvent(ServiceMailboxEventTypeEnum serviceMailboxEventType, string @from, string subject, string body, int serviceMailboxId)
        {
            InsertServiceMailboxEvent(serviceMailboxEventType, "From: " + @from + Environment.NewLine + "Subject: " + subject + Environment.NewLine + body, serviceMailboxId);
        }

        /// <summary>
        /// The event is stamped with the current UTC time and committed on its own.
        /// </summary>
        public void InsertServiceMailboxEvent(ServiceMailboxEventTypeEnum serviceMailboxEventType, string message, int serviceMailboxId)
        {
            _serviceMailboxEventRepository.Insert(new ServiceMailboxEvent
            {
                CreatedUTC = DateTime.UtcNow,
                Message = message,
                ServiceMailboxId = serviceMailboxId,
                ServiceMailboxEventType = serviceMailboxEventType
            });
            _unitOfWork.SaveChanges();
        }

        public IQueryable<ServiceMailboxEvent> GetServiceMailboxEvents()
        {
            return _serviceMailboxEventRepository.Query();
        }

        /// <summary>
        /// Only the parent and the name change. An unknown id returns silently without saving.
        /// </summary>
        public void UpdateDepartment(int id, int? parentId, string name)
        {
            var department = _serviceRepository.Get(id);
            if (department == null)
                return;
            department.ParentId = parentId;
            department.Name = name;
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// No access filter: every non-deleted folder and service is listed, disabled ones
        /// included.
        /// </summary>
        public List<ServiceTreeDropDownListItem> GetServiceTreeForDDL()
        {
            return BuildTree(_serviceRepository.Query().Where(x => !x.Deleted).ToList(), null, false);
        }

        /// <summary>
        /// Collects the ids of services the user may submit to under any offered ticket type; the
        /// HashSet merges repeats. The tree is then pruned to those services and to the folders
        /// that lead to them.
        /// </summary>
        public List<ServiceTreeDropDownListItem> GetServiceTreeForDDLForSubmitter(string userProviderKey)
        {
            bool isOperator = IsOperator(userProviderKey);
            var ticketTypes = isOperator ? ManagedTicketTypes : new[] { TicketTypeEnum.Incident, TicketTypeEnum.ServiceRequest };
            var allowed = new HashSet<int>(ticketTypes.SelectMany(t => _serviceRepository.GetServicesForSubmitter(userProviderKey, isOperator, t)).Select(x => x.Id));
            return BuildTree(_serviceRepository.Query().Where(x => !x.Deleted).ToList(), allowed, false);
        }

        /// <summary>
        /// Same pruning, but for one ticket type only.
        /// </summary>
        public List<ServiceTreeDropDownListItem> GetServiceTreeForDDLForSubmitter(string userProviderKey, TicketTypeEnum ticketType)
        {
            var allowed = new HashSet<int>(_serviceRepository.GetServicesForSubmitter(userProviderKey, IsOperator(userProviderKey), ticketType).Select(x => x.Id));
            return BuildTree(_serviceRepository.Query().Where(x => !x.Deleted).ToList(), allowed, false);
        }

        /// <summary>
        /// A key that matches no user counts as a non-operator.
        /// </summary>
        private static bool IsOperator(string userProviderKey)
        {
            var user = MembershipR.GetUserByUserProviderKey(userProviderKey);
            return user != null && user.IsOperator;
        }

        /// <summary>
        /// Only folders are queried, and AddNode also rejects services when departmentsOnly is set.
        /// </summary>
        public List<ServiceTreeDropDownListItem> GetDepartmentTreeForDDL()
        {
            return BuildTree(_serviceRepository.Query().Where(x => !x.Deleted && x.IsDepartment).ToList(), null, true);
        }

        /// <summary>
        /// Walks the folders depth first from the roots; with allowedServiceIds only those services
        /// are listed and only folders that lead to one of them.
        /// </summary>
        private static List<ServiceTreeDropDownListItem> BuildTree(List<Service> services, HashSet<int> allowedServiceIds, bool departmentsOnly)
        {
            // A root is a row with no parent, with itself as parent, or whose parent is not in the
            // list. A service under a deleted folder therefore shows at the top level. Roots are
            // sorted by name.
            var result = new List<ServiceTreeDropDownListItem>();
            var ids = new HashSet<int>(services.Select(x => x.Id));
            var roots = services.Where(x => x.ParentId == null || x.ParentId == x.Id || !ids.Contains(x.ParentId.Value)).OrderBy(x => x.Name);
            foreach (var root in roots)
                AddNode(root, services, allowedServiceIds, departmentsOnly, 0, result, new HashSet<int>());
            return result;
        }

        /// <summary>
        /// Returns true when the node or any descendant was added. The visited set stops a parent
        /// loop from recursing forever. Services are leaves and are skipped when only folders are
        /// wanted or when they are not in the allowed set.
        /// </summary>
        private static bool AddNode(Service node, List<Service> services, HashSet<int> allowedServiceIds, bool departmentsOnly, int depth, List<ServiceTreeDropDownListItem> result, HashSet<int> visited)
        {
            if (!visited.Add(node.Id))
                return false;
            if (!node.IsDepartment)
            {
                if (departmentsOnly || (allowedServiceIds != null && !allowedServiceIds.Contains(node.Id)))
                    return false;
                result.Add(new ServiceTreeDropDownListItem { Id = node.Id.ToString(), Name = node.Name, Description = node.Description, IsDepartment = false, Depth = depth });
                return true;
            }

            // The folder is added before its children, and its position is remembered so it can be
            // taken out again.
            var item = new ServiceTreeDropDownListItem { Id = node.Id.ToString(), Name = node.Name, Description = node.Description, IsDepartment = true, Depth = depth };
            var index = result.Count;
            result.Add(item);
            var anyChild = false;
            // Sorting on !IsDepartment puts subfolders before services, then orders by name. The
            // |= operator does not short-circuit, so every child is visited even after one
            // succeeds.
            foreach (var child in services.Where(x => x.ParentId == node.Id && x.Id != node.Id).OrderBy(x => !x.IsDepartment).ThenBy(x => x.Name))
                anyChild |= AddNode(child, services, allowedServiceIds, departmentsOnly, depth + 1, result, visited);
            // When filtering, a folder with no surviving descendants is removed. Its failed
            // children have already removed themselves, so it is the last entry. Example: folder F
            // with allowed S1 and disallowed S2 gives F at depth 0 and S1 at depth 1. If neither
            // is allowed, nothing is added. Without a filter, empty folders stay.
            if (allowedServiceIds != null && !anyChild)
            {
                result.RemoveAt(index);
                return false;
            }
            return true;
        }

        public List<Service> GetAllDepartments()
        {
            return _serviceRepository.Query().Where(x => x.IsDepartment && !x.Deleted).OrderBy(x => x.Name).ToList();
        }

        /// <summary>
        /// Counts manager rows for any ticket type, skipping services marked deleted. Disabled
        /// services still count.
        /// </summary>
        public bool IsManagerSomeWhere(string userProviderKey)
        {
            return _serviceManagerRepository.Query().Any(x => x.UserProviderKey == userProviderKey && !x.Service.Deleted);
        }

        /// <summary>
        /// Super operators see every service, including deleted ones. Operators see the non-deleted
        /// services where they are a direct operator, a member of an assigned operator group or a
        /// manager, plus every service that does not limit operators. Others see the non-deleted
        /// services that do not limit customers, plus those with a ServiceUser row for them.
        /// </summary>
        public IQueryable<Service> GetAllServicesWithTicketsForFilter(string userProviderKey, bool isOperator, bool isSuperOperator)
        {
            var q = _serviceRepository.Query().Where(x => !x.IsDepartment);
            if (isSuperOperator)
                return q;
            if (isOperator)
                return q.Where(x => !x.Deleted && (x.Operators.Any(o => o.UserProviderKey == userProviderKey)
                    || x.ServiceOperatorGroups.Any(g => g.OperatorGroup.Users.Any(u => u.UserProviderKey == userProviderKey))
                    || x.Managers.Any(m => m.UserProviderKey == userProviderKey)
                    || !x.NewTicketOperatorsLimitedAccess));
            return q.Where(x => !x.Deleted && (!x.NewTicketLimitedAccess || x.Users.Any(u => u.UserProviderKey == userProviderKey)));
        }

        /// <summary>
        /// The copy is placed under the same parent as the source. An unknown id returns silently.
        /// The last save commits the rows inserted after the final recursive save.
        /// </summary>
        public void CopyService(int serviceId, string newName, bool includeChildren)
        {
            var source = _serviceRepository.Get(serviceId);
            if (source == null)
                return;
            CopyServiceTo(source, source.ParentId, newName, includeChildren);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Copies the settings, access lists and managers of a service; a folder's children are
        /// copied under the new folder when includeChildren is set.
        /// </summary>
        private Service CopyServiceTo(Service source, int? parentId, string name, bool includeChildren)
        {
            // Reflection copies every readable and writable value-type or string property except
            // Id, so flags, enums and ParentId carry over. Collections and entity references are
            // handled below.
            var copy = new Service();
            foreach (var property in typeof(Service).GetProperties())
            {
                var type = property.PropertyType;
                bool simple = type.IsValueType || type == typeof(string);
                if (simple && property.CanRead && property.CanWrite && property.Name != "Id")
                    property.SetValue(copy, property.GetValue(source));
            }
            // Parent is cleared so that only ParentId places the copy.
            copy.ParentId = parentId;
            copy.Name = name;
            copy.Parent = null;
            // These collections get new lists holding the same entities. The copy shares
            // customers, groups, mailboxes and aliases with the source instead of duplicating
            // them.
            copy.Customers = source.Customers.ToList();
            copy.CustomerGroups = source.CustomerGroups.ToList();
            copy.InternalGroups = source.InternalGroups.ToList();
            copy.OperatorGroups = source.OperatorGroups.ToList();
            copy.EmailFromAddressServiceMailboxes = source.EmailFromAddressServiceMailboxes.ToList();
            copy.EmailFromAddressServiceMailboxEmailAliases = source.EmailFromAddressServiceMailboxEmailAliases.ToList();
            // Owned rows are rebuilt as new entities with only their key fields and settings. They
            // are attached to the copy through its collections rather than by ServiceId.
            copy.Users = source.Users.Select(x => new ServiceUser { UserProviderKey = x.UserProviderKey, IsOperator = x.IsOperator }).ToList();
            copy.Managers = source.Managers.Select(x => new ServiceManager { UserProviderKey = x.UserProviderKey, TicketType = x.TicketType }).ToList();
            copy.Operators = source.Operators.Select(x => new ServiceOperator { UserProviderKey = x.UserProviderKey, TicketType = x.TicketType, SupportLine = x.SupportLine, ReadOnly = x.ReadOnly }).ToList();
            copy.ServiceOperatorGroups = source.ServiceOperatorGroups.Select(x => new ServiceOperatorGroup { OperatorGroupId = x.OperatorGroupId, TicketType = x.TicketType, SupportLine = x.SupportLine, ReadOnly = x.ReadOnly }).ToList();
            copy.TicketTypeParams = source.TicketTypeParams.Select(x => new ServiceTicketTypeParam { TicketType = x.TicketType, EnableManagement = x.EnableManagement, AllowAccessToOtherOperators = x.AllowAccessToOtherOperators, WfDisableTakeFromQueueAction = x.WfDisableTakeFromQueueAction }).ToList();
            copy.TicketTypeSupportLineParams = source.TicketTypeSupportLineParams.Select(x => new ServiceTicketTypeSupportLineParam { TicketType = x.TicketType, SupportLine = x.SupportLine, LimitedAccess = x.LimitedAccess, ReadOnlyAccessMode = x.ReadOnlyAccessMode }).ToList();
            _serviceRepository.Insert(copy);

            // The copy is saved first so that copy.Id has a value to give as the children's
            // parent. Non-deleted children are materialized, the self-parented root is left out,
            // and each child keeps its own name.
            if (includeChildren && source.IsDepartment)
            {
                _unitOfWork.SaveChanges();
                foreach (var child in source.Children.Where(x => !x.Deleted && x.Id != source.Id).ToList())
                    CopyServiceTo(child, copy.Id, child.Name, true);
            }
            return copy;
        }

        /// <summary>
        /// An Id of 0, or an Id that is not found, inserts the passed object. Otherwise the fields
        /// are copied onto the stored layout and its old custom-form rows are deleted. The first
        /// save gives a new layout its Id before the custom-form rows point at it.
        /// </summary>
        public void UpdateOrInsertServiceLayout(ServiceLayout layout, List<CustomFormServiceLayout> customFormServiceLayouts)
        {
            var dbLayout = layout.Id != 0 ? _serviceLayoutRepository.Get(layout.Id) : null;
            if (dbLayout == null)
            {
                _serviceLayoutRepository.Insert(layout);
                dbLayout = layout;
            }
            else
            {
                dbLayout.CategoryItemId = layout.CategoryItemId;
                dbLayout.ServiceId = layout.ServiceId;
                dbLayout.MessageIndex = layout.MessageIndex;
                dbLayout.Message = layout.Message;
                dbLayout.Subject = layout.Subject;
                dbLayout.DisableEdit = layout.DisableEdit;
                dbLayout.DontShow = layout.DontShow;
                foreach (var old in _customFormServiceLayoutRepository.Query().Where(x => x.ServiceLayoutId == dbLayout.Id).ToList())
                    _customFormServiceLayoutRepository.Delete(old);
            }
            _unitOfWork.SaveChanges();

            // A null list leaves an updated layout with no custom-form rows at all, because the
            // old ones are already deleted.
            if (customFormServiceLayouts != null)
            {
                foreach (var cfsl in customFormServiceLayouts)
                {
                    // The caller's objects are changed in place and inserted as they are.
                    cfsl.ServiceLayoutId = dbLayout.Id;
                    _customFormServiceLayoutRepository.Insert(cfsl);
                }
                _unitOfWork.SaveChanges();
            }
        }

        public ServiceLayout GetServiceLayout(int? serviceId, List<int?> categoryItems)
        {
            // The deepest chosen category item with its own layout wins over the service layout.
            if (categoryItems != null)
            {
                // The list is walked from the end and null entries are skipped. Example: [3, null,
                // 7] checks 7, then 3. If neither has a layout, the service layout is used. A null
                // serviceId with no match returns null.
                for (int i = categoryItems.Count - 1; i >= 0; i--)
                {
                    if (categoryItems[i] == null)
                        continue;
                    var layout = GetServiceLayoutForCategoryItem(categoryItems[i].Value);
                    if (layout != null)
                        return layout;
                }
            }
            return serviceId.HasValue ? GetServiceLayoutForService(serviceId.Value) : null;
        }

        public ServiceLayout GetServiceLayoutForCategoryItem(int id)
        {
            // Matches on the category item alone, whatever ServiceId the layout holds.
            return _serviceLayoutRepository.Query().FirstOrDefault(x => x.CategoryItemId == id);
        }

        public ServiceLayout GetServiceLayoutForService(int id)
        {
            // A service's own layout is the one with no category item.
            return _serviceLayoutRepository.Query().FirstOrDefault(x => x.ServiceId == id && x.CategoryItemId == null);
        }

        public void SetDefaultMailbox(int serviceMailboxId)
        {
            // Every mailbox, active or not, is rewritten, so only the given id ends up as default.
            // Example: ids 1, 2, 3 with 2 given leave only 2 set. An unknown id clears the default
            // everywhere.
            foreach (var mailbox in _serviceMailboxRepository.GetAll())
                mailbox.IsDefault = mailbox.Id == serviceMailboxId;
            _unitOfWork.SaveChanges();
        }

        public ServiceMailbox GetDefaultMailbox()
        {
            // Returns the first flagged mailbox in no set order, or null. Active is not checked.
            return _serviceMailboxRepository.Query().FirstOrDefault(x => x.IsDefault);
        }

        /// <summary>
        /// Order of choice: the ticket's own mailbox, then an active mailbox of its service
        /// (default ones first, because true sorts first descending), then the global default. A
        /// null ticket goes straight to the global default.
        /// </summary>
        public ServiceMailbox GetDefaultMailbox(Ticket ticket)
        {
            if (ticket?.ServiceMailbox != null)
                return ticket.ServiceMailbox;
            if (ticket?.Service != null)
            {
                var serviceMailbox = _serviceMailboxRepository.Query().Where(x => x.ServiceId == ticket.Service.Id && x.Active).OrderByDescending(x => x.IsDefault).FirstOrDefault();
                if (serviceMailbox != null)
                    return serviceMailbox;
            }
            return GetDefaultMailbox();
        }

        public IQueryable<User> GetServiceUsersQueryable(int serviceId)
        {
            // Operator and non-operator rows are both selected, so a user with a row for each role
            // appears once per row.
            return _serviceUserRepository.Query().Where(x => x.ServiceId == serviceId).Select(x => x.User);
        }

        public void AddServiceUser(int serviceId, string userId, bool isOperator)
        {
            // The duplicate check includes the role, so a user can hold one row per role. A
            // repeated call returns without saving.
            if (_serviceUserRepository.Query().Any(x => x.ServiceId == serviceId && x.UserProviderKey == userId && x.IsOperator == isOperator))
                return;
            _serviceUserRepository.Insert(new ServiceUser { ServiceId = serviceId, UserProviderKey = userId, IsOperator = isOperator });
            _unitOfWork.SaveChanges();
        }

        public void RemoveServiceUser(int serviceId, string userId)
        {
            // Removes the user's rows for both roles.
            foreach (var su in _serviceUserRepository.Query().Where(x => x.ServiceId == serviceId && x.UserProviderKey == userId).ToList())
                _serviceUserRepository.Delete(su);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// The service and the group must both exist. The membership check compares the loaded
        /// entities, and the method saves only when the group was actually added.
        /// </summary>
        public void AddServiceInternalGroup(int serviceId, int internalGroupId)
        {
            var service = _serviceRepository.Get(serviceId);
            var group = _internalGroupRepository.Get(internalGroupId);
            if (service != null && group != null && !service.InternalGroups.Contains(group))
            {
                service.InternalGroups.Add(group);
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Saves only when Remove reports that the group was in the collection. Unknown ids do
        /// nothing.
        /// </summary>
        public void RemoveServiceInternalGroup(int serviceId, int internalGroupId)
        {
            var service = _serviceRepository.Get(serviceId);
            var group = _internalGroupRepository.Get(internalGroupId);
            if (service != null && group != null && service.InternalGroups.Remove(group))
                _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Same add-once pattern, for the service's OperatorGroups collection.
        /// </summary>
        public void AddServiceOperatorGroup(int serviceId, int operatorGroupId)
        {
            var service = _serviceRepository.Get(serviceId);
            var group = _operatorGroupRepository.Get(operatorGroupId);
            if (service != null && group != null && !service.OperatorGroups.Contains(group))
            {
                service.OperatorGroups.Add(group);
                _unitOfWork.SaveChanges();
            }
        }

        public void RemoveServiceOperatorGroup(int serviceId, int operatorGroupId)
        {
            var service = _serviceRepository.Get(serviceId);
            var group = _operatorGroupRepository.Get(operatorGroupId);
            if (service != null && group != null && service.OperatorGroups.Remove(group))
                _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Returns the query through the service's Customers collection. An unknown id gives an
        /// empty result.
        /// </summary>
        public IQueryable<Customer> GetServiceCustomersQueryable(int serviceId)
        {
            return _serviceRepository.Query().Where(x => x.Id == serviceId).SelectMany(x => x.Customers);
        }

        /// <summary>
        /// Same add-once, save-on-change pattern, for customers.
        /// </summary>
        public void AddServiceCustomer(int serviceId, int customerId)
        {
            var service = _serviceRepository.Get(serviceId);
            var customer = _customerRepository.Get(customerId);
            if (service != null && customer != null && !service.Customers.Contains(customer))
            {
                service.Customers.Add(customer);
                _unitOfWork.SaveChanges();
            }
        }

        public void RemoveServiceCustomer(int serviceId, int customerId)
        {
            var service = _serviceRepository.Get(serviceId);
            var customer = _customerRepository.Get(customerId);
            if (service != null && customer != null && service.Customers.Remove(customer))
                _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Returns the customer groups through the service's navigation. An unknown id gives an
        /// empty result.
        /// </summary>
        public IQueryable<CustomerGroup> GetServiceCustomerGroupsQueryable(int serviceId)
        {
            return _serviceRepository.Query().Where(x => x.Id == serviceId).SelectMany(x => x.CustomerGroups);
        }

        /// <summary>
        /// Same pattern again, for customer groups.
        /// </summary>
        public void AddServiceCustomerGroup(int serviceId, int customerGroupId)
        {
            var service = _serviceRepository.Get(serviceId);
            var group = _customerGroupRepository.Get(customerGroupId);
            if (service != null && group != null && !service.CustomerGroups.Contains(group))
            {
                service.CustomerGroups.Add(group);
                _unitOfWork.SaveChanges();
            }
        }

        public void RemoveServiceCustomerGroup(int serviceId, int customerGroupId)
        {
            var service = _serviceRepository.Get(serviceId);
            var group = _customerGroupRepository.Get(customerGroupId);
            if (service != null && group != null && service.CustomerGroups.Remove(group))
                _unitOfWork.SaveChanges();
        }

        public int UsersServicesCount(bool operatorsOnly, int? filterServiceId = null, string filterUserProviderKey = null)
        {
            return _serviceRepository.UsersServicesCount(operatorsOnly, filterServiceId, filterUserProviderKey);
        }

        public List<UsersServicesResult> UsersServicesList(int take, bool operatorsOnly, int? filterServiceId = null, string filterUserProviderKey = null)
        {
            return _serviceRepository.UsersServicesList(take, operatorsOnly, filterServiceId, filterUserProviderKey);
        }

        public UserServicesAccessCountsResult GetUserServicesAccessCounts(string userProviderKey, bool isOperator)
        {
            // No global process switches exist in this version; every process counts.
            return _serviceRepository.GetUserServicesAccessCounts(userProviderKey, isOperator, true, true, true, true);
        }

        public int OperatorGroupsServicesCount(int? filterServiceId = null, int? filterOperatorGroupId = null)
        {
            return _serviceRepository.OperatorGroupsServicesCount(filterServiceId, filterOperatorGroupId);
        }

        public List<OperatorGroupsServicesResult> OperatorGroupsServicesList(int take, int? filterServiceId = null, int? filterOperatorGroupId = null)
        {
            return _serviceRepository.OperatorGroupsServicesList(take, filterServiceId, filterOperatorGroupId);
        }

        /// <summary>
        /// Passes the same four true switches as GetUserServicesAccessCounts.
        /// </summary>
        public OperatorGroupServicesAccessCountsResult GetOperatorGroupServicesAccessCounts(int operatorGroupId)
        {
            return _serviceRepository.GetOperatorGroupServicesAccessCounts(operatorGroupId, true, true, true, true);
        }
    }
}

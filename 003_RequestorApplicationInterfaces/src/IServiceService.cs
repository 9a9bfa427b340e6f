/*
 * Declares the service catalogue contract: a tree of services and departments, both returned as
 * Service and placed by nullable parent ids. It also covers per-ticket-type access settings for
 * managers, operators and operator groups across support lines, service mailboxes with their event
 * log, layouts, user, group and customer membership, and access-count reports. Queries come back
 * either as lists or as IQueryable that callers can refine before it runs. Users are identified by
 * a provider key string, while services, groups and customers use int ids.
 */
namespace Requestor.Application.Interfaces
{
    #region

    using System.Collections.Generic;
    using System.Linq;

    using Requestor.Domain.Model.DataTypes;
    using Requestor.Domain.Model.Entities;
    using Requestor.Domain.Model.Enumerations;
    using Requestor.Domain.Repository;

    #endregion

    public interface IServiceService
    {
        Service GetRootDepartment();

        Service GetMainService();

        /// <summary>
        /// The two Get overloads differ only in the nullability of the id, so an optional id can be
        /// passed straight through; what a null id yields is up to the implementation.
        /// </summary>
        Service Get(int id);

        Service Get(int? id);

        IQueryable<Service> ServiceQuery();

        /// <summary>
        /// Create takes the administrator's provider key, a nullable parent id for placing the node
        /// and an isDepartment flag, so departments and services go through the same call.
        /// </summary>
        Service Create(
            string adminUserProviderKey,
            int? parentId,
            bool isDepartment,
            bool inheritsFromDepartment,
            bool disabled,
            string name,
            string description);

        /// <summary>
        /// Update takes over a hundred positional parameters, with many adjacent bools and
        /// same-typed lists, so a swapped argument still compiles; named arguments keep calls
        /// checkable. Service requests and incidents each have 1st- and 2nd-line operator groups
        /// (int ids) and operators (string keys), plus a read-only mode with its own lists.
        /// Problems and changes each have one operator list. Then come workflow-disable flags,
        /// per-type allow, inventory and reactivation settings (a bool paired with an int of
        /// minutes), message channels and the email-from restriction.
        /// </summary>
        void Update(
            int id,
            int? parentId,
            bool inheritsFromDepartment,
            bool disabled,
            string name,
            string description,
            bool enableIncidentManagement,
            bool enableRequestFulfilment,
            bool enableProblemManagement,
            bool enableChangeManagement,
            bool customersLimitedAccess,
            bool newTicketOperatorsLimitedAccess,
            List<string> serviceRequestManagers,
            bool serviceRequest1stLineSupportLimitedAccess,
            List<int> serviceRequest1stLineSupportOperatorGroups,
            List<string> serviceRequest1stLineSupportOperators,
            TicketReadOnlyAccessModeEnum serviceRequest1stLineSupportReadOnlyAccessMode,
            List<int> serviceRequest1stLineSupportOperatorGroupsReadOnly,
            List<string> serviceRequest1stLineSupportOperatorsReadOnly,
            bool serviceRequestEnableEscalation,
            bool serviceRequestSpecialistCanControlWorkflow,
            bool serviceRequestSpecialistCanAddInternalMessagesOnly,
            bool serviceRequest2ndLineSupportLimitedAccess,
            List<int> serviceRequest2ndLineSupportOperatorGroups,
            List<string> serviceRequest2ndLineSupportOperators,
            List<string> incidentManagers,
            bool incident1stLineSupportLimitedAccess,
            List<int> incident1stLineSupportOperatorGroups,
            List<string> incident1stLineSupportOperators,
            TicketReadOnlyAccessModeEnum incidentReadOnlyAccessMode,
            List<int> incident1stLineSupportOperatorGroupsReadOnly,
            List<string> incident1stLineSupportOperatorsReadOnly,
            bool incidentEnableEscalation,
            bool incidentSpecialistCanControlWorkflow,
            bool incidentSpecialistCanAddInternalMessagesOnly,
            bool incident2ndLineSupportLimitedAccess,
            List<int> incident2ndLineSupportOperatorGroups,
            List<string> incident2ndLineSupportOperators,
            List<string> problemManagers,
            bool problemLimitedAccess,
            List<int> problemOperatorGroups,
            List<string> problemOperators,
            List<string> changeManagers,
            bool changeLimitedAccess,
            List<int> changeOperatorGroups,
            List<string> changeOperators,
            bool wfDisableIncidentAssignedState,
            bool wfDisableIncidentConfirmedState,
            bool wfDisableIncidentCompletedState,
            bool wfDisableIncidentTakeFromQueueAction,
            bool wfDisableIncidentPostponeAction,
            bool wfDisableIncidentFinishSolutionAction,
            bool wfDoIncidentCompleteActionBySubmittersMessage,
            bool wfDoIncidentCancelPostponementActionBySubmittersMessage,
            bool wfDisableIncidentAcceptedState,
            bool wfDisableServiceRequestAssignedState,
            bool wfDisableServiceRequestConfirmedState,
            bool wfDisableServiceRequestCompletedState,
            bool wfDisableServiceRequestTakeFromQueueAction,
            bool wfDisableServiceRequestFinishSolutionAction,
            bool wfDisableServiceRequestPostponeAction,
            bool wfDoServiceRequestCompleteActionBySubmittersMessage,
            bool wfDoServiceRequestCancelPostponementActionBySubmittersMessage,
            bool wfDisableServiceRequestAcceptedState,
            bool wfDisableChangeTakeFromQueueAction,
            bool wfDisableChangeAssignedState,
            bool wfDisableChangeStartPreparationAction,
            bool wfDisableChangeTestingState,
            bool allowSelectSolverBySubmitterForIncidents,
            bool allowSelectSolverBySubmitterForServiceRequests,
            bool allowSelectSolverBySubmitterForProblems,
            bool allowSelectSolverBySubmitterForChanges,
            bool allowAccessToOtherOperatorsIncidents,
            bool allowAccessToOtherOperatorsServiceRequests,
            bool allowAccessToOtherOperatorsProblems,
            bool allowAccessToOtherOperatorsChanges,
            bool allowDeadlineForIncidents,
            bool allowDeadlineForServiceRequests,
            bool allowDeadlineForProblems,
            bool allowDeadlineForChanges,
            bool allowChangeDeadlineForIncidents,
            bool allowChangeDeadlineForServiceRequests,
            bool allowChangeDeadlineForProblems,
            bool allowChangeDeadlineForChanges,
            bool incidentEnableCancellation,
            bool serviceRequestEnableCancellation,
            bool allowTakeSolutionForIncidents,
            bool allowTakeSolutionForServiceRequests,
            bool allowTakeSolutionForProblems,
            bool allowTakeSolutionForChanges,
            bool enableInventoryForIncidents,
            bool enableInventoryForServiceRequests,
            bool enableInventoryForProblems,
            bool enableInventoryForChanges,
            bool inventoryMultipleSelectionForIncidents,
            bool inventoryMultipleSelectionForServiceRequests,
            bool inventoryMultipleSelectionForProblems,
            bool inventoryMultipleSelectionForChanges,
            int? inventoryDefaultCategoryForIncidents,
            int? inventoryDefaultCategoryForServiceRequests,
            int? inventoryDefaultCategoryForProblems,
            int? inventoryDefaultCategoryForChanges,
            bool inventoryRequiredForIncidents,
            bool inventoryRequiredForServiceRequests,
            bool inventoryRequiredForProblems,
            bool inventoryRequiredForChanges,
            bool allowReactivateIncidents,
            int allowReactivateIncidentsMinutes,
            bool allowReactivateServiceRequests,
            int allowReactivateServiceRequestsMinutes,
            bool allowReactivateProblems,
            int allowReactivateProblemsMinutes,
            bool allowReactivateChanges,
            int allowReactivateChangesMinutes,
            TicketReactivationTypeEnum reactivationTypeBySubmitterIncidents,
            TicketReactivationTypeEnum reactivationTypeBySubmitterServiceRequests,
            TicketReactivationTypeEnum reactivationTypeBySubmitterProblems,
            TicketReactivationTypeEnum reactivationTypeBySubmitterChanges,
            bool allowEnterCreationDateForIncidents,
            bool allowEnterCreationDateForServiceRequests,
            bool allowEnterCreationDateForProblems,
            bool allowEnterCreationDateForChanges,
            bool allowEnterStartSolvingDateForIncidents,
            bool allowEnterStartSolvingDateForServiceRequests,
            bool allowEnterStartSolvingDateForProblems,
            bool allowEnterStartSolvingDateForChanges,
            bool allowChangeCreationDateTimeForIncidents,
            bool allowChangeCreationDateTimeForServiceRequests,
            bool allowChangeCreationDateTimeForProblems,
            bool allowChangeCreationDateTimeForChanges,
            bool allowChangeStartSolvingDateTimeForIncidents,
            bool allowChangeStartSolvingDateTimeForServiceRequests,
            bool allowChangeStartSolvingDateTimeForProblems,
            bool allowChangeStartSolvingDateTimeForChanges,
            bool allowChangeResolutionDateTimeForIncidents,
            bool allowChangeResolutionDateTimeForServiceRequests,
            bool allowChangeResolutionDateTimeForProblems,
            bool allowChangeResolutionDateTimeForChanges,
            bool allowMessageViaEmail,
            bool allowMessageViaPrivateComment,
            bool allowMessageViaPublicComment,
            bool preferPrivateComments,
            TicketMessageAddingWhenInQueueBahaviorEnum ticketMessageAddingWhenInQueueBahavior,
            bool privateMessagesForFolderOperatorsOnly,
            ServiceEmailFromAddressRestrictionEnum serviceEmailFromAddressRestriction,
            List<EmailAddressWithAlias> serviceEmailFromAddressesSelection);

        /// <summary>
        /// DeleteService reports its outcome through the bool result and passes error text back
        /// through the out string, so callers check the return value before using the service as
        /// gone.
        /// </summary>
        bool DeleteService(int serviceId, out string error);

        /// <summary>
        /// GetServicesForSubmitter receives the isOperator flag as an argument alongside the
        /// provider key rather than taking it from elsewhere, and requires a ticket type.
        /// </summary>
        List<Service> GetServicesForSubmitter(
            string userProviderKey,
            bool isOperator,
            TicketTypeEnum ticketType);

        /// <summary>
        /// Unlike the list form, CanUserSubmit accepts a null ticketType and checks a single
        /// service id.
        /// </summary>
        bool CanUserSubmit(
            string userProviderKey,
            bool isOperator,
            int serviceId,
            TicketTypeEnum? ticketType);

        List<Service> GetAllServicesNotDeleted();

        /// <summary>
        /// This overload narrows the not-deleted list to one department, given by depatmentId.
        /// </summary>
        List<Service> GetAllServicesNotDeleted(int depatmentId);

        List<Service> GetAllServicesNotDisabled();

        List<Service> GetAllServices();

        /// <summary>
        /// The operator lookups take a ticket type, an int supportLine and a readOnly flag,
        /// paralleling the per-line and read-only lists that Update accepts.
        /// </summary>
        List<OperatorGroup> GetOperatorGroups(
            int serviceId,
            TicketTypeEnum ticketType,
            int supportLine,
            bool readOnly);

        List<string> GetOperators(int serviceId, TicketTypeEnum ticketType, int supportLine, bool readOnly);

        /// <summary>
        /// Same parameters as GetOperators; both return provider keys as List&lt;string&gt;.
        /// </summary>
        List<string> GetOperatorsIncludingOperatorGroups(
            int serviceId,
            TicketTypeEnum ticketType,
            int supportLine,
            bool readOnly);

        /// <summary>
        /// GetManagers takes no supportLine, matching the single manager list per ticket type in
        /// Update.
        /// </summary>
        List<string> GetManagers(int serviceId, TicketTypeEnum ticketType);

        /// <summary>
        /// IsServiceOperator takes a supportLine but, unlike the list lookups, no readOnly flag.
        /// </summary>
        bool IsServiceOperator(
            int serviceId,
            string userProviderKey,
            TicketTypeEnum ticketType,
            int supportLine);

        /// <summary>
        /// Service mailboxes come as an IQueryable or a List; Insert and Update take the whole
        /// ServiceMailbox, while Get and Delete take its id.
        /// </summary>
        IQueryable<ServiceMailbox> ServiceMailboxQuery();

        List<ServiceMailbox> GetServiceMailboxes();

        void InsertServiceMailbox(ServiceMailbox serviceMailbox);

        ServiceMailbox GetServiceMailbox(int id);

        void UpdateServiceMailbox(ServiceMailbox serviceMailbox);

        void DeleteServiceMailbox(int id);

        /// <summary>
        /// This parameterless form has a per-service overload below, whose
        /// preferAccordingToServiceMailboxes defaults to false, so one-argument calls keep that
        /// setting.
        /// </summary>
        List<EmailAddressWithAlias> GetServiceMailboxEmailAddresses();

        /// <summary>
        ///     Return service mailbox addresses for this service
        /// </summary>
        /// <param name="service"></param>
        /// <param name="preferAccordingToServiceMailboxes"></param>
        /// <returns></returns>
        List<EmailAddressWithAlias> GetServiceMailboxEmailAddresses(
            Service service,
            bool preferAccordingToServiceMailboxes = false);

        /// <summary>
        /// One form records a message's sender, subject and body, and the @ prefix lets the C#
        /// keyword from serve as a parameter name; both forms attach the event to a mailbox by id.
        /// </summary>
        void InsertServiceMailboxEvent(
            ServiceMailboxEventTypeEnum serviceMailboxEventType,
            string @from,
            string subject,
            string body,
            int serviceMailboxId);

        /// <summary>
        /// This form records a single message string instead of sender, subject and body.
        /// </summary>
        void InsertServiceMailboxEvent(ServiceMailboxEventTypeEnum serviceMailboxEventType, string message, int serviceMailboxId);

        IQueryable<ServiceMailboxEvent> GetServiceMailboxEvents();

        /// <summary>
        /// UpdateDepartment changes only the parent and the name, a far narrower counterpart to
        /// Update.
        /// </summary>
        void UpdateDepartment(int id, int? parentId, string name);

        /// <summary>
        /// The DDL tree methods return ServiceTreeDropDownListItem lists, and the submitter
        /// variants below add a provider key and optionally a ticket type.
        /// </summary>
        List<ServiceTreeDropDownListItem> GetServiceTreeForDDL();

        List<ServiceTreeDropDownListItem> GetServiceTreeForDDLForSubmitter(string userProviderKey);

        List<ServiceTreeDropDownListItem> GetServiceTreeForDDLForSubmitter(
            string userProviderKey,
            TicketTypeEnum ticketType);

        List<ServiceTreeDropDownListItem> GetDepartmentTreeForDDL();

        List<Service> GetAllDepartments();

        bool IsManagerSomeWhere(string userProviderKey);

        /// <summary>
        /// Returns an IQueryable and takes both isOperator and isSuperOperator from the caller
        /// along with the provider key.
        /// </summary>
        IQueryable<Service> GetAllServicesWithTicketsForFilter(
            string userProviderKey,
            bool isOperator,
            bool isSuperOperator);

        /// <summary>
        /// CopyService takes the new name and an includeChildren flag, so one call can copy a node
        /// with or without the nodes below it.
        /// </summary>
        void CopyService(int serviceId, string newName, bool includeChildren);

        /// <summary>
        /// Saves a layout together with its CustomFormServiceLayout list in one call.
        /// </summary>
        void UpdateOrInsertServiceLayout(
            ServiceLayout layout,
            List<CustomFormServiceLayout> customFormServiceLayouts);

        /// <summary>
        /// GetServiceLayout takes a nullable service id and a list of nullable category item ids,
        /// while the two For methods below take a single int id each.
        /// </summary>
        ServiceLayout GetServiceLayout(int? serviceId, List<int?> categoryItems);

        ServiceLayout GetServiceLayoutForCategoryItem(int id);

        ServiceLayout GetServiceLayoutForService(int id);

        /// <summary>
        /// SetDefaultMailbox takes a mailbox id; GetDefaultMailbox comes in a parameterless form
        /// and a Ticket form.
        /// </summary>
        void SetDefaultMailbox(int serviceMailboxId);

        ServiceMailbox GetDefaultMailbox();

        ServiceMailbox GetDefaultMailbox(Ticket ticket);

        /// <summary>
        /// Users are added by string userId with an isOperator flag, and groups and customers by
        /// int id. Each Add has a matching Remove, which for users takes the ids without the flag.
        /// </summary>
        IQueryable<User> GetServiceUsersQueryable(int serviceId);

        void AddServiceUser(int serviceId, string userId, bool isOperator);

        void RemoveServiceUser(int serviceId, string userId);

        void AddServiceInternalGroup(int serviceId, int internalGroupId);

        void RemoveServiceInternalGroup(int serviceId, int internalGroupId);

        void AddServiceOperatorGroup(int serviceId, int operatorGroupId);

        void RemoveServiceOperatorGroup(int serviceId, int operatorGroupId);

        IQueryable<Customer> GetServiceCustomersQueryable(int serviceId);

        void AddServiceCustomer(int serviceId, int customerId);

        void RemoveServiceCustomer(int serviceId, int customerId);

        IQueryable<CustomerGroup> GetServiceCustomerGroupsQueryable(int serviceId);

        void AddServiceCustomerGroup(int serviceId, int customerGroupId);

        void RemoveServiceCustomerGroup(int serviceId, int customerGroupId);

        /// <summary>
        /// The count and the list share optional filters that default to null; the list adds a take
        /// limit, so a page of rows can be shown beside the total.
        /// </summary>
        int UsersServicesCount(bool operatorsOnly, int? filterServiceId = null, string filterUserProviderKey = null);

        List<UsersServicesResult> UsersServicesList(
            int take,
            bool operatorsOnly,
            int? filterServiceId = null,
            string filterUserProviderKey = null);

        /// <summary>
        /// Access counts are offered per user, with the isOperator flag, and per operator group id.
        /// </summary>
        UserServicesAccessCountsResult GetUserServicesAccessCounts(
            string userProviderKey,
            bool isOperator);

        /// <summary>
        /// Mirrors the users count and list pair, filtering by service and operator group instead
        /// of user.
        /// </summary>
        int OperatorGroupsServicesCount(int? filterServiceId = null, int? filterOperatorGroupId = null);

        List<OperatorGroupsServicesResult> OperatorGroupsServicesList(
            int take,
            int? filterServiceId = null,
            int? filterOperatorGroupId = null);

        OperatorGroupServicesAccessCountsResult GetOperatorGroupServicesAccessCounts(int operatorGroupId);
    }
}

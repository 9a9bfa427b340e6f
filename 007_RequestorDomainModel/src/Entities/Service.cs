/*
 * Defines the EF entity for a service. Each row holds its place in a tree of services (a nullable
 * parent link and a children collection), its name and flags, and many ticket-type settings stored
 * as separate columns. Workflow, deadline, inventory, reactivation, date-editing and messaging
 * options repeat with suffixes for ticket types, though not every setting exists for every type.
 * The virtual collections at the end tie the service to customers, users, operators, mailboxes and
 * automation. Two of them pair with ServiceMailbox and ServiceMailboxEmailAlias through
 * InverseProperty, so EF maps them as relationships separate from the ordinary mailbox link.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Requestor.Domain.Model.Enumerations;

namespace Requestor.Domain.Model.Entities
{
    public class Service : EntityBase
    {
        /// <summary>
        /// Single int key, which EF6 maps by default to a database-generated identity column.
        /// </summary>
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Nullable key of the parent service, tied to the Parent navigation by name; null marks a
        /// top-level service. For example, service 7 with ParentId 3 appears in service 3's
        /// Children.
        /// </summary>
        [ForeignKey("Parent")]
        public int? ParentId { get; set; }

        public bool Deleted { get; set; }

        public bool IsDepartment { get; set; }

        public bool InheritsFromDepartment { get; set; }

        /// <summary>
        /// Required makes EF validation reject null and empty names, and MaxLength(256) bounds the
        /// column. Index adds a non-unique index, so two services may share a name.
        /// </summary>
        [Required, MaxLength(256), Index]
        public string Name { get; set; }

        /// <summary>
        /// Has no MaxLength, so EF6 maps it to an unbounded nvarchar(max) column.
        /// </summary>
        public string Description { get; set; }

        public bool Disabled { get; set; }

        /// <summary>
        /// Parent and Children form the self-reference, and EF6 pairs them by convention, so a
        /// service's Children are the rows whose ParentId equals its Id. Virtual lets EF load both
        /// lazily through proxies.
        /// </summary>
        public virtual Service Parent { get; set; }
        public virtual ICollection<Service> Children { get; set; }

        public bool NewTicketLimitedAccess { get; set; }

        public bool NewTicketOperatorsLimitedAccess { get; set; }

        public virtual ICollection<ServiceManager> Managers { get; set; }

        /// <summary>
        /// Workflow switches exist only for incidents, for service requests (next group) and for
        /// changes (the group after that). There is no problem counterpart to read.
        /// </summary>
        public bool WfDisableIncidentAssignedState { get; set; }
        public bool WfDisableIncidentConfirmedState { get; set; }
        public bool WfDisableIncidentCompletedState { get; set; }
        public bool WfDisableIncidentFinishSolutionAction { get; set; }
        public bool WfDisableIncidentPostponeAction { get; set; }
        public bool WfDoIncidentCompleteActionBySubmittersMessage { get; set; }
        public bool WfDoIncidentCancelPostponementActionBySubmittersMessage { get; set; }
        public bool WfDisableIncidentAcceptedState { get; set; }

        public bool WfDisableServiceRequestAssignedState { get; set; }
        public bool WfDisableServiceRequestConfirmedState { get; set; }
        public bool WfDisableServiceRequestCompletedState { get; set; }
        public bool WfDisableServiceRequestFinishSolutionAction { get; set; }
        public bool WfDisableServiceRequestPostponeAction { get; set; }
        public bool WfDoServiceRequestCompleteActionBySubmittersMessage { get; set; }
        public bool WfDoServiceRequestCancelPostponementActionBySubmittersMessage { get; set; }
        public bool WfDisableServiceRequestAcceptedState { get; set; }

        public bool WfDisableChangeAssignedState { get; set; }
        public bool WfDisableChangeStartPreparationAction { get; set; }
        public bool WfDisableChangeTestingState { get; set; }

        /// <summary>
        /// Each of the following groups repeats one setting as four flat columns, one each for
        /// incidents, service requests, problems and changes. Supporting another ticket type would
        /// need a new column in every group.
        /// </summary>
        public bool AllowSelectSolverBySubmitterForIncidents { get; set; }
        public bool AllowSelectSolverBySubmitterForServiceRequests { get; set; }
        public bool AllowSelectSolverBySubmitterForProblems { get; set; }
        public bool AllowSelectSolverBySubmitterForChanges { get; set; }

        public bool AllowDeadlineForIncidents { get; set; }
        public bool AllowDeadlineForServiceRequests { get; set; }
        public bool AllowDeadlineForProblems { get; set; }
        public bool AllowDeadlineForChanges { get; set; }

        public bool AllowChangeDeadlineForIncidents { get; set; }
        public bool AllowChangeDeadlineForServiceRequests { get; set; }
        public bool AllowChangeDeadlineForProblems { get; set; }
        public bool AllowChangeDeadlineForChanges { get; set; }

        public bool IncidentEnableEscalation { get; set; }

        public bool IncidentSpecialistCanControlWorkflow { get; set; }

        public bool IncidentSpecialistCanAddInternalMessagesOnly { get; set; }

        public bool ServiceRequestEnableEscalation { get; set; }

        public bool ServiceRequestSpecialistCanControlWorkflow { get; set; }

        public bool ServiceRequestSpecialistCanAddInternalMessagesOnly { get; set; }

        public bool IncidentEnableCancellation { get; set; }

        public bool ServiceRequestEnableCancellation { get; set; }

        public bool AllowTakeSolutionForIncidents { get; set; }
        
        public bool AllowTakeSolutionForServiceRequests { get; set; }
        
        public bool AllowTakeSolutionForProblems { get; set; }

        public bool AllowTakeSolutionForChanges { get; set; }

        public bool EnableInventoryForIncidents { get; set; }

        public bool EnableInventoryForServiceRequests { get; set; }

        public bool EnableInventoryForProblems { get; set; }

        public bool EnableInventoryForChanges { get; set; }

        public bool InventoryMultipleSelectionForIncidents { get; set; }

        public bool InventoryMultipleSelectionForServiceRequests { get; set; }

        public bool InventoryMultipleSelectionForProblems { get; set; }

        public bool InventoryMultipleSelectionForChanges { get; set; }

        /// <summary>
        /// Plain nullable ints with no navigation or ForeignKey attribute, so EF maps no
        /// relationship or database constraint for them.
        /// </summary>
        public int? InventoryDefaultCategoryIdForIncidents { get; set; }

        public int? InventoryDefaultCategoryIdForServiceRequests { get; set; }

        public int? InventoryDefaultCategoryIdForProblems { get; set; }

        public int? InventoryDefaultCategoryIdForChanges { get; set; }

        public bool InventoryRequiredForIncidents { get; set; }

        public bool InventoryRequiredForServiceRequests { get; set; }

        public bool InventoryRequiredForProblems { get; set; }

        public bool InventoryRequiredForChanges { get; set; }

        public bool AllowReactivateIncidents { get; set; }

        public bool AllowReactivateServiceRequests { get; set; }

        public bool AllowReactivateProblems { get; set; }

        public bool AllowReactivateChanges { get; set; }

        /// <summary>
        /// Non-nullable, so a new Service starts at 0 minutes for each type until it is set. The
        /// value is stored separately from the matching AllowReactivate flag above.
        /// </summary>
        public int AllowReactivateIncidentsMinutes { get; set; }

        public int AllowReactivateServiceRequestsMinutes { get; set; }

        public int AllowReactivateProblemsMinutes { get; set; }

        public int AllowReactivateChangesMinutes { get; set; }

        /// <summary>
        /// Enum columns are stored as their integer value; an unset property holds the enum's zero
        /// value.
        /// </summary>
        public TicketReactivationTypeEnum ReactivationTypeBySubmitterIncidents { get; set; }
        
        public TicketReactivationTypeEnum ReactivationTypeBySubmitterServiceRequests { get; set; }
        
        public TicketReactivationTypeEnum ReactivationTypeBySubmitterProblems { get; set; }
        
        public TicketReactivationTypeEnum ReactivationTypeBySubmitterChanges { get; set; }

        public bool AllowEnterCreationDateForIncidents { get; set; }

        public bool AllowEnterCreationDateForServiceRequests { get; set; }

        public bool AllowEnterCreationDateForProblems { get; set; }

        public bool AllowEnterCreationDateForChanges { get; set; }

        public bool AllowEnterStartSolvingDateForIncidents { get; set; }

        public bool AllowEnterStartSolvingDateForServiceRequests { get; set; }

        public bool AllowEnterStartSolvingDateForProblems { get; set; }

        public bool AllowEnterStartSolvingDateForChanges { get; set; }

        public bool AllowChangeCreationDateTimeForIncidents { get; set; }

        public bool AllowChangeCreationDateTimeForServiceRequests { get; set; }

        public bool AllowChangeCreationDateTimeForProblems { get; set; }

        public bool AllowChangeCreationDateTimeForChanges { get; set; }

        public bool AllowChangeStartSolvingDateTimeForIncidents { get; set; }

        public bool AllowChangeStartSolvingDateTimeForServiceRequests { get; set; }

        public bool AllowChangeStartSolvingDateTimeForProblems { get; set; }

        public bool AllowChangeStartSolvingDateTimeForChanges { get; set; }

        public bool AllowChangeResolutionDateTimeForIncidents { get; set; }

        public bool AllowChangeResolutionDateTimeForServiceRequests { get; set; }

        public bool AllowChangeResolutionDateTimeForProblems { get; set; }

        public bool AllowChangeResolutionDateTimeForChanges { get; set; }

        public bool AllowMessageViaEmail { get; set; }

        public bool AllowMessageViaPrivateComment { get; set; }

        public bool AllowMessageViaPublicComment { get; set; }

        public bool PreferPrivateComments { get; set; }

        public bool PrivateMessagesForFolderOperatorsOnly { get; set; }

        /// <summary>
        /// Both of these enum settings apply to the whole service rather than per ticket type.
        /// </summary>
        public TicketMessageAddingWhenInQueueBahaviorEnum TicketMessageAddingWhenInQueueBahavior { get; set; }

        public ServiceEmailFromAddressRestrictionEnum ServiceEmailFromAddressRestriction { get; set; }

        /// <summary>
        /// Navigation collections whose relationship kind, one-to-many or many-to-many, is set by
        /// the other entity's side; virtual allows lazy loading.
        /// </summary>
        public virtual ICollection<Customer> Customers { get; set; }

        public virtual ICollection<CustomerGroup> CustomerGroups { get; set; }

        /// <summary>
        /// Users and Operators reach users through the ServiceUser and ServiceOperator join
        /// entities, whose composite keys carry extra columns, rather than holding User directly.
        /// </summary>
        public virtual ICollection<ServiceUser> Users { get; set; }

        public virtual ICollection<InternalGroup> InternalGroups { get; set; }

        /// <summary>
        /// OperatorGroups links groups directly, while ServiceOperatorGroups goes through a join
        /// entity that is also keyed by ticket type, support line and read-only flag.
        /// </summary>
        public virtual ICollection<OperatorGroup> OperatorGroups { get; set; }

        public virtual ICollection<ServiceOperatorGroup> ServiceOperatorGroups { get; set; }

        public virtual ICollection<ServiceOperator> Operators { get; set; }

        /// <summary>
        /// Holds the mailboxes whose ServiceId points at this service. The InverseProperty
        /// attributes below keep it apart from EmailFromAddressServiceMailboxes.
        /// </summary>
        public virtual ICollection<ServiceMailbox> ServiceMailboxes { get; set; }

        public virtual ICollection<Approval> Approvals { get; set; }

        public virtual ICollection<TaskTemplateSet> TaskTemplateSets { get; set; }

        public virtual ICollection<Survey> Surveys { get; set; }

        public virtual ICollection<Satisfaction> Satisfactions { get; set; }

        public virtual ICollection<AutomationEventAction> AutomationEventActions { get; set; }

        public virtual ICollection<AutomaticTicketAssignment> AutomaticTicketAssignments { get; set; }

        public virtual ICollection<Category> Categories { get; set; }

        public virtual ICollection<ServiceTicketTypeParam> TicketTypeParams { get; set; }
        public virtual ICollection<ServiceTicketTypeSupportLineParam> TicketTypeSupportLineParams { get; set; }
        /// <summary>
        /// A second, separate relationship to ServiceMailbox, paired by InverseProperty with
        /// ServiceMailbox.EmailFromAddresServices. With collections on both sides, EF6 maps it as
        /// many-to-many through its own join table. Without the attribute EF could not tell which
        /// mailbox collection matches which.
        /// </summary>
        [InverseProperty(nameof(ServiceMailbox.EmailFromAddresServices))]
        public virtual ICollection<ServiceMailbox> EmailFromAddressServiceMailboxes { get; set; }

        /// <summary>
        /// Applies the same explicit pairing to aliases, linking this collection to
        /// ServiceMailboxEmailAlias.EmailFromAddressAliasServices rather than to any other Service
        /// reference on that type.
        /// </summary>
        [InverseProperty(nameof(ServiceMailboxEmailAlias.EmailFromAddressAliasServices))]
        public virtual ICollection<ServiceMailboxEmailAlias> EmailFromAddressServiceMailboxEmailAliases { get; set; }
    }
}

/*
 * Service access rules and their reporting. IServiceRepository answers per-service checks for
 * operators and submitters. For reports, it returns flattened user-service or
 * operator-group-service rows with the settings that grant each kind of access, plus per-user or
 * per-group counts of accessible services. Count and List methods come in pairs sharing the same
 * optional filters, with the List side capped by take. The access-count methods take four
 * process-enabled flags, so the caller states which ticket processes are switched on.
 */
using System.Collections.Generic;
using Requestor.Application.Security;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    /// <summary>
    /// One user-service row: user identity and roles, the service and its nullable folder, then,
    /// per ticket process, the settings that grant access. Submit and support settings repeat one
    /// shape: a NoLimit flag, an Individual flag and one or more group lists.
    /// </summary>
    public class UsersServicesResult
    {
        public string UserProviderKey;
        public string UserName;
        public string Domain;
        public string FistName;
        public string MiddleName;
        public string LastName;

        public List<RequestorRole> Roles;

        public int ServiceId;
        public string ServiceName;
        public int? FolderId;
        public string FolderName;
        public bool SubmitUserNoLimit;
        public bool SubmitUserIndividual;
        public List<InternalGroup> SubmitUserInternalGroups;
        public List<Customer> SubmitUserCustomers;
        public List<CustomerGroup> SubmitUserCustomerGroups;

        public bool SubmitOperatorNoLimit;
        public bool SubmitOperatorIndividual;
        public List<OperatorGroup> SubmitOperatorGroups;

        public bool Incident1stLineSupportNoLimit;
        public bool Incident1stLineSupportIndividual;
        public List<ServiceOperatorGroup> Incident1stLineSupportOperatorGroups;

        /// <summary>
        /// Second-line support carries its own Enabled flag beside the NoLimit, Individual and
        /// group settings; first-line settings have none.
        /// </summary>
        public bool Incident2ndLineSupportEnabled;
        public bool Incident2ndLineSupportNoLimit;
        public bool Incident2ndLineSupportIndividual;
        public List<ServiceOperatorGroup> Incident2ndLineSupportOperatorGroups;
        /// <summary>
        /// Read-only first-line access uses a TicketReadOnlyAccessModeEnum mode in place of a
        /// NoLimit flag, then the same Individual flag and groups.
        /// </summary>
        public TicketReadOnlyAccessModeEnum Incident1stLineSupportReadonlyAccessMode;
        public bool Incident1stLineSupportReadonlyIndividual;
        public List<ServiceOperatorGroup> Incident1stLineSupportReadonlyOperatorGroups;

        public bool ServiceRequest1stLineSupportNoLimit;
        public bool ServiceRequest1stLineSupportIndividual;
        public List<ServiceOperatorGroup> ServiceRequest1stLineSupportOperatorGroups;

        public bool ServiceRequest2ndLineSupportEnabled;
        public bool ServiceRequest2ndLineSupportNoLimit;
        public bool ServiceRequest2ndLineSupportIndividual;
        public List<ServiceOperatorGroup> ServiceRequest2ndLineSupportOperatorGroups;
        public TicketReadOnlyAccessModeEnum ServiceRequest1stLineSupportReadonlyAccessMode;
        public bool ServiceRequest1stLineSupportReadonlyIndividual;
        public List<ServiceOperatorGroup> ServiceRequest1stLineSupportReadonlyOperatorGroups;

        /// <summary>
        /// Problem and change support have a single tier, with no first or second line.
        /// </summary>
        public bool ProblemSupportNoLimit;
        public bool ProblemSupportIndividual;
        public List<ServiceOperatorGroup> ProblemSupportOperatorGroups;

        public bool ChangeSupportNoLimit;
        public bool ChangeSupportIndividual;
        public List<ServiceOperatorGroup> ChangeSupportOperatorGroups;

        /// <summary>
        /// Manager flags per process, then four Enable flags, one per ticket process.
        /// </summary>
        public bool IncidentManager;
        public bool ServiceRequestManager;
        public bool ProblemManager;
        public bool ChangeManager;

        public bool EnableIncidentManagement;
        public bool EnableRequestFulfilment;
        public bool EnableProblemManagement;
        public bool EnableChangeManagement;
    }

    /// <summary>
    /// Per-user totals; ManagementsCount has no counterpart in the operator group totals.
    /// </summary>
    public class UserServicesAccessCountsResult
    {
        public int SubmittingCount;
        public int Support1stLineCount;
        public int Support2ndLineCount;
        public int Support1stLineReadOnlyCount;
        public int ManagementsCount;
    }

    /// <summary>
    /// One operator-group-service row: the group's name, color and user count, the service and
    /// nullable folder, and the same per-process settings as user rows. It has a single
    /// OperatorGroup bool in place of Individual flags and group lists, and no manager or
    /// submit-user fields.
    /// </summary>
    public class OperatorGroupsServicesResult
    {
        public int OperatorGroupId;
        public string OperatorGroupName;
        public string OperatorGroupColor;
        public int OperatorGroupUsersCount;

        public int ServiceId;
        public string ServiceName;

        public int? FolderId;
        public string FolderName;

        public bool SubmitOperatorNoLimit;
        public bool SubmitOperatorGroup;

        public bool Incident1stLineSupportNoLimit;
        public bool Incident1stLineSupportOperatorGroup;

        public bool Incident2ndLineSupportEnabled;
        public bool Incident2ndLineSupportNoLimit;
        public bool Incident2ndLineSupportOperatorGroup;

        public TicketReadOnlyAccessModeEnum Incident1stLineSupportReadonlyAccessMode;
        public bool Incident1stLineSupportReadonlyOperatorGroup;

        public bool ServiceRequest1stLineSupportNoLimit;
        public bool ServiceRequest1stLineSupportOperatorGroup;

        public bool ServiceRequest2ndLineSupportEnabled;
        public bool ServiceRequest2ndLineSupportNoLimit;
        public bool ServiceRequest2ndLineSupportOperatorGroup;

        public TicketReadOnlyAccessModeEnum ServiceRequest1stLineSupportReadonlyAccessMode;
        public bool ServiceRequest1stLineSupportReadonlyOperatorGroup;

        public bool ProblemSupportNoLimit;
        public bool ProblemSupportOperatorGroup;

        public bool ChangeSupportNoLimit;
        public bool ChangeSupportOperatorGroup;

        public bool EnableIncidentManagement;
        public bool EnableRequestFulfilment;
        public bool EnableProblemManagement;
        public bool EnableChangeManagement;
    }

    public class OperatorGroupServicesAccessCountsResult
    {
        public int SubmittingCount;
        public int Support1stLineCount;
        public int Support2ndLineCount;
        public int Support1stLineReadOnlyCount;
    }

    public interface IServiceRepository : IGenericRepository<Service>, IRepositoryBase
    {
        /// <summary>
        /// Checks one service for one user, ticket type and support line number.
        /// </summary>
        bool IsServiceOperator(int serviceId, string userProviderKey, TicketTypeEnum ticketType, int supportLine);

        /// <summary>
        /// Materialized services a user may submit to for a ticket type; CanUserSubmit checks one
        /// service, with the ticket type optional.
        /// </summary>
        List<Service> GetServicesForSubmitter(string userProviderKey, bool isOperator, TicketTypeEnum ticketType);

        bool CanUserSubmit(string userProviderKey, bool isOperator, int serviceId, TicketTypeEnum? ticketType);

        /// <summary>
        /// Both filters are optional and default to null; UsersServicesList takes the same filters
        /// plus take, so passing identical values keeps its capped rows in step with this count.
        /// </summary>
        int UsersServicesCount(bool operatorsOnly, int? filterServiceId = null,
            string filterUserProviderKey = null);

        List<UsersServicesResult> UsersServicesList(int take, bool operatorsOnly, int? filterServiceId = null,
            string filterUserProviderKey = null);

        /// <summary>
        /// Takes the user's operator flag and the four process-enabled flags; the operator group
        /// variant omits the user arguments and the managements count.
        /// </summary>
        UserServicesAccessCountsResult GetUserServicesAccessCounts(string userProviderKey, bool isOperator,
            bool incidentManagementEnabled,
            bool requestFulfillmentEnabled, bool problemManagementEnabled, bool changeManagementEnabled);

        /// <summary>
        /// Same count-and-capped-list pairing for operator groups, filtered by optional service and
        /// group ids.
        /// </summary>
        int OperatorGroupsServicesCount(int? filterServiceId = null,
            int? filterOperatorGroupId = null);

        List<OperatorGroupsServicesResult> OperatorGroupsServicesList(int take, 
            int? filterServiceId = null,
            int? filterOperatorGroupId = null);

        OperatorGroupServicesAccessCountsResult GetOperatorGroupServicesAccessCounts(int operatorGroupId,
            bool incidentManagementEnabled,
            bool requestFulfillmentEnabled, bool problemManagementEnabled, bool changeManagementEnabled);
    }
}

/*
 * Gathers the data for an admin page that lists which users are tied to which services, along with
 * the submit, support, manager and module settings for each pair. The caller sets the filter and
 * hide flags, then calls ComputeUsersServicesRows. That call loads the logged-in user and
 * preselects the filtered user in the user drop-down. It then fetches a count and a list from the
 * service layer with the same filters and maps each result into a UserServiceRow. The service tree
 * used by the service filter is loaded only when the service column is shown.
 */
using Newtonsoft.Json;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using Requestor.IoC;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Requestor.Application.Core.Roles;
using Requestor.Application.Security;

namespace RequestorWebMVC.Areas.Admin.Models
{
    public class UsersServicesModel
    {
        public List<UserServiceRow> Rows;
        public int Count;
        public MembershipUserR LoggedUser;
        /// <summary>
        /// Passed to both the count call and the list call to narrow the results; the service layer
        /// decides how it narrows them.
        /// </summary>
        public bool OperatorsOnly
        { 
            get; set; 
        }

        public bool HideService
        { 
            get; set; 
        }

        public bool HideUser
        { 
            get; set; 
        }

        public bool HiddenUserIsOperator
        {
            get; set;
        }

        /// <summary>
        /// True when the user column is shown, or when it is hidden but the hidden user is an
        /// operator; HideUser = true with HiddenUserIsOperator = false gives false.
        /// </summary>
        public bool ShowOperatorStuff
        {
            get { return !HideUser || HiddenUserIsOperator; }
        }

        public string ServiceName;
        public MembershipUserR User;
        
        private IServiceService _serviceService = IoCWorker.Resolve<IServiceService>();
        
       
        /// <summary>
        /// Names a single user to filter by; a null or empty value means no user filter, since both
        /// FilterActive and ComputeUsersServicesRows test it with IsNullOrEmpty.
        /// </summary>
        public string FilterUserProviderKey
        { 
            get; set; 
        }

        public List<SelectListItem> Users = new List<SelectListItem>();

        public int? FilterServiceId
        { 
            get; set; 
        }

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, a filter counts as active only when it has a
        /// value and its column is not hidden; a user key set while HideUser is true does not
        /// count.
        /// </summary>
        public bool FilterActive => FilterServiceId.HasValue && !HideService || !string.IsNullOrEmpty(FilterUserProviderKey) && !HideUser;

        public List<ServiceTreeDropDownListItem> ServiceTree;

        public void ComputeUsersServicesRows()
        {
            LoggedUser = MembershipR.GetUser();
            
            // When a user filter is set, Users is replaced with a single entry for that user so
            // the drop-down shows the current selection; otherwise Users keeps its initial empty
            // list.
            if (!String.IsNullOrEmpty(this.FilterUserProviderKey))
            {
                // This local variable hides the User field of the same name, so the field is not
                // assigned here; only its FullName is used, as the entry's text.
                MembershipUserR User = MembershipR.GetUserByUserProviderKey(this.FilterUserProviderKey);
                this.Users = new List<SelectListItem>() { new SelectListItem() { Text = User.FullName, Value = this.FilterUserProviderKey } };
            }

            // Count and the list come from two separate calls with the same three filters, and the
            // list call also receives 1000 as its first argument.
            this.Count = _serviceService.UsersServicesCount(this.OperatorsOnly, this.FilterServiceId, this.FilterUserProviderKey);
            var r = _serviceService.UsersServicesList(1000, this.OperatorsOnly, this.FilterServiceId, this.FilterUserProviderKey);

            // Each result is flattened into a UserServiceRow: the name parts become one display
            // name, the roles are reduced to the highest one plus two flags, and every permission
            // and setting field is copied across unchanged.
            var rows = from x in r
                       select new UserServiceRow
                       {
                           // IsEndUserOrSmartUser and IsOperator compare role names as exact
                           // strings, so a role with any other name sets neither flag.
                           UserProviderKey = x.UserProviderKey,
                           UserFullname = Requestor.Domain.Model.Entities.User.CreateFullName(x.FistName, x.MiddleName, x.LastName, x.UserName, x.Domain),
                           Role = Requestor.Domain.Model.Entities.User.GetHighestRole(x.Roles),
                           IsEndUserOrSmartUser = x.Roles.Any(role => role.Name == "EndUser" || role.Name == "SmartUser"),
                           IsOperator = x.Roles.Any(role => role.Name == "Operator"),
                           ServiceId = x.ServiceId,
                           ServiceName = x.ServiceName,
                           FolderId = x.FolderId,
                           FolderName = x.FolderName,
                           SubmitUserNoLimit = x.SubmitUserNoLimit,
                           SubmitUserIndividual = x.SubmitUserIndividual,
                           SubmitUserInternalGroups = x.SubmitUserInternalGroups,
                           SubmitUserCustomers = x.SubmitUserCustomers,
                           SubmitUserCustomerGroups = x.SubmitUserCustomerGroups,
                           SubmitOperatorNoLimit = x.SubmitOperatorNoLimit,
                           SubmitOperatorIndividual = x.SubmitOperatorIndividual,
                           SubmitOperatorGroups = x.SubmitOperatorGroups,

                           Incident1stLineSupportNoLimit = x.Incident1stLineSupportNoLimit,
                           Incident1stLineSupportIndividual = x.Incident1stLineSupportIndividual,
                           Incident1stLineSupportOperatorGroups = x.Incident1stLineSupportOperatorGroups,

                           Incident2ndLineSupportEnabled = x.Incident2ndLineSupportEnabled,
                           Incident2ndLineSupportNoLimit = x.Incident2ndLineSupportNoLimit,
                           Incident2ndLineSupportIndividual = x.Incident2ndLineSupportIndividual,
                           Incident2ndLineSupportOperatorGroups = x.Incident2ndLineSupportOperatorGroups,

                           Incident1stLineSupportReadonlyAccessMode = x.Incident1stLineSupportReadonlyAccessMode,
                           Incident1stLineSupportReadonlyIndividual = x.Incident1stLineSupportReadonlyIndividual,
                           Incident1stLineSupportReadonlyOperatorGroups = x.Incident1stLineSupportReadonlyOperatorGroups,

                           ServiceRequest1stLineSupportNoLimit = x.ServiceRequest1stLineSupportNoLimit,
                           ServiceRequest1stLineSupportIndividual = x.ServiceRequest1stLineSupportIndividual,
                           ServiceRequest1stLineSupportOperatorGroups = x.ServiceRequest1stLineSupportOperatorGroups,

                           ServiceRequest2ndLineSupportEnabled = x.ServiceRequest2ndLineSupportEnabled,
                           ServiceRequest2ndLineSupportNoLimit = x.ServiceRequest2ndLineSupportNoLimit,
                           ServiceRequest2ndLineSupportIndividual = x.ServiceRequest2ndLineSupportIndividual,
                           ServiceRequest2ndLineSupportOperatorGroups = x.ServiceRequest2ndLineSupportOperatorGroups,

                           ServiceRequest1stLineSupportReadonlyAccessMode = x.ServiceRequest1stLineSupportReadonlyAccessMode,
                           ServiceRequest1stLineSupportReadonlyIndividual = x.ServiceRequest1stLineSupportReadonlyIndividual,
                           ServiceRequest1stLineSupportReadonlyOperatorGroups = x.ServiceRequest1stLineSupportReadonlyOperatorGroups,

                           ProblemSupportNoLimit = x.ProblemSupportNoLimit,
                           ProblemSupportIndividual = x.ProblemSupportIndividual,
                           ProblemSupportOperatorGroups = x.ProblemSupportOperatorGroups,

                           ChangeSupportNoLimit = x.ChangeSupportNoLimit,
                           ChangeSupportIndividual = x.ChangeSupportIndividual,
                           ChangeSupportOperatorGroups = x.ChangeSupportOperatorGroups,

                           IncidentManager = x.IncidentManager,
                           ServiceRequestManager = x.ServiceRequestManager,
                           ProblemManager = x.ProblemManager,
                           ChangeManager = x.ChangeManager,

                           EnableIncidentManagement = x.EnableIncidentManagement,
                           EnableRequestFulfilment = x.EnableRequestFulfilment,
                           EnableProblemManagement = x.EnableProblemManagement,
                           EnableChangeManagement = x.EnableChangeManagement
                       };
            // The query is lazy, so ToList runs the mapping once here and Rows holds a fixed list
            // instead of re-running the projection on each enumeration.
            this.Rows = rows.ToList();


            // Skipped when the service column is hidden, which leaves ServiceTree null.
            if (!this.HideService)
            {
                this.ServiceTree = _serviceService.GetServiceTreeForDDL();
            }

        }

        /// <summary>
        /// One row of the listing, pairing a user with a service and its folder and carrying that
        /// pair's settings as plain public fields.
        /// </summary>
        public class UserServiceRow
        {
            public string UserProviderKey;
            public string UserFullname;
            /// <summary>
            /// Nullable because it holds whatever GetHighestRole returns for the user's roles.
            /// </summary>
            public RolesEnum? Role;
            public bool IsEndUserOrSmartUser;
            public bool IsOperator;

            public int? FolderId;
            public string FolderName;

            public int ServiceId;
            public string ServiceName;


            /// <summary>
            /// Submit settings come in two sets, one for users and one for operators, each with a
            /// no-limit flag, an individual flag and lists of the groups or customers involved.
            /// </summary>
            public bool SubmitUserNoLimit;
            public bool SubmitUserIndividual;
            public List<InternalGroup> SubmitUserInternalGroups;
            public List<Customer> SubmitUserCustomers;
            public List<CustomerGroup> SubmitUserCustomerGroups;

            public bool SubmitOperatorNoLimit;
            public bool SubmitOperatorIndividual;
            public List<OperatorGroup> SubmitOperatorGroups;


            /// <summary>
            /// Each support level below follows the same pattern: a no-limit flag, an individual
            /// flag and a list of ServiceOperatorGroup entries; second-line levels also add an
            /// enabled flag.
            /// </summary>
            public bool Incident1stLineSupportNoLimit;
            public bool Incident1stLineSupportIndividual;
            public List<ServiceOperatorGroup> Incident1stLineSupportOperatorGroups;

            public bool Incident2ndLineSupportEnabled;
            public bool Incident2ndLineSupportNoLimit;
            public bool Incident2ndLineSupportIndividual;
            public List<ServiceOperatorGroup> Incident2ndLineSupportOperatorGroups;

            /// <summary>
            /// The read-only settings use a TicketReadOnlyAccessModeEnum access mode in place of
            /// the no-limit flag used by the other levels.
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

            public bool ProblemSupportNoLimit;
            public bool ProblemSupportIndividual;
            public List<ServiceOperatorGroup> ProblemSupportOperatorGroups;

            public bool ChangeSupportNoLimit;
            public bool ChangeSupportIndividual;
            public List<ServiceOperatorGroup> ChangeSupportOperatorGroups;

            /// <summary>
            /// Manager flags, one for each ticket kind: incident, service request, problem and
            /// change.
            /// </summary>
            public bool IncidentManager;
            public bool ServiceRequestManager;
            public bool ProblemManager;
            public bool ChangeManager;

            /// <summary>
            /// Switches copied from the service result, one for each kind of management whose
            /// settings appear in the fields above.
            /// </summary>
            public bool EnableIncidentManagement;
            public bool EnableRequestFulfilment;
            public bool EnableProblemManagement;
            public bool EnableChangeManagement;
        }
    }
}

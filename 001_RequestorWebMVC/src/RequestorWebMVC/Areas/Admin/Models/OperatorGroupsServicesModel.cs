/*
 * Gathers the data for an admin page that lists operator groups alongside services, with optional
 * filters by service and by operator group. The caller sets the filter and hide flags, then calls
 * ComputeOperatorGroupsServicesRows. That call fills LoggedUser, Count and Rows from the service
 * layer. It loads the operator group selection and the service tree only for the filters that are
 * not hidden.
 */
using Newtonsoft.Json;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using Requestor.IoC;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using RequestorWebMVC.Models.Extensions;

namespace RequestorWebMVC.Areas.Admin.Models
{
    public class OperatorGroupsServicesModel
    {
        public List<OperatorGroupsServicesResult> Rows;
        public int Count;
        public MembershipUserR LoggedUser;
        public bool HideService
        { 
            get; set; 
        }

        public bool HideOperatorGroup
        { 
            get; set; 
        }

        public string ServiceName;
        public OperatorGroup OperatorGroup;
        
        private IServiceService _serviceService = IoCWorker.Resolve<IServiceService>();
        private IOperatorGroupService _operatorGroupService = IoCWorker.Resolve<IOperatorGroupService>();
        
        public int? FilterOperatorGroupId
        {
            get; set;
        }

        public List<UserGroupsAjaxSelect2SelectListItem> OperatorGroups = new List<UserGroupsAjaxSelect2SelectListItem>();

        public int? FilterServiceId
        {
            get; set;
        }

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, a filter counts as active only when it has a
        /// value and its column is not hidden; for example, FilterServiceId = 5 with HideService =
        /// true and no group filter gives false.
        /// </summary>
        public bool FilterActive => FilterServiceId.HasValue && !HideService || FilterOperatorGroupId.HasValue && !HideOperatorGroup;

        public List<ServiceTreeDropDownListItem> ServiceTree;

        public void ComputeOperatorGroupsServicesRows()
        {
            LoggedUser = MembershipR.GetUser();
            // Count and Rows come from two separate calls with the same filters, and the list call
            // is also given 1000 as its first argument.
            this.Count = _serviceService.OperatorGroupsServicesCount(this.FilterServiceId, this.FilterOperatorGroupId);
            this.Rows = _serviceService.OperatorGroupsServicesList(1000, this.FilterServiceId, this.FilterOperatorGroupId);

            if (!this.HideOperatorGroup)
            {
                // Holds at most one id, the current group filter, so the select box is built with
                // that group already chosen.
                List<int> selectedOperatorGroups = new List<int>();
                if (this.FilterOperatorGroupId != null)
                {
                    selectedOperatorGroups.Add(this.FilterOperatorGroupId.Value);
                }

                OperatorGroups = OperatorGroupsAjaxSelect2HtmlHelper.GetSelectedOperatorGroups(selectedOperatorGroups);
            }

            if (!this.HideService)
            {
                this.ServiceTree = _serviceService.GetServiceTreeForDDL();
            }

        }
    }
}

using System.Collections.Generic;
using Requestor.Domain.Model.Entities;

namespace RequestorWebMVC.Areas.Admin.Models
{
    /// <summary>
    /// A department or a service as the service editor (Services/Edit) shows and posts it, as the
    /// editor's views read it (010 _Service: Id, IsDepartment, InheritsFromDepartment, RootDepartment, the Enable*Management
    /// switches; its tabs: the support lines' LimitedAccess and the operator groups as OperatorGroups, the
    /// OperatorGroups…Selected items checked and the OperatorGroups…SelectedPost ids posted) with the members the
    /// editor's pages use.
    /// </summary>
    public class ServiceModel
    {
        public int Id { get; set; }
        public int? ParentId { get; set; }
        public bool IsDepartment { get; set; }
        public bool InheritsFromDepartment { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public bool Disabled { get; set; }
        public Service RootDepartment { get; set; }

        public bool EnableIncidentManagement { get; set; }
        public bool EnableRequestFulfilment { get; set; }
        public bool EnableProblemManagement { get; set; }
        public bool EnableChangeManagement { get; set; }

        public bool Incident1stLineSupportLimitedAccess { get; set; }
        public bool Incident2ndLineSupportLimitedAccess { get; set; }
        public bool ServiceRequest1stLineSupportLimitedAccess { get; set; }
        public bool ServiceRequest2ndLineSupportLimitedAccess { get; set; }
        public bool ProblemLimitedAccess { get; set; }
        public bool ChangeLimitedAccess { get; set; }

        public List<OperatorGroup> OperatorGroups { get; set; }
        public List<OperatorGroup> OperatorGroupsIncident1stLineSupportSelected { get; set; }
        public List<OperatorGroup> OperatorGroupsIncident2ndLineSupportSelected { get; set; }
        public List<OperatorGroup> OperatorGroupsServiceRequest1stLineSupportSelected { get; set; }
        public List<OperatorGroup> OperatorGroupsServiceRequest2ndLineSupportSelected { get; set; }
        public List<OperatorGroup> OperatorGroupsProblemSelected { get; set; }
        public List<OperatorGroup> OperatorGroupsChangeSelected { get; set; }
        public List<int> OperatorGroupsIncident1stLineSupportSelectedPost { get; set; }
        public List<int> OperatorGroupsIncident2ndLineSupportSelectedPost { get; set; }
        public List<int> OperatorGroupsServiceRequest1stLineSupportSelectedPost { get; set; }
        public List<int> OperatorGroupsServiceRequest2ndLineSupportSelectedPost { get; set; }
        public List<int> OperatorGroupsProblemSelectedPost { get; set; }
        public List<int> OperatorGroupsChangeSelectedPost { get; set; }
    }
}

using System.Collections.Generic;
using System.Web.Mvc;
using Requestor.Domain.Model.Enumerations;
using RequestorWebMVC.Models.Extensions;

namespace RequestorWebMVC.Models.Administration
{
    /// <summary>
    /// Who may use a module (010's RequestorModule/_AllUsersBase): the module, whether it is on, whether all operators, smart users and end users may use it, and, with
    /// individual access, the operator groups, internal groups, customers and users it is open to; the lists
    /// offer the choices, the ids are what the form posts.
    /// </summary>
    public class RequestorModuleAllUsersModel
    {
        public RequestorModuleEnum Module { get; set; }
        public bool Available { get; set; }
        public bool Operators { get; set; }
        public bool SmartUsers { get; set; }
        public bool EndUsers { get; set; }
        public bool IndividualAccess { get; set; }
        public List<int> OperatorGroupsIds { get; set; } = new List<int>();
        public List<int> InternalGroupsIds { get; set; } = new List<int>();
        public List<int> CustomersIds { get; set; } = new List<int>();
        public List<string> UsersProviderKeys { get; set; } = new List<string>();
        public List<UserGroupsAjaxSelect2SelectListItem> OperatorGroups { get; set; } = new List<UserGroupsAjaxSelect2SelectListItem>();
        public List<UserGroupsAjaxSelect2SelectListItem> InternalGroups { get; set; } = new List<UserGroupsAjaxSelect2SelectListItem>();
        public List<SelectListItem> Customers { get; set; } = new List<SelectListItem>();
        public List<SelectListItem> Users { get; set; } = new List<SelectListItem>();
    }

    /// <summary>
    /// The documents module's page (010's RequestorModule/Documents), which gives its model to _AllUsersBase.
    /// </summary>
    public class DocumentsModuleModel : RequestorModuleAllUsersModel
    {
    }
}

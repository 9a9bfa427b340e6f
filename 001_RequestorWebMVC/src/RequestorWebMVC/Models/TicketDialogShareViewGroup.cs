/*
 * Holds option lists for internal groups, customers, customer groups, operator groups and users,
 * most paired with the selected ids or provider keys, plus two flags. The option lists are fields,
 * which default MVC binding leaves unfilled.
 */
using System.Collections.Generic;
using System.Web.Mvc;
using RequestorWebMVC.Models.Extensions;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// Info about view group share settings.
    /// </summary>
    public class TicketDialogShareViewGroup
    {
        public List<UserGroupsAjaxSelect2SelectListItem> InternalGroups;
        public List<int> InternalGroupsIds { get; set; }

        public List<ExtendedSelectListItem> Customers;
        public List<int> CustomersIds { get; set; }

        public List<SelectListItem> CustomerGroups;

        public List<UserGroupsAjaxSelect2SelectListItem> OperatorGroups;
        public List<int> OperatorGroupsIds { get; set; }

        public List<SelectListItem> Users;
        public List<string> UsersProviderKeys { get; set; }

        public bool AdministratorsCanEdit { get; set; }

        public bool MyViewGroup { get; set; }
    }
}

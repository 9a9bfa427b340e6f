/*
 * Pairs each option list of a ticket dialog's user picker with the selection posted back: internal
 * groups, customers and operator groups by id, users by provider key, plus two flags.
 */
using RequestorWebMVC.Models.Extensions;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;

namespace RequestorWebMVC.Models
{
    public class TicketDialogUser
    {
        /// <summary>
        /// The selected ids are properties, so the default binder fills them. The option lists are
        /// fields and must be filled again before the view is rendered.
        /// </summary>
        public List<int> InternalGroupsIds { get; set; }
        public List<SelectListItem> InternalGroups;

        public List<int> CustomersIds { get; set; }
        public List<ExtendedSelectListItem> Customers;

        public List<int> OperatorGroupsIds { get; set; }
        public List<SelectListItem> OperatorGroups;

        public List<string> UsersProviderKeys { get; set; }
        public List<SelectListItem> Users;


        public bool AdministratorsCanEdit { get; set; }
        public bool MyViewGroup { get; set; }
    }
}

/*
 * Carries what the customer list page needs: letter indexes, the current user, grid columns and
 * group lists. It also builds a group filter string for jqGrid.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using Requestor.Application.Core.Users;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using RequestorWebMVC.Models.Extensions;
using RequestorWebMVC.Models.Shared;

namespace RequestorWebMVC.Models
{
    public class CustomerListModel
    {
        /// <summary>
        /// Letters is a public field while UserLetters is a property, so only UserLetters can be
        /// filled by model binding.
        /// </summary>
        public List<string> Letters;
        public MembershipUserR User;
        public List<string> UserLetters { get; set; }
        public List<CustomerGridColumn> Columns { get; set; }
        public List<SelectListItem> CustomerGroups { get; set; }
        public List<ExtendedSelectListItem> Groups { get; set; }

        public string CustomerGroupsForJqGridFilter
        {
            get
            {
                // Builds value:label pairs joined by ';', led by an empty value labelled All. With
                // groups (1,"A") and (2,"B") this gives ":All;1:A;2:B". With a null CustomerGroups
                // the join is empty, so the result is ":All;".
                return ":All;" + string.Join(";", CustomerGroups?.Select(s => s.Value + ":" + s.Text) ?? Enumerable.Empty<string>());
            }
        }
    }
}

/*
 * Carries a list of per-operator automatic assignment data, and lets the view resolve a user
 * provider key to its membership user.
 */
using System.Collections.Generic;
using Requestor.Domain.Model.DataTypes;
using Requestor.Application.Core.Users;
using Requestor.Domain.Model.Enumerations;

namespace RequestorWebMVC.Areas.Admin.Models
{
    public class AutomaticTicketAssignmentByOperatorsModel
    {
        public List<AutomaticTicketAssignmentByOperators> Data { get; set; }

        public MembershipUserR GetUserById(string id)
        {
            return MembershipR.GetUserByUserProviderKey(id);
        }
    }
}

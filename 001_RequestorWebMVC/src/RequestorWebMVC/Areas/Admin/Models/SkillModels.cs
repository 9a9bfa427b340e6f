/*
 * Defines a skill with its name, description and the provider keys of its users, plus a per-user
 * model with every skill and the user's own as dropdown items.
 */
using Requestor.Application.Core.Users;
using Requestor.Domain.Model.Entities;
using RequestorWebMVC.Models;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;

namespace RequestorWebMVC.Areas.Admin.Models
{
    public class SkillModel
    {
        #region props

        public int? Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public List<string> UserProviderKeys { get; set; }


        /// <summary>
        /// Nothing is cached: each read calls MembershipR.GetUsersByUserProviderKeys again and
        /// copies the result into a new list.
        /// </summary>
        public List<MembershipUserR> Users
        {
            get
            {
                return MembershipR.GetUsersByUserProviderKeys(UserProviderKeys).ToList();
            }
        }
        #endregion
    }

    public class UsersSkillModel : UserGeneralModel
    {
        #region props        

        public List<SelectListItem> Skills { get; set; }

        public List<SelectListItem> MySkills { get; set; }

        #endregion
    }
}

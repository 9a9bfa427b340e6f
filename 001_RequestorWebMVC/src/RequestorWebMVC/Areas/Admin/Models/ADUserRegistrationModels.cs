/*
 * Carries the admin settings for registering AD users: the domain options and chosen domain, the
 * account role, internal and operator group options with the chosen group ids, and an
 * OperationMessage for the outcome.
 */
namespace RequestorWebMVC.Areas.Admin.Models
{
    using RequestorWebMVC.Models.Extensions;
    using RequestorWebMVC.Models;
    using Requestor.Domain.Model.Entities;
    using System.Collections.Generic;
    using System.Web.Mvc;
    using Requestor.Domain.Model.Enumerations;
    using Requestor.Domain.Model.OperationMessages;

    public class ADUserRegistrationSettingsModel
    {
        #region props

        public List<SelectListItem> Domains { get; set; }

        public string Domain { get; set; }
         
        public UserRolesModel.AccountRolesEnum Role { get; set; }

        public List<UserGroupsAjaxSelect2SelectListItem> InternalGroups { get; set; }

        public List<UserGroupsAjaxSelect2SelectListItem> OperatorGroups { get; set; }

        /// <summary>
        /// Only the chosen ids bind back from the form; InternalGroups and OperatorGroups hold the
        /// options shown.
        /// </summary>
        public List<int> InternalGroupIds { get; set; }

        public List<int> OperatorGroupIds { get; set; }

        public OperationMessage Result { get; set; }
        #endregion
    }
}

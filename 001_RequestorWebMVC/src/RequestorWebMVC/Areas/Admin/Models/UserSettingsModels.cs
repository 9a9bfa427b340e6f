/*
 * Groups the admin user settings: whether any domain exists, plus the self-registration settings.
 * Those hold role, internal group, customer and notification user options, the chosen role, group
 * ids and customer id, and the log-on page, captcha and approval flags. A third model holds the
 * operator registration form choice and whether a company is required.
 */
using ModelResources;
using Requestor.Application.Core.Roles;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Extensions;
using System.Collections.Generic;
using System.Web.Mvc;

namespace RequestorWebMVC.Areas.Admin.Models
{
    public class UserSettingsModel
    {
        public bool HasAnyDomain { get; set; }

        /// <summary>
        /// A public field, not a property: the default MVC model binder fills properties only, so
        /// it leaves this unset when the form is posted.
        /// </summary>
        public SelfRegistrationSettingsModel SelfRegistrationSettingsModel;
    }

    public class SelfRegistrationSettingsModel
    {
        #region props

        public List<SelectListItem> Roles { get; set; }

        public List<UserGroupsAjaxSelect2SelectListItem> InternalGroups { get; set; }

        public List<ExtendedSelectListItem> Customers { get; set; }

        public List<SelectListItem> SelectedNotificationUsers { get; set; }

        public RolesEnum SelectedRole { get; set; }

        public bool AllowRegisterOnLogOnPage { get; set; }

        public bool NewUserCaptcha { get; set; }

        public bool ApproveNewUser { get; set; }

        public List<string> NotificationUsers { get; set; }
        
        public List<int> InternalGroupIds { get; set; }

        public int? CustomerId { get; set; }
        #endregion
    }

    public class UserRegistrationByOperatorsSettingsModel
    {
        public Requestor.Application.Core.Config.RequestorConfig.UserRegistrationByOperatorsFormEnum UserRegistrationByOperatorsForm { get; set; }

        public bool UserRegistrationCompanyRequired { get; set; }
    }
}

/*
 * Carries the simple role box fields and the user and customer fields offered for adding, grouped
 * for a drop-down.
 */
using Requestor.Application.Core.Users;
using Requestor.Domain.Enumerations;
using RequestorWebMVC.Models.Shared;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using Requestor.Application.Core.Localization;
using Requestor.Domain.Model.Enumerations;
using RequestorResourcesSubmitterBoxSettingModels = ModelResources.SubmitterBoxSettingModels;

namespace RequestorWebMVC.Areas.Admin.Models
{
    public class UserSimpleRoleBoxSettingModel
    {
        public List<UserSimpleRoleBoxFieldModel> Fields { get; set; }
        public List<SelectListItem> UserFields { get; set; }
        public List<SelectListItem> CustomerFields { get; set; }
        /// <summary>
        /// Union drops repeated SelectListItem objects. Each remaining item then goes to the Users
        /// group when its Value starts with "u" and to Companies otherwise, so "u5" lands under
        /// Users and "c2" under Companies. The items are the same objects as in the source lists,
        /// so those lists get their Group set too.
        /// </summary>
        public List<SelectListItem> UserAndCustomerFields
        {
            get
            {
                SelectListGroup userGroup = new SelectListGroup { Name = RequestorResourcesSubmitterBoxSettingModels.Users };
                SelectListGroup customerGroup = new SelectListGroup { Name = RequestorResourcesSubmitterBoxSettingModels.Companies };

                List<SelectListItem> selectListItems = UserFields.Union(CustomerFields).ToList();

                selectListItems.ForEach(fr => fr.Group = fr.Value.StartsWith("u") ? userGroup : customerGroup);

                return selectListItems.ToList();
            }
        }
    }
}

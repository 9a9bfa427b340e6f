/*
 * Carries the operator role box fields and the user fields offered for adding, with those fields
 * grouped for a drop-down.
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
    public class UserOperatorRoleBoxSettingModel
    {
        public List<UserOperatorRoleBoxFieldModel> Fields { get; set; }
        public List<SelectListItem> UserFields { get; set; }
        /// <summary>
        /// Builds a new list but keeps the same SelectListItem objects, so setting Group to the
        /// Users group also changes the items in UserFields. A null UserFields makes ToList throw.
        /// </summary>
        public List<SelectListItem> UserFieldsForDropdown
        {
            get
            {
                SelectListGroup userGroup = new SelectListGroup { Name = RequestorResourcesSubmitterBoxSettingModels.Users };

                List<SelectListItem> selectListItems = UserFields.ToList();

                selectListItems.ForEach(fr => fr.Group = userGroup);

                return selectListItems.ToList();
            }
        }
    }
}

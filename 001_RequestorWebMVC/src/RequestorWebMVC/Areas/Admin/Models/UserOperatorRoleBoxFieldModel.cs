/*
 * Describes one field placed in the operator role box and derives the values the admin view needs
 * from UserDisplayFormField: the id, the title, the icon flag and the delete lock. User fields are
 * told apart by UserFieldId and, for custom ones, by their stored title. Every other field is
 * named by its enum value.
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
    public class UserOperatorRoleBoxFieldModel
    {
        /// <summary>
        /// Only Email is listed, so CannotDeleted is true for the Email field alone.
        /// </summary>
        readonly List<UserDisplayFormFieldEnum> UserDisplayFormFieldsCannotBeDeleted = new List<UserDisplayFormFieldEnum>() { UserDisplayFormFieldEnum.Email };
        public int Id { get; set; }
        public int Index { get; set; }
        public string UserFieldTitle { get; set; }
        public UserFieldTypeEnum? UserFieldType { get; set; }
        public int? UserFieldId { get; set; }
        public UserDisplayFormFieldEnum UserDisplayFormField { get; set; }
        public bool CannotDeleted
        {
            get
            {
                return UserDisplayFormFieldsCannotBeDeleted.Contains(UserDisplayFormField);
            }
        }

        /// <summary>
        /// A user field gives "u" plus its id, so UserFieldId 7 yields "u7" and a null id yields
        /// just "u". Any other field gives "s" plus the enum member name, such as "sEmail".
        /// </summary>
        public string GetId
        {
            get
            {
                switch (UserDisplayFormField)
                {
                    case UserDisplayFormFieldEnum.UserField:
                        return "u" + UserFieldId.ToString();
                    default:
                        return "s" + UserDisplayFormField.ToString();
                }
            }
        }

        public bool UserIcon
        {
            get
            {
                if (UserDisplayFormField == UserDisplayFormFieldEnum.UserField || UserDisplayFormField == UserDisplayFormFieldEnum.Email)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Built-in user field types use their localized enum text, and only a Custom type falls
        /// back to UserFieldTitle.
        /// </summary>
        public string GetTitle
        {
            get
            {
                switch (UserDisplayFormField)
                {
                    case UserDisplayFormFieldEnum.UserField:
                        if (UserFieldType != UserFieldTypeEnum.Custom)
                            return UserFieldType.GetText();
                        else
                            return UserFieldTitle;
                    default:
                        return UserDisplayFormField.GetText();
                }
            }
        }
    }
}

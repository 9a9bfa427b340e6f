/*
 * Describes one field in the simple role box, which, unlike the operator role box, can also show
 * customer data. UserDisplayFormField picks the kind of field. For Specific,
 * UserSimpleRoleSpecificType chooses between a customer field and the customer name with
 * registration number. From these the model derives the element id, the title, the user or
 * customer icon flag and whether the field may be deleted.
 */
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Enumerations;
using RequestorWebMVC.Models.Shared;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Web.Mvc;
using Requestor.Application.Core.Localization;

namespace RequestorWebMVC.Areas.Admin.Models
{
    public class UserSimpleRoleBoxFieldModel
    {
        /// <summary>
        /// Only Email is listed, so CannotDeleted is true for the Email field alone.
        /// </summary>
        readonly List<UserDisplayFormFieldEnum> UserDisplayFormFieldsCannotBeDeleted = new List<UserDisplayFormFieldEnum>() { UserDisplayFormFieldEnum.Email };
        public int Id { get; set; }
        public int Index { get; set; }

        public string CustomerFieldTitle { get; set; }
        public string UserFieldTitle { get; set; }

        public CustomerFieldTypeEnum? CustomerFieldType { get; set; }
        public UserFieldTypeEnum? UserFieldType { get; set; }

        public int? UserFieldId { get; set; }
        public int? CustomerFieldId { get; set; }
        /// <summary>
        /// Decides which branch GetId, GetTitle and the two icon flags take.
        /// </summary>
        public UserDisplayFormFieldEnum UserDisplayFormField { get; set; }
        public UserSimpleRoleDisplayFormFieldTypeEnum? UserSimpleRoleSpecificType { get; set; }
        public bool CannotDeleted
        {
            get
            {
                return UserDisplayFormFieldsCannotBeDeleted.Contains(UserDisplayFormField);
            }
        }

        /// <summary>
        /// Each kind gets a prefix. A user field is "u" plus UserFieldId, so id 7 gives "u7". A
        /// customer field is "c" plus CustomerFieldId, so id 3 gives "c3". A built-in field is "s"
        /// plus the enum member name, so Email gives "sEmail" and the customer name entry gives
        /// "sCustomerNameAndRegistrationNumber". A null id leaves only the letter. The "u" prefix
        /// is the one UserSimpleRoleBoxSettingModel tests select values against.
        /// </summary>
        public string GetId
        {
            get
            {
                switch (UserDisplayFormField)
                {
                    case UserDisplayFormFieldEnum.UserField:
                        return "u" + UserFieldId.ToString();
                    case UserDisplayFormFieldEnum.Specific:
                        switch (UserSimpleRoleSpecificType)
                        {
                            case UserSimpleRoleDisplayFormFieldTypeEnum.CustomerField:
                                return "c" + CustomerFieldId.ToString();
                            case UserSimpleRoleDisplayFormFieldTypeEnum.CustomerNameAndRegistrationNumber:
                                return "s" + UserSimpleRoleSpecificType.ToString();
                            default:
                                throw new NotImplementedException();
                        }
                    default:
                        return "s" + UserDisplayFormField.ToString();
                }
            }
        }

        /// <summary>
        /// True only for Specific fields of the two customer kinds. UserIcon covers user fields and
        /// Email, so no field sets both flags.
        /// </summary>
        public bool CustomerIcon
        {
            get
            {
                if (UserDisplayFormField == UserDisplayFormFieldEnum.Specific && (UserSimpleRoleSpecificType == UserSimpleRoleDisplayFormFieldTypeEnum.CustomerField || UserSimpleRoleSpecificType == UserSimpleRoleDisplayFormFieldTypeEnum.CustomerNameAndRegistrationNumber))
                {
                    return true;
                }
                return false;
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
        /// Built-in user and customer field types use their localized enum text. Only the Custom
        /// type falls back to the stored UserFieldTitle or CustomerFieldTitle.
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
                    case UserDisplayFormFieldEnum.Specific:
                        switch (UserSimpleRoleSpecificType)
                        {
                            case UserSimpleRoleDisplayFormFieldTypeEnum.CustomerField:
                                if (CustomerFieldType != CustomerFieldTypeEnum.Custom)
                                    return CustomerFieldType.GetText();
                                else
                                    return CustomerFieldTitle;
                            case UserSimpleRoleDisplayFormFieldTypeEnum.CustomerNameAndRegistrationNumber:
                                return UserSimpleRoleDisplayFormFieldTypeEnum.CustomerNameAndRegistrationNumber.GetText();
                            default:
                                return "NOT IMPLEMENTED";
                        }
                    default:
                        return UserDisplayFormField.GetText();
                }
            }
        }
    }
}

/*
 * Holds the admin settings for the submitter box: a list of configured field entries plus the
 * user-field and customer-field options that can be added to it. UserAndCustomerFields merges the
 * two option lists into one grouped list, sorting each item into the users or companies group by
 * whether its Value starts with "u". SubmitterBoxFieldModel works out display data from its
 * SubmitterBoxField kind: a prefixed id, a title, icon flags and whether it may be deleted. The
 * "u" prefix that GetId gives user fields is the same prefix the grouping tests for.
 */
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace RequestorWebMVC.Areas.Admin.Models
{
    public class SubmitterBoxSettingModel
    {
        public List<SubmitterBoxFieldModel> Fields { get; set; }
        public List<SelectListItem> UserFields { get; set; }
        public List<SelectListItem> CustomerFields { get; set; }

        /// <summary>
        /// Builds a new list on every read, so it is not cached. Group is set on the same
        /// SelectListItem objects that UserFields and CustomerFields hold, so those lists see the
        /// change too.
        /// </summary>
        public List<SelectListItem> UserAndCustomerFields
        {
            get
            {
                //User Group  
                SelectListGroup userGroup = new SelectListGroup()
                {
                    Name = ModelResources.SubmitterBoxSettingModels.Users
                };

                //Com Group  
                SelectListGroup customerGroup = new SelectListGroup()
                {
                    Name = ModelResources.SubmitterBoxSettingModels.Companies
                };

                // Both UserFields and CustomerFields must be set, because Union throws on a null
                // source.
                var return_list = UserFields.Union(CustomerFields).ToList();
                return_list.ForEach(fr =>
                {
                    // The test is case-sensitive, and a null Value throws. Any value not starting
                    // with "u" goes to the companies group, whatever its prefix.
                    fr.Group = fr.Value.StartsWith("u") ? userGroup : customerGroup;
                });

                return return_list.ToList();
            }
        }
    }

    public class SubmitterBoxFieldModel
    {
        public int Id { get; set; }
        public int Index { get; set; }

        public String CustomerFieldTitle { get; set; }
        public String UserFieldTitle { get; set; }


        public CustomerFieldTypeEnum? CustomerFieldType { get; set; }
        public UserFieldTypeEnum? UserFieldType { get; set; }

        public int? UserFieldId { get; set; }
        public int? CustomerFieldId { get; set; }


        public SubmitterBoxFieldEnum SubmitterBoxField { get; set; }

        /// <summary>
        /// Built per instance and holds one kind, so CannotDeleted is true only for
        /// SmartUserAndEndUserUserSpecificField.
        /// </summary>
        List<SubmitterBoxFieldEnum> SubmitterBoxFieldsCannotBeDeleted = new List<SubmitterBoxFieldEnum>()
        {
            SubmitterBoxFieldEnum.SmartUserAndEndUserUserSpecificField
        };

        public bool CannotDeleted
        {
            get { return SubmitterBoxFieldsCannotBeDeleted.Contains(SubmitterBoxField); }
        }

        /// <summary>
        /// A UserField with UserFieldId 12 gives "u12", and a CustomerField with CustomerFieldId 7
        /// gives "c7". A null id gives just the bare prefix, because a null Nullable turns into an
        /// empty string. Every other kind gives "s" plus the enum member name, for example
        /// "sUserField".
        /// </summary>
        public string GetId
        {
            get
            {
                switch (SubmitterBoxField)
                {
                    case SubmitterBoxFieldEnum.UserField:
                        return "u" + UserFieldId.ToString();
                    case SubmitterBoxFieldEnum.CustomerField:
                        return "c" + CustomerFieldId.ToString();
                    default:
                        return "s" + SubmitterBoxField.ToString();
                }
            }
        }

        /// <summary>
        /// Besides plain customer fields, SmartUserSpecificField also counts as a customer entry
        /// for the icon.
        /// </summary>
        public bool CustomerIcon
        {
            get
            {
                return SubmitterBoxField == SubmitterBoxFieldEnum.CustomerField ||
                    SubmitterBoxField == SubmitterBoxFieldEnum.SmartUserSpecificField;
            }
        }

        /// <summary>
        /// SmartUserAndEndUserUserSpecificField is shown with the user icon, and it is also the one
        /// kind that cannot be deleted.
        /// </summary>
        public bool UserIcon
        {
            get
            {
                return SubmitterBoxField == SubmitterBoxFieldEnum.UserField ||
                    SubmitterBoxField == SubmitterBoxFieldEnum.SmartUserAndEndUserUserSpecificField;
            }
        }


        /// <summary>
        /// A Custom user or customer field type returns its stored title. Any other type is
        /// localized from the type enum. Kinds that are neither user nor customer fields are
        /// localized from SubmitterBoxField itself.
        /// </summary>
        public string GetTitle
        {
            get
            {
                switch (SubmitterBoxField)
                {
                    case SubmitterBoxFieldEnum.UserField:
                        if (UserFieldType == UserFieldTypeEnum.Custom)
                            return UserFieldTitle;
                        return Requestor.Application.Core.Localization.Languages.GetText(UserFieldType);
                    case SubmitterBoxFieldEnum.CustomerField:
                        if (CustomerFieldType == CustomerFieldTypeEnum.Custom)
                            return CustomerFieldTitle;
                        return Requestor.Application.Core.Localization.Languages.GetText(CustomerFieldType);
                    default:
                        return Requestor.Application.Core.Localization.Languages.GetText(SubmitterBoxField);
                }
            }
        }
    }
}

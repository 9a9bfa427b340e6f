/*
 * Holds the settings of one user field as edited by an admin. It covers the built-in or custom
 * type, title, hint, uniqueness, required flag, length limits and visibility in the registration
 * forms. It also carries the items of a list field and the domain and AD property choices.
 * GetCssClass maps the custom type to a CSS class name such as "fa-font". Each item is a
 * UserFieldItemSettingsModel with its own id, title, Index and IsNew flag.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.ComponentModel.DataAnnotations;
using ModelResources;
using Requestor.Domain.Model.Enumerations;
using RequestorWebMVC.Models;
using Requestor.Domain.Enumerations;
using System.Web.Mvc;
using Requestor.Domain.Model.Entities;

namespace RequestorWebMVC.Areas.Admin.Models
{
    public class UserFieldSettingsModel
    {
        #region props
        public string CustomFieldTitle { get; set; }

        public CustomFieldTypeEnum? CustomFieldType { get; set; }

        public string Descripiton { get; set; }

        public UserFieldTypeEnum FieldType { get; set; }

        public string HintText { get; set; }

        public int Id { get; set; }

        public int Index { get; set; }

        public bool IsUnique { get; set; }

        public bool PleaseSelect { get; set; }

        public bool Show { get; set; }

        public bool ShowInRegistrationForm { get; set; }

        public bool ShowInPublicRegistrationForm { get; set; }

        public bool Required { get; set; }

        /// <summary>
        /// Nullable, so a field can carry no minimum length at all; MaxLength below works the same
        /// way.
        /// </summary>
        public int? MinLength { get; set; }

        public int? MaxLength { get; set; }

        public List<UserFieldItemSettingsModel> Items { get; set; }

        public List<SelectListItem> Domains { get; set; }

        public string SelectedDomain { get; set; }

        /// <summary>
        /// Options for the SelectedADProperty dropdown; only the chosen value binds back.
        /// </summary>
        public List<SelectListItem> ADProperties { get; set; }

        public string SelectedADProperty { get; set; }

        /// <summary>
        /// Return css class for input
        /// </summary>
        public string GetCssClass()
        {
            // A null CustomFieldType skips the switch and returns an empty string.
            if (CustomFieldType.HasValue)
            {
                // Maps one class name per case, for example CustomFieldTypeEnum.Date gives
                // "fa-calendar-o". Any value without a case falls through to the empty string.
                switch (CustomFieldType.Value)
                {
                    case CustomFieldTypeEnum.Textbox:
                        return "fa-font";
                    case CustomFieldTypeEnum.CheckBox:
                        return "fa-check-square-o";
                    case CustomFieldTypeEnum.MultiLine:
                        return "fa-text-width";
                    case CustomFieldTypeEnum.Numeric:
                        return "fa-sort-numeric-desc";
                    case CustomFieldTypeEnum.Decimal:
                        return "fa-list-ol";
                    case CustomFieldTypeEnum.Url:
                        return "fa-external-link";
                    case CustomFieldTypeEnum.Date:
                        return "fa-calendar-o";
                    case CustomFieldTypeEnum.DropDown:
                        return "fa-caret-square-o-down";
                    case CustomFieldTypeEnum.ID:
                        return "fa-id-card-o";
                    case CustomFieldTypeEnum.AD:
                        return "fa-windows";
                }
            }

            return "";
        }
        #endregion
    }

    public class UserFieldItemSettingsModel
    {
        #region props

        public int Id { get; set; }

        /// <summary>
        /// Position of the item within its field's Items list.
        /// </summary>
        public int Index { get; set; }

        public bool IsNew { get; set; }

        public string Title { get; set; }

        #endregion
    }
}

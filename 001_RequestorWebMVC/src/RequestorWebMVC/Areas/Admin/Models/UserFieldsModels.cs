/*
 * Holds one row of the user fields list: id, built-in field type, optional custom type and title,
 * Index, and the required, unique and shown flags. GetCssClass turns the custom type into a CSS
 * class name with the same mapping as UserFieldSettingsModel. A change to the icons or a new
 * custom type therefore has to be made in both classes.
 */
using ModelResources;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Enumerations;
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Mvc;

namespace RequestorWebMVC.Areas.Admin.Models
{
    public class UserFieldModel
    {
        #region props

        public int Id { get; set; }

        public UserFieldTypeEnum FieldType { get; set; }

        public CustomFieldTypeEnum? CustomFieldType { get; set; }

        public int Index { get; set; }

        public string CustomFieldTitle { get; set; }

        public bool Required { get; set; }

        public bool IsUnique { get; set; }

        public bool Show { get; set; }

        /// <summary>
        /// Return css class for input
        /// </summary>
        public string GetCssClass()
        {
            // Returns an empty string both when CustomFieldType is null and when its value has no
            // case, so a view gets an empty class instead of an error.
            if (CustomFieldType.HasValue)
            {
                switch (CustomFieldType.Value)
                {
                    // Example: CustomFieldTypeEnum.Numeric yields "fa-sort-numeric-desc" and
                    // CustomFieldTypeEnum.AD yields "fa-windows".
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
}

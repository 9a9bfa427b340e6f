/*
 * View models for customer fields: a list row model, a settings model for editing one field, and
 * the model for that field's selectable items. The settings model also holds length limits and
 * texts. Both field models carry a nullable CustomFieldType and a separate FieldType from another
 * enum. Each has its own GetCssClass that turns CustomFieldType into a Font Awesome icon class
 * name.
 */
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Enumerations;
using System;
using System.Collections.Generic;
using System.Web;

namespace RequestorWebMVC.Areas.Admin.Models
{
    public class CustomerFieldModel
    {
        public int Id { get; set; }
        public CustomFieldTypeEnum? CustomFieldType { get; set; }
        public Requestor.Domain.Model.Enumerations.CustomerFieldTypeEnum FieldType { get; set; }
        public string CustomFieldTitle { get; set; }
        public int Index { get; set; }
        public bool DoNotShow { get; set; }
        public bool IsUnique { get; set; }
        public bool Required { get; set; }

        /// <summary>
        /// Maps the nine listed CustomFieldType values to icon classes: DropDown gives
        /// "fa-caret-square-o-down" and Date gives "fa-calendar-o". A null type, or any value not
        /// listed, falls through to the empty string, so the caller gets no icon class instead of
        /// an error. FieldType plays no part in the choice.
        /// </summary>
        public string GetCssClass()
        {
            if(CustomFieldType != null)
            {
                switch (CustomFieldType)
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
                }
            }
            // Reached for a null CustomFieldType and for any enum value the switch does not list.
            return "";
        }

    }
    public class CustomerFieldSettingsModel
    {
        public int Id { get; set; }
        public CustomFieldTypeEnum? CustomFieldType { get; set; }
        public Requestor.Domain.Model.Enumerations.CustomerFieldTypeEnum FieldType { get; set; }
        public string CustomFieldTitle { get; set; }
        public int Index { get; set; }
        public bool DoNotShow { get; set; }
        public bool Required { get; set; }
        public bool IsUnique { get; set; }
        public bool PleaseSelect { get; set; }
        public int? MinLength { get; set; }
        public int? MaxLength { get; set; }
        public string HintText { get; set; }
        public string Descripiton { get; set; }

        /// <summary>
        /// The selectable items of this field; null until assigned.
        /// </summary>
        public List<CustomerFieldItemSettingsModel> Items { get; set; }

        /// <summary>
        /// The same mapping as CustomerFieldModel.GetCssClass, kept as a separate copy. A new field
        /// type or icon has to be added to both switches to keep the two models consistent.
        /// </summary>
        public string GetCssClass()
        {
            if (CustomFieldType != null)
            {
                switch (CustomFieldType)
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
                }
            }
            return "";
        }

    }
    /// <summary>
    /// One selectable item of a customer field: its id, title, order index and new flag.
    /// </summary>
    public class CustomerFieldItemSettingsModel
    {
        public int Id { get; set; }
        public bool IsNew { get; set; }
        public string Title { get; set; }
        public int Index { get; set; }
    }
}

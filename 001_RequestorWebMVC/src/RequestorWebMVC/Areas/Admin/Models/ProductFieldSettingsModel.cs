/*
 * Carries the editable settings of one product field and its ordered list items for the admin
 * field editor. The outer model adds validation limits, hint text and description to the values
 * ProductFieldModel holds. Items holds the choices, and each choice has its own Index for
 * ordering. GetCssClass repeats the icon mapping of ProductFieldModel case for case.
 */
using DataAnnotationsExtensions;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Localization;
using Requestor.Domain.Enumerations;
using RequestorWebMVC.Models.Shared;
using System.Collections.Generic;
using System.Web.Mvc;

namespace RequestorWebMVC.Areas.Admin.Models
{
    public class ProductFieldSettingsModel
    {
        public int Id { get; set; }
        public CustomFieldTypeEnum? CustomFieldType { get; set; }
        public Requestor.Domain.Model.Enumerations.ProductFieldTypeEnum FieldType { get; set; }
        public string CustomFieldTitle { get; set; }
        public int Index { get; set; }
        public bool ShowInSelect { get; set; }
        public bool DoNotShowInTicket { get; set; }
        public bool Required { get; set; }
        public bool IsUnique { get; set; }
        public bool PleaseSelect { get; set; }
        /// <summary>
        /// Both limits are nullable, so an unset value stays null after binding instead of becoming
        /// zero.
        /// </summary>
        public int? MinLength { get; set; }
        public int? MaxLength { get; set; }
        public string HintText { get; set; }
        public string Description { get; set; }
        public List<ProductFieldItemSettingsModel> Items { get; set; }

        /// <summary>
        /// Uses the same mapping as ProductFieldModel.GetCssClass, and a null or unlisted type
        /// yields an empty string.
        /// </summary>
        public string GetCssClass()
        {
            switch (CustomFieldType)
            {
                case CustomFieldTypeEnum.Textbox: return "fa-font";
                case CustomFieldTypeEnum.CheckBox: return "fa-check-square-o";
                case CustomFieldTypeEnum.MultiLine: return "fa-text-width";
                case CustomFieldTypeEnum.Numeric: return "fa-sort-numeric-desc";
                case CustomFieldTypeEnum.Decimal: return "fa-list-ol";
                case CustomFieldTypeEnum.Url: return "fa-external-link";
                case CustomFieldTypeEnum.Date: return "fa-calendar-o";
                case CustomFieldTypeEnum.DropDown: return "fa-caret-square-o-down";
                case CustomFieldTypeEnum.ID: return "fa-id-card-o";
                default: return "";
            }
        }
    }

    /// <summary>
    /// One choice under a product field, placed by its Index; IsNew is a plain flag that whoever
    /// fills the model sets.
    /// </summary>
    public class ProductFieldItemSettingsModel
    {
        public int Id { get; set; }
        public bool IsNew { get; set; }
        public string Title { get; set; }
        public int Index { get; set; }
    }
}

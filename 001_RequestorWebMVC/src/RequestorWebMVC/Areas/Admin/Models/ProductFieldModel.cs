/*
 * Carries one product field's settings for the admin view and maps its custom field type to an
 * icon CSS class name that the view can render. ProductFieldSettingsModel repeats the same
 * mapping, so the two switches have to be changed together.
 */
using DataAnnotationsExtensions;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Localization;
using Requestor.Domain.Enumerations;
using RequestorWebMVC.Models.Shared;
using System.Web.Mvc;

namespace RequestorWebMVC.Areas.Admin.Models
{
    public class ProductFieldModel
    {
        public int Id { get; set; }
        public CustomFieldTypeEnum? CustomFieldType { get; set; }
        public Requestor.Domain.Model.Enumerations.ProductFieldTypeEnum FieldType { get; set; }
        public string CustomFieldTitle { get; set; }
        public int Index { get; set; }
        public bool DoNotShow { get; set; }
        public bool IsUnique { get; set; }
        public bool Required { get; set; }
        public bool ShowInSelect { get; set; }

        /// <summary>
        /// Returns an empty string when CustomFieldType is null or holds a value with no case, so a
        /// new enum member gets no icon until a case is added here.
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
}

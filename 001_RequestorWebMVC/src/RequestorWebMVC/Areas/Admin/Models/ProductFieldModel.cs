using DataAnnotationsExtensions;
using MvcSiteMapProvider;
using MvcSiteMapProvider.Extensibility;
using MvcSiteMapProvider.Web.Html;
using MvcSiteMapProvider.Web.Html.Models;
using Requestor.Application.Abstract.Validator;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Localization;
using Requestor.Application.Core.Models;
using Requestor.Application.Core.Rights.ProductField;
using Requestor.Application.CustomAttributes.Helpers;
using Requestor.Domain.Enumerations;
using RequestorLicense.Helpers;
using RequestorWebMVC.Models.Shared;
using System.Web.Mvc;

namespace RequestorWebMVC.Areas.Admin.Models
{
    /// <summary>
    /// One row in a product's field list. The flags are plain values copied for display. The icon
    /// comes from CustomFieldType, not FieldType.
    /// </summary>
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
        /// Maps the custom field type to a Font Awesome icon class. A null CustomFieldType, or any
        /// type not listed here, gives an empty string, so that row shows no icon.
        /// </summary>
        public string GetCssClass()
        {
            switch (CustomFieldType)
            {
                case CustomFieldTypeEnum.singleLine: return "fa-font";
                case CustomFieldTypeEnum.checkbox: return "fa-check-square-o";
                case CustomFieldTypeEnum.multiLine: return "fa-text-width";
                case CustomFieldTypeEnum.number: return "fa-sort-numeric-desc";
                case CustomFieldTypeEnum.select: return "fa-list-ol";
                case CustomFieldTypeEnum.url: return "fa-external-link";
                case CustomFieldTypeEnum.date: return "fa-calendar-o";
                case CustomFieldTypeEnum.radio: return "fa-caret-square-o-down";
                case CustomFieldTypeEnum.ipAddress: return "fa-id-card-o";
                default: return "";
            }
        }
    }
}

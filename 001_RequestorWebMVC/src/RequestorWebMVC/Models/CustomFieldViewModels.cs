/*
 * View models for defining custom fields. CustomFieldModel holds the operator and end-user
 * settings shared by every field, with data-annotation validation, and each derived model fixes
 * Type in its constructor. CustomDropDownFieldModel adds an item list that LoadItems fills from
 * CustomFieldItem entities, turning each into a DropDownItemModel. PriorityFieldModel adds a
 * Use5Options flag. SetLocalizedName maps Type to a resource string for display.
 */
using Requestor.Application.Core.Config;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model;
using Requestor.Domain.Model.Entities;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Mvc;

namespace RequestorWebMVC.Models
{
    public class CustomFieldListModel
    {
        public List<CustomField> CustomFields;
    }

    public class CustomFieldModel
    {
        public CustomFieldTypeEnum Type { get; set; }
        public int CustomFieldId { get; set; }

        /// <summary>
        /// Title is required and may be at most 256 characters. AllowHtml lets markup pass ASP.NET
        /// request validation for this property; without it, a post containing markup would be
        /// rejected.
        /// </summary>
        [Required]
        [Display(Name = "Title", ResourceType = typeof(Localization))]
        [StringLength(256)]
        [AllowHtml]
        public string OperatorTitle { get; set; }

        [Display(Name = "Required", ResourceType = typeof(Localization))]
        public bool OperatorRequired { get; set; }

        [Display(Name = "Visible", ResourceType = typeof(Localization))]
        public bool EndUserVisible { get; set; }

        [Display(Name = "Title", ResourceType = typeof(Localization))]
        [StringLength(256)]
        [AllowHtml]
        public string EndUserTitle { get; set; }

        [Display(Name = "Editable", ResourceType = typeof(Localization))]
        public bool EndUserEditable { get; set; }

        [Display(Name = "Description_optional", ResourceType = typeof(Localization))]
        public string EndUserDescription { get; set; }

        [Display(Name = "Required", ResourceType = typeof(Localization))]
        public bool EndUserRequired { get; set; }

        /// <summary>
        /// Required and limited to 256 characters. These attributes apply to every derived model,
        /// not only to fields of the RegularExpression type.
        /// </summary>
        [Display(Name = "RegularExpression", ResourceType = typeof(Localization))]
        [Required]
        [StringLength(256)]
        public string RegularExpression { get; set; }



        [Display(Name = "CustomFieldModel_AddSelectItem", ResourceType = typeof(Localization))]
        public bool AddPleaseSelectItem { get; set; }

        /// <summary>
        /// Parameterless constructor for model binding. Type keeps the enum's default value.
        /// </summary>
        public CustomFieldModel()
        {

        }

        public CustomFieldModel(CustomFieldTypeEnum type)
        {
            this.Type = type;
            SetLocalizedName();
        }
        /// <summary>
        /// Returns the resource text for the current Type from GlobalResources.CustomFields, or an
        /// empty string for any value not listed. It only returns the text and assigns no property.
        /// It reads Type, so it gives a meaningful result only after Type is set.
        /// </summary>
        public string SetLocalizedName()
        {
            switch(Type)
            {
                case CustomFieldTypeEnum.Decimal:
                    return GlobalResources.CustomFields.Decimal;
                case CustomFieldTypeEnum.DropDown:
                    return GlobalResources.CustomFields.DropDownList;
                case CustomFieldTypeEnum.CheckBox: return GlobalResources.CustomFields.Checkbox;
                case CustomFieldTypeEnum.MultiLine: return GlobalResources.CustomFields.MultiLineText;
                case CustomFieldTypeEnum.Numeric: return GlobalResources.CustomFields.Numeric;
                case CustomFieldTypeEnum.RegularExpression: return GlobalResources.CustomFields.RegularExpression;
                case CustomFieldTypeEnum.Textbox: return GlobalResources.CustomFields.Text;
                case CustomFieldTypeEnum.Priority: return GlobalResources.CustomFields.Priority;
                case CustomFieldTypeEnum.Date: return GlobalResources.CustomFields.Date;
                case CustomFieldTypeEnum.Time: return GlobalResources.CustomFields.Time;
                case CustomFieldTypeEnum.Url: return GlobalResources.CustomFields.Url;
                default: return string.Empty;
            }
        }
    }

    public class CustomDropDownFieldModel : CustomFieldModel
    {
        public List<DropDownItemModel> items { get; set; }

        /// <summary>
        /// Chains to the base constructor with DropDown, so Type is fixed. The list is created here
        /// so that LoadItems and views can add to it without a null check.
        /// </summary>
        public CustomDropDownFieldModel() : base(CustomFieldTypeEnum.DropDown)
        {
            if(items == null)
            {
                items = new List<DropDownItemModel>();
            }
        }

        /// <summary>
        /// Appends one DropDownItemModel per entity, copying Id, Text, Tag and Order, in input
        /// order. Existing items are kept, so a second call with the same list adds them twice. A
        /// null argument throws NullReferenceException from the foreach.
        /// </summary>
        public void LoadItems(List<CustomFieldItem> items_to_load)
        {
            foreach(CustomFieldItem item in items_to_load)
            {
                items.Add(new DropDownItemModel { ID = item.Id, Title = item.Text, Tag = item.Tag, Order = item.Order });
            }
        }
    }

    public class DropDownItemModel
    {
        [Display(Name = "DropDownItemTitle", ResourceType = typeof(Localization))]
        public string Title { get; set; }

        [Display(Name = "Tag", ResourceType = typeof(Localization))]
        public string Tag { get; set; }

        public int Order { get; set; }

        public int ID { get; set; }
    }

    public class PriorityFieldModel : CustomFieldModel
    {
        public bool Use5Options { get; set; }

        /// <summary>
        /// Fixes Type to Priority through the base constructor. Use5Options keeps its default of
        /// false.
        /// </summary>
        public PriorityFieldModel() : base(CustomFieldTypeEnum.Priority)
        {
        }
    }
}

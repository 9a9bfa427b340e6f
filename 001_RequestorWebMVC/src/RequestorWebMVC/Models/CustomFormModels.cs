/*
 * View models for the custom-form editor. CustomFormModel carries a form's name, description,
 * visibility flags and layout template, together with its fields. It also holds the ids chosen for
 * services, groups, customers and users, and the option lists a view offers for them.
 * CustomFormNewModel describes one field placed on a form: its type, position, validation and text
 * settings, an optional parent field and default-value parent, and its items. CustomFormListModel
 * wraps a list of CustomFormResult for an index view.
 */
using Requestor.Application.Core.Config;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using RequestorWebMVC.Models.Extensions;
using RequestorWebMVC.Controllers;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;
using Requestor.Application.Interfaces;
using System.Web.Mvc;
using Requestor.Application.Core.Localization;

namespace RequestorWebMVC.Models
{
    public class CustomFormListModel
    {
        public List<CustomFormResult> CustomForms;
    }

    public class CustomFormModel
    {
        /// <summary>
        /// Creates every id and selection list empty, so a view can enumerate them and the binder
        /// can append without null checks. The option-list fields OperatorGroups, InternalGroups,
        /// Customers and Users are not created here and stay null until something fills them.
        /// </summary>
        public CustomFormModel()
        {
            CustomFormFields = new List<CustomFormField>();
            SelectedServices = new List<SelectedServiceAndManagements>();
            OperatorGroupsIds = new List<int>();
            InternalGroupsIds = new List<int>();
            CustomersIds = new List<int>();
            UsersProviderKeys = new List<string>();
        }

        public string Session_id { get; set; }

        /// <summary>
        /// The label and the required-message come from ModelResources.CustomFormModels. AllowHtml
        /// exempts this value from request validation, so markup can be posted.
        /// </summary>
        [Display(Name = nameof(Name), ResourceType = typeof(ModelResources.CustomFormModels))]
        [Required(ErrorMessageResourceName = "NameRequired", ErrorMessageResourceType = typeof(ModelResources.CustomFormModels))]
        
        [StringLength(256)]
        [AllowHtml]
        public string Name { get; set; }

        [Display(Name = nameof(Description), ResourceType = typeof(ModelResources.CustomFormModels))]
        
        [AllowHtml]
        public string Description { get; set; }

        [Display(Name = nameof(OperatorsOnly), ResourceType = typeof(ModelResources.CustomFormModels))]
       
        public bool OperatorsOnly { get; set; }
        [Display(Name = nameof(SetVisibility), ResourceType = typeof(ModelResources.CustomFormModels))]
        public bool SetVisibility { get; set; }

        public List<CustomFormField> CustomFormFields { get; set; }
        public List<SelectedServiceAndManagements> SelectedServices { get; set; }
        public string ServiceTreeId { get; set; }
        /// <summary>
        /// Posted selections are bound into these id lists. The option lists OperatorGroups,
        /// InternalGroups, Customers and Users are separate and are not filled from the post.
        /// </summary>
        [Display(Name = "Operátorské skupiny")]
        
        public List<int> OperatorGroupsIds { get; set; }
        [Display(Name = "Interní skupiny")]
        
        public List<int> InternalGroupsIds { get; set; }

        [Display(Name = "Zákazníci")]
        public List<int> CustomersIds { get; set; }

        [Display(Name = "Uživatelé individuálně")]
        public List<string> UsersProviderKeys { get; set; }

        /// <summary>
        /// Declared as public fields, not properties, so the default MVC model binder does not bind
        /// them. After a post they are null unless code sets them again before the view is shown
        /// once more.
        /// </summary>
        public List<UserGroupsAjaxSelect2SelectListItem> OperatorGroups;

        public List<UserGroupsAjaxSelect2SelectListItem> InternalGroups;

        public List<ExtendedSelectListItem> Customers;

        public List<SelectListItem> Users;

        /// <summary>
        /// Accepts HTML through request validation. Because it is a property, it is bound on post,
        /// unlike the option-list fields.
        /// </summary>
        [AllowHtml]
        public string HiddenLayoutTemplate { get; set; }

        [Display(Name = nameof(CustomLayout), ResourceType = typeof(ModelResources.CustomFormModels))]
        public bool CustomLayout { get; set; }

        /// <summary>
        /// Initialized inline, so it is never null after construction, unlike the other option-list
        /// fields.
        /// </summary>
        public List<ServiceTreeDropDownListItem> ServiceTree = new List<ServiceTreeDropDownListItem>();
    }

    public class CustomFormNewModel
    {

        public int Id { get; set; }

        public int CustomFormId { get; set; }

        public CustomForm CustomForm { get; set; }

        public bool Disabled { get; set; }

        public CustomFieldTypeEnum Type { get; set; }

        public int Index { get; set; }

        /// <summary>
        /// Title is required and limited to 256 characters. Its label and error text come from
        /// ModelResources.CustomFormNewModel.
        /// </summary>
        [Display(Name = nameof(Title), ResourceType = typeof(ModelResources.CustomFormNewModel))]
        [Required(ErrorMessageResourceName = "TitleRequired", ErrorMessageResourceType = typeof(ModelResources.CustomFormNewModel))]
        [StringLength(256)]
        public string Title { get; set; }

        [Display(Name = nameof(Required), ResourceType = typeof(ModelResources.CustomFormNewModel))]
        public bool Required { get; set; }

        [Display(Name = nameof(RequiredWhenFinished), ResourceType = typeof(ModelResources.CustomFormNewModel))]
        public bool RequiredWhenFinished { get; set; }

        [Display(Name = nameof(AllowEditingByOperatorsOnly), ResourceType = typeof(ModelResources.CustomFormNewModel))]
        public bool AllowEditingByOperatorsOnly { get; set; }

        [Display(Name = nameof(Description), ResourceType = typeof(ModelResources.CustomFormNewModel))]
        public string Description { get; set; }

        [Display(Name = nameof(PlaceHolderText), ResourceType = typeof(ModelResources.CustomFormNewModel))]
        [StringLength(256)]
        public string PlaceHolderText { get; set; }

        [Display(Name = nameof(AddPleaseSelect), ResourceType = typeof(ModelResources.CustomFormNewModel))]
        public bool AddPleaseSelect { get; set; }

        public List<SelectListItem> CustomFormFields { get; set; }
        /// <summary>
        /// Nullable, so a field without a parent carries null here. CustomFormFieldParent can hold
        /// the loaded entity alongside the id.
        /// </summary>
        public int? CustomFormFieldParentId { get; set; }

        public CustomFormField CustomFormFieldParent { get; set; }

        [Display(Name = nameof(RegularExpression), ResourceType = typeof(ModelResources.CustomFormNewModel))]
        [StringLength(256)]
        public string RegularExpression { get; set; }
        public ICollection<CustomFormFieldItem> CustomFormFieldItems { get; set; }

        public List<CustomFormFieldItem> CustomFormFieldParentItems { get; set; }

        public int? CustomFormFieldIndex { get; set; }
        public int? CustomFormDefaultValueParentId { get; set; }

        public CustomFormField CustomFormDefaultValueParent { get; set; }

        public int? DefaultValueParent { get; set; }

        public bool ReadOnly { get; set; }

        [Display(Name = nameof(NewPage), ResourceType = typeof(ModelResources.CustomFormNewModel))]
        public bool NewPage { get; set; }
    }

    
}

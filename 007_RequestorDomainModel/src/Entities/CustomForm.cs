/*
 * Entity Framework entities for configurable forms. A CustomForm owns CustomFormField rows through
 * the required CustomFormId key and links to services, operator and internal groups, customers and
 * automation records through navigation collections. Fields can nest through a nullable
 * self-referencing parent key, and each field owns its own item list. Display and validation
 * attributes on the field take their labels and the title-required message from the Localization
 * resource class.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Requestor.Domain;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Enumerations;

namespace Requestor.Domain.Model.Entities
{
    /// <summary>
    /// Form definition; only Name is required, and it is capped at 256 characters.
    /// </summary>
    public class CustomForm : EntityBase
    {
        [Key]
        public int Id { get; set; }

        public bool Disabled { get; set; }

        [Required]
        [MaxLength(256)]
        public string Name { get; set; }

        public string Description { get; set; }

        public bool OperatorsOnly { get; set; }

        public bool SetVisibility { get; set; }

        public bool CustomLayout { get; set; }

        public string LayoutTemplate { get; set; }

        public virtual ICollection<CustomFormServiceLayout> CustomFormServices { get; set; }

        public virtual ICollection<CustomFormField> CustomFormFields { get; set; }

        public virtual ICollection<OperatorGroup> OperatorGroups { get; set; }
        
        public virtual ICollection<InternalGroup> InternalGroups { get; set; }

        public virtual ICollection<Customer> Customers { get; set; }

        public virtual ICollection<AutomationEventLog> AutomationEventLogs { get; set; }

        public virtual ICollection<AutomationEventAction> AutomationEventActions { get; set; }

        public virtual string Users { get; set; }
    }

    /// <summary>
    /// One field on a form. Because CustomFormId is a non-nullable int, every field row must belong
    /// to exactly one form.
    /// </summary>
    public class CustomFormField : EntityBase
    {
        [Key]
        public int Id { get; set; }

        [ForeignKey("CustomForm")]
        public int CustomFormId { get; set; }
        public virtual CustomForm CustomForm { get; set; }

        public bool Disabled { get; set; }

        public CustomFieldTypeEnum Type { get; set; }

        public int Index { get; set; }

        /// <summary>
        /// Title is both required and capped at 256 characters. A missing title reports the
        /// TitleRequired text from Localization instead of a fixed message.
        /// </summary>
        [Display(Name = "Title", ResourceType = typeof(Localization))]
        [Required(ErrorMessageResourceName = "TitleRequired", ErrorMessageResourceType = typeof(Localization))]
        [MaxLength(256)]
        public string Title { get; set; }

        [Display(Name = "Required", ResourceType = typeof(Localization))]
        public bool Required { get; set; }

        [Display(Name = "RequiredWhenFinished", ResourceType = typeof(Localization))]
        public bool RequiredWhenFinished { get; set; }

        public bool AllowEditingByOperatorsOnly { get; set; }

        [Display(Name = "Description", ResourceType = typeof(Localization))]
        public string Description { get; set; }

        [Display(Name = "PlaceHolderText", ResourceType = typeof(Localization))]
        [MaxLength(256)]
        public string PlaceHolderText { get; set; }

        [Display(Name = "AddPleaseSelect", ResourceType = typeof(Localization))]
        public bool AddPleaseSelect { get; set; }

        /// <summary>
        /// A null parent id marks a top-level field. A non-null id points at another field of this
        /// same type, and CustomFormFieldChildren is the inverse side of that link.
        /// </summary>
        [ForeignKey("CustomFormFieldParent")]
        public int? CustomFormFieldParentId { get; set; }
        public virtual CustomFormField CustomFormFieldParent { get; set; }

        public virtual List<CustomFormField> CustomFormFieldChildren { get; set; }

        [Display(Name = "RegularExpression", ResourceType = typeof(Localization))]
        [MaxLength(256)]
        public string RegularExpression { get; set; }

        public virtual ICollection<CustomFormFieldItem> CustomFormFieldItems { get; set; }

        public bool ReadOnly { get; set; }

        public bool NewPage { get; set; }

        /// <summary>
        /// These two values are NotMapped, so they live only on the in-memory object and are gone
        /// once the entity is reloaded from the database.
        /// </summary>
        [NotMapped]
        public int? CustomFormFieldIndex { get; set; }

        [NotMapped]
        public int? DefaultValueParent { get; set; }
    }
}

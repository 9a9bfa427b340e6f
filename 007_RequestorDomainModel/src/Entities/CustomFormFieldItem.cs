/*
 * Describes one selectable item of a custom form field, with a title, a disabled flag and an Index
 * column. An item can be nested under a parent item through a self-referencing foreign key. It
 * also refers to other items as default sources and targets, and links back to approvals and to
 * the stored ticket values that pick it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class CustomFormFieldItem : EntityBase
    {
        [Key]
        public int Id { get; set; }

        [ForeignKey("CustomFormField")]
        public int CustomFormFieldId { get; set; }
        public virtual CustomFormField CustomFormField { get; set; }


        /// <summary>
        /// Null makes the item top-level; otherwise it points at another row of this same table.
        /// </summary>
        [ForeignKey("CustomFormFieldItemParent")]
        public int? CustomFormFieldItemParentId { get; set; }
        public virtual CustomFormFieldItem CustomFormFieldItemParent { get; set; }
        public virtual List<CustomFormFieldItem> DependentsCustomFormFieldItems { get; set; }

        public virtual ICollection<CustomFormFieldItem> CustomFormFieldItemTargetDefaults { get; set; }
        public virtual ICollection<CustomFormFieldItem> CustomFormFieldItemSourceDefaults { get; set; }

        public bool Disabled { get; set; }
        [Index]
        public int Index { get; set; }

        [Required, MaxLength(4096)]
        public string Title { get; set; }

        public bool DefaultValueBoolean { get; set; }

        /// <summary>
        /// Přebývající prvek CustomFormFieldItem po Synchronize.
        /// Označuje Id prvku (na serveru), kterému se má nastavit daná hodnota.
        /// </summary>
        [NotMapped]
        public int? CustomFormFieldItemIndex { get; set; }

        /// <summary>
        /// Not mapped to a column, so the list exists only on the in-memory instance and is not
        /// stored when the entity is saved.
        /// </summary>
        [NotMapped]
        public List<int> DefaultValues { get; set; }

        public virtual ICollection<Approval> Approvals { get; set; }
        public virtual ICollection<CustomFormFieldItemData> CustomFormFieldItemInTickets { get; set; }
        public virtual ICollection<CustomFormFieldData> CustomFormFieldInTickets { get; set; }
    }
}

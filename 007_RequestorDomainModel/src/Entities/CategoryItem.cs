/*
 * A value inside a category that can sit under a parent item of the same type, forming a tree,
 * with a display color, order and folder flag. It links to the tickets, call sessions, service
 * layouts, automation actions and portal items that use it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class CategoryItem : EntityBase
    {
        [Key]
        public int Id { get; set; }

        [Required]
        [MaxLength(256)]
        public string Name { get; set; }

        [ForeignKey(nameof(Category))]
        public int CategoryId { get; set; }

        /// <summary>
        /// A null ParentId marks a top-level item. Parent and Children are the two ends of this
        /// self-reference.
        /// </summary>
        [ForeignKey(nameof(Parent))]
        public int? ParentId { get; set; }

        /// <summary>
        /// Free text of up to 32 characters, not checked as a color format here.
        /// </summary>
        [MaxLength(32)]
        public string Color { get; set; }

        public int Index { get; set; }

        public bool IsFolder { get; set; }

        public virtual Category Category { get; set; }

        public virtual CategoryItem Parent { get; set; }

        public virtual ICollection<CategoryItem> Children { get; set; }

        public virtual ICollection<Ticket> Tickets { get; set; }

        public virtual ICollection<CallSession> CallSessions { get; set; }

        public virtual ICollection<ServiceLayout> ServiceLayouts { get; set; }

        public virtual ICollection<AutomationEventAction> AutomationEventActions { get; set; }

        public virtual ICollection<PortalItem> PortalItems { get; set; }
    }
}

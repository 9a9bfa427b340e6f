/*
 * Inventory location entity forming a tree through a nullable parent id, each node carrying
 * contact and address details and the configuration items that reference it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class InventoryLocation : EntityBase
    {
        [Key]
        public int Id { get; set; }
        /// <summary>
        /// Null marks a top-level location; otherwise it points to another location, whose Children
        /// then include this one.
        /// </summary>
        [ForeignKey("Parent")]
        public int? ParentId { get; set; }
        public virtual InventoryLocation Parent { get; set; }
        public virtual ICollection<InventoryLocation> Children { get; set; }
        public virtual ICollection<ConfigurationItem> Items { get; set; }
        [Required]
        public string Name { get; set; }
        /// <summary>
        /// All contact and address fields are optional free text; only Name is required.
        /// </summary>
        public string PrimaryContact { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string Street { get; set; }
        public string City { get; set; }  
        public string CountryCode { get; set; }
        public string ZipCode { get; set; }
        public string Description { get; set; }

    }
}

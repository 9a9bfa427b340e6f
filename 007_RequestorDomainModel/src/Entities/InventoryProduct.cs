/*
 * Inventory product entity that belongs to one category and links to vendors through price-bearing
 * relationship rows.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class InventoryProduct : EntityBase
    {
        [Key]
        public int Id { get; set; }

        [Required]
        public string Name { get; set; }
        public string Producer { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// Non-nullable, so a product cannot exist without a category.
        /// </summary>
        [ForeignKey("Category")]
        public int CategoryId { get; set; }
        public virtual InventoryCategory Category { get; set; }
        public virtual ICollection<InventoryProductAndVendorRelationship> Vendors { get; set; }
    }
}

/*
 * Holds one item of a product field, with a required title of up to 255 characters, which product
 * field values can point to.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class ProductFieldItem
    {
        public ProductFieldItem()
        {
            this.ProductFieldData = new HashSet<ProductFieldData>();
        }

        [Key]
        public int Id { get; set; }

        [Required]
        [MaxLength(255)]
        public string Title { get; set; }

        public int Index { get; set; }

        [ForeignKey("ProductField")]
        public int ProductFieldId { get; set; }

        public virtual ProductField ProductField { get; set; }

        /// <summary>
        /// Created empty in the constructor and settable only inside the class, so callers add to
        /// or remove from this set rather than replace it.
        /// </summary>
        public virtual ICollection<ProductFieldData> ProductFieldData { get; private set; }
    }
}

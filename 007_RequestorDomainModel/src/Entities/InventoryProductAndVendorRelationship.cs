/*
 * Join entity pairing a product with a vendor and carrying that vendor's price, optional year and
 * month, and a description.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class InventoryProductAndVendorRelationship : EntityBase
    {
        /// <summary>
        /// Composite key of product and vendor, so each pair can hold only one row and one price at
        /// a time.
        /// </summary>
        [Key, Column(Order = 0)]
        [ForeignKey("Product")]
        public int ProductId { get; set; }
        public virtual InventoryProduct Product { get; set; }

        [Key, Column(Order = 1)]
        [ForeignKey("Vendor")]
        public int VendorId { get; set; }
        public virtual InventoryVendor Vendor { get; set; }

        [Required]
        public double Price { get; set; }
        /// <summary>
        /// Year and Month are nullable, so either can be left unset on its own.
        /// </summary>
        public int? Year { get; set; }
        public int? Month { get; set; }
        public string Description { get; set; }
    }
}

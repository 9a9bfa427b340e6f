/*
 * Records one product item: the product it belongs to, an optional customer, the owning user, and
 * the users who created it and last changed it, with UTC timestamps. Its tickets and field values
 * sit in two sets that the constructor creates empty and that cannot be replaced from outside.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class ProductItem
    {
        public ProductItem()
        {
            Tickets = new HashSet<Ticket>();

            this.ProductFieldData = new HashSet<ProductFieldData>();
        }

        [Key]
        public int Id { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// ProductId is the third column of a three-column index ordered UserProviderKey,
        /// IsDisabled, ProductId. A query filtering on the user key, or on the user key and
        /// IsDisabled, can use the index's leading columns.
        /// </summary>
        [Index("IX_UserProviderKey_IsDisabled_ProductId", 3)]
        [ForeignKey("Product")]
        public int ProductId { get; set; }

        public virtual Product Product { get; set; }

        /// <summary>
        /// Nullable, so an item need not belong to a customer.
        /// </summary>
        [ForeignKey("Customer")]
        public int? CustomerId { get; set; }

        public virtual Customer Customer { get; set; }

        [Index("IX_UserProviderKey_IsDisabled_ProductId", 1)]
        [ForeignKey("User")]
        [MaxLength(184)]
        [Column(TypeName = "varchar")]
        public string UserProviderKey { get; set; }

        public virtual User User { get; set; }

        [ForeignKey("CreatedByUser")]
        [MaxLength(184)]
        [Column(TypeName = "varchar")]
        public string CreatedByUserProviderKey { get; set; }

        public virtual User CreatedByUser { get; set; }

        [ForeignKey("LastUpdatedByUser")]
        [MaxLength(184)]
        [Column(TypeName = "varchar")]
        public string LastUpdatedByUserProviderKey { get; set; }

        public virtual User LastUpdatedByUser { get; set; }

        public DateTime CreatedUtc { get; set; }

        public DateTime? LastUpdatedUtc { get; set; }

        [Index("IX_UserProviderKey_IsDisabled_ProductId", 2)]
        public bool IsDisabled { get; set; }

        public virtual ICollection<Ticket> Tickets { get; private set; }

        public virtual ICollection<ProductFieldData> ProductFieldData { get; private set; }
    }
}

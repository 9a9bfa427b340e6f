/*
 * Links a tag to a customer, with one row per pair, and records a required owner user key and a
 * UTC creation time.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class CustomerTag : EntityBase
    {
        [Key()]
        [Column(Order = 0)]
        [ForeignKey(nameof(Tag))]
        public int TagId { get; set; }
        [Key()]
        [Column(Order = 1)]
        [ForeignKey(nameof(Customer))]
        public int CustomerId { get; set; }

        [Required]
        [MaxLength(184)]
        [Column(TypeName = "varchar")]
        public string OwnerUserProviderKey { get; set; }
        /// <summary>
        /// The property is a non-nullable DateTime, so the column is not null with or without
        /// Required. Code creating the row must set the value explicitly.
        /// </summary>
        [Required]
        public DateTime CreationDateUtc { get; set; }

        public virtual Tag Tag { get; set; }
        public virtual Customer Customer { get; set; }
    }
}

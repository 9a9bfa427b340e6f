/*
 * Describes a vendor for inventory products: contact details, address and web data. Vendors link
 * to products through a relationship entity.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class InventoryVendor : EntityBase
    {
        [Key]
        public int Id { get; set; }

        [Required]
        public string Name { get; set; }

        [Required]
        public string ContactPerson { get; set; }

        public string Description { get; set; }

        [MaxLength(256)]
        public string Web { get; set; }

        [MaxLength(256)]
        public string StreetNo { get; set; }

        [MaxLength(256)]
        public string City { get; set; }

        [MaxLength(16)]
        public string PostalCode { get; set; }

        [MaxLength(3)]
        public string CountryCode { get; set; }

        /// <summary>
        /// Phones and Emails are single strings with no MaxLength, not collections.
        /// </summary>
        public string Phones { get; set; }

        public string Emails { get; set; }


        /// <summary>
        /// Links to products go through the InventoryProductAndVendorRelationship join entity,
        /// which can carry its own data.
        /// </summary>
        public virtual ICollection<InventoryProductAndVendorRelationship> Products { get; set; }
    }
}

/*
 * Carries a vendor between the vendor form and its actions; Name and ContactPerson are required,
 * and the web, address, postal code and country fields are limited by MaxLength, the country code
 * to three characters.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace RequestorWebMVC.Areas.Inventory.Models
{
    /// <summary>
    /// A vendor as the vendor form edits it; the phones and e-mails are stored joined by ";".
    /// </summary>
    public class VendorModel
    {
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

        public List<string> PhoneList { get; set; }

        public List<string> EmailList { get; set; }

        /// <summary>
        /// Both lists start empty rather than null, so a new vendor's phones and e-mails can be
        /// read or added to at once.
        /// </summary>
        public VendorModel()
        {
            PhoneList = new List<string>();
            EmailList = new List<string>();
        }
    }
}

using System.ComponentModel.DataAnnotations;
using Requestor.Domain.Model.Entities;

namespace RequestorWebMVC.Areas.Inventory.Models
{
    /// <summary>
    /// A location as the location form edits it. ParentId -1 stands for a top-level location.
    /// </summary>
    public class LocationModel
    {
        public int Id { get; set; }

        [Required]
        public string Name { get; set; }

        public int ParentId { get; set; }

        public string PrimaryContact { get; set; }

        public string Email { get; set; }

        public string Phone { get; set; }

        public string Street { get; set; }

        public string City { get; set; }

        public string CountryCode { get; set; }

        public string ZipCode { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// A root entry "-" whose Children are the top-level locations, for the parent picker.
        /// </summary>
        public InventoryLocation RootLocation { get; set; }
    }
}

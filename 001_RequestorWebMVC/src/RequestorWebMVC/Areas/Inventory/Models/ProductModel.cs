using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;
using Requestor.Domain.Model.Entities;

namespace RequestorWebMVC.Areas.Inventory.Models
{
    /// <summary>
    /// A product with its category and its vendors' offers. Relationships are the stored offers,
    /// SelectedVendors the offers posted by the form.
    /// </summary>
    public class ProductModel
    {
        public int Id { get; set; }

        [Required]
        public string Name { get; set; }

        public string Producer { get; set; }

        public string Description { get; set; }

        [Required]
        public int SelectedCategory { get; set; }

        public string CategoryName { get; set; }

        public List<SelectListItem> Categories { get; set; }

        public List<SelectListItem> Vendors { get; set; }

        public List<InventoryProductAndVendorRelationship> Relationships { get; set; }

        public List<SelectedVendors> SelectedVendors { get; set; }
    }
}

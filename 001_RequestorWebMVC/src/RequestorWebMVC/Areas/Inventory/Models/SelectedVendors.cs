namespace RequestorWebMVC.Areas.Inventory.Models
{
    /// <summary>
    /// A vendor's offer of a product as the product form posts it.
    /// </summary>
    public class SelectedVendors
    {
        public int VendorId { get; set; }

        public double Price { get; set; }

        public int? Year { get; set; }

        public int? Month { get; set; }

        public string Description { get; set; }
    }
}

namespace RequestorWebMVC.Areas.Inventory.Models
{
    /// <summary>
    /// One field offered as an export column. A product-and-vendor field has two choices:
    /// Selected exports the product, SelectedVendor the vendor.
    /// </summary>
    public class FieldItemValueExportModel
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public TypeEnum Type { get; set; }

        public bool Selected { get; set; }

        public bool SelectedVendor { get; set; }
    }
}

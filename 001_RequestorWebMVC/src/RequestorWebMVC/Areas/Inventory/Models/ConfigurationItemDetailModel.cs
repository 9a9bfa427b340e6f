using Requestor.Domain.Model.Entities;

namespace RequestorWebMVC.Areas.Inventory.Models
{
    /// <summary>
    /// The fields of one category (the item's type, then its parents) shown with the item's data.
    /// </summary>
    public class ConfigurationItemDetailModel
    {
        public InventoryCategory Category { get; set; }

        public ConfigurationItem Data { get; set; }
    }
}

using System.Collections.Generic;
using Requestor.Domain.Model.Entities;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// Info about configuration items for given ticket in form item.
    /// </summary>
    public class ConfigurationItemsInTicketModel
    {
        /// <summary>
        /// These are fields, not properties, so they are set in code and never by model binding.
        /// </summary>
        public InventoryCategory InventoryCategory;

        public List<ConfigurationItem> ConfigurationItems;
    }
}

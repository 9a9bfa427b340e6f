using System.Collections.Generic;
using Requestor.Domain.Model.Entities;

namespace RequestorWebMVC.Areas.Inventory.Models
{
    /// <summary>
    /// The location tree and the form for a new location.
    /// </summary>
    public class LocationListModel
    {
        public List<InventoryLocation> RootLocations { get; set; }

        public LocationModel LocationModel { get; set; }
    }
}

using System.Collections.Generic;
using Requestor.Domain.Model.Entities;

namespace RequestorWebMVC.Areas.Inventory.Models
{
    /// <summary>
    /// The impacts in the order of their Position.
    /// </summary>
    public class ImpactListModel
    {
        public List<InventoryImpact> InventoryImpacts { get; set; }
    }
}

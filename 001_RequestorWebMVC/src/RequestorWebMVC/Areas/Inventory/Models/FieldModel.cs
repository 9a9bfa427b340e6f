using System.Collections.Generic;
using Requestor.Domain.Model.Enumerations;

namespace RequestorWebMVC.Areas.Inventory.Models
{
    /// <summary>
    /// One field of a category in the category editor. A shared field (TypeField Custom) is
    /// given by Id; DatabaseId and DatabaseId2 are the field and category of a stored relation
    /// (DatabaseId 0 for a new one).
    /// </summary>
    public class FieldModel
    {
        public int Id { get; set; }

        public int DatabaseId { get; set; }

        public int DatabaseId2 { get; set; }

        public string Name { get; set; }

        public bool Required { get; set; }

        public TypeEnum TypeField { get; set; }

        public InventoryCategoryAndFieldTypeEnum TypeForSystem { get; set; }

        public List<Items> Values { get; set; }
    }
}

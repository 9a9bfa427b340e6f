using System.Collections.Generic;

namespace RequestorWebMVC.Areas.Inventory.Models
{
    /// <summary>
    /// The fields of one category (the item's type or one of its parents) in the item's form.
    /// </summary>
    public class FieldValueModel
    {
        public string Name { get; set; }

        public List<FieldItemValueModel> Items { get; set; }

        public FieldValueModel()
        {
            Items = new List<FieldItemValueModel>();
        }
    }
}

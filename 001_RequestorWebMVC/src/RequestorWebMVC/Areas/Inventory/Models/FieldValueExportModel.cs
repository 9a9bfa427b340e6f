using System.Collections.Generic;

namespace RequestorWebMVC.Areas.Inventory.Models
{
    /// <summary>
    /// The fields of one category (or one of its parents) offered as export columns.
    /// </summary>
    public class FieldValueExportModel
    {
        public List<FieldItemValueExportModel> Items { get; set; }

        public FieldValueExportModel()
        {
            Items = new List<FieldItemValueExportModel>();
        }
    }
}

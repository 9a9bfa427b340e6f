using System.Collections.Generic;

namespace RequestorWebMVC.Areas.Inventory.Models
{
    /// <summary>
    /// The column chosen for each field of one category in the CSV import.
    /// </summary>
    public class CategorySettingModel
    {
        public int CategoryId { get; set; }

        public List<ColumnSettingModel> Columns { get; set; }

        public CategorySettingModel()
        {
            Columns = new List<ColumnSettingModel>();
        }
    }
}

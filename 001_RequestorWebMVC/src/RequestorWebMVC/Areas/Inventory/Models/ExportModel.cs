using System.Collections.Generic;
using System.Web.Mvc;

namespace RequestorWebMVC.Areas.Inventory.Models
{
    /// <summary>
    /// The CSV export form: the category whose configuration items are exported and the
    /// columns chosen, the basic ones as flags and the category fields in FieldValues.
    /// </summary>
    public class ExportModel
    {
        public List<SelectListItem> Categories { get; set; }

        public int CategoryId { get; set; }

        public bool Name { get; set; }

        public bool Impact { get; set; }

        public bool Location { get; set; }

        public bool Description { get; set; }

        public List<FieldValueExportModel> FieldValues { get; set; }

        public ExportModel()
        {
            FieldValues = new List<FieldValueExportModel>();
        }
    }
}

using System.Collections.Generic;
using System.Web.Mvc;

namespace RequestorWebMVC.Areas.Inventory.Models
{
    /// <summary>
    /// The first step of the CSV import: the uploaded file (by its identifier), the category the
    /// rows go to and how the file is read. Kept in the session for the next steps.
    /// </summary>
    public class InventoryImportModel
    {
        public string IdentifierForAsyncAttachments { get; set; }

        public List<SelectListItem> Categories { get; set; }

        public int CategoryId { get; set; }

        /// <summary>
        /// The first line holds the column names.
        /// </summary>
        public bool HaveHeader { get; set; }

        /// <summary>
        /// 1 comma, 2 semicolon, 3 space, 4 dot, 5 colon, 6 tab, 7 MySeparator.
        /// </summary>
        public int SelectedSeparator { get; set; }

        public string MySeparator { get; set; }
    }
}

/*
 * Builds the jqGrid definition for the product list: a hidden Id key, Name, Category and Producer
 * columns that the search toolbar filters, and an Actions column that can be neither sorted nor
 * searched. The grid exists only once CreateGrid has run, so ProductsGrid stays null until a
 * caller invokes it. Paging is 20 rows, first sorted by Id.
 */
using System.Collections.Generic;
using System.Web.Mvc;
using System.Web.UI.WebControls;
using Trirand.Web.Mvc;

namespace RequestorWebMVC.Areas.Inventory.Models
{
    /// <summary>
    /// The grid of products; its DataField names are the properties of the rows ProductsData
    /// binds. Categories lists the category names (as values too).
    /// </summary>
    public class ProductsModel
    {
        /// <summary>
        /// Null until CreateGrid is called.
        /// </summary>
        public JQGrid ProductsGrid { get; set; }

        public List<SelectListItem> Categories { get; set; }

        /// <summary>
        /// Each call builds a new grid, so settings made on an earlier ProductsGrid are lost.
        /// </summary>
        public void CreateGrid()
        {
            // Category is searched with a drop-down and IsEqualTo, so a choice matches only rows
            // whose category text is exactly that value, while Name and Producer match any
            // substring; the widths add up to 100.
            ProductsGrid = new JQGrid
            {
                Columns = new List<JQGridColumn>()
                {
                    new JQGridColumn { DataField = "Id", PrimaryKey = true, Editable = false, Visible = false, Searchable = false },
                    new JQGridColumn { DataField = "Name", HeaderText = "Name", Editable = false, Width = 40, DataType = typeof(string), SearchToolBarOperation = SearchOperation.Contains },
                    new JQGridColumn { DataField = "Category", HeaderText = "Category", Editable = false, Width = 25, DataType = typeof(string), SearchType = SearchType.DropDown, SearchToolBarOperation = SearchOperation.IsEqualTo },
                    new JQGridColumn { DataField = "Producer", HeaderText = "Producer", Editable = false, Width = 25, DataType = typeof(string), SearchToolBarOperation = SearchOperation.Contains },
                    new JQGridColumn { DataField = "Actions", HeaderText = "", Editable = false, Width = 10, Sortable = false, Searchable = false }
                },
                AutoWidth = true,
                Height = Unit.Percentage(100)
            };

            ProductsGrid.ToolBarSettings.ShowRefreshButton = true;
            ProductsGrid.ToolBarSettings.ShowSearchToolBar = true;
            // The first sort is on the hidden Id column.
            ProductsGrid.SortSettings.InitialSortColumn = "Id";
            ProductsGrid.PagerSettings.PageSize = 20;
        }
    }
}

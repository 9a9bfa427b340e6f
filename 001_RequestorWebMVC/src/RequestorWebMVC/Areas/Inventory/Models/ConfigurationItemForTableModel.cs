/*
 * Builds the jqGrid that the item list page shows and that ConfigurationItemsData builds again for
 * each data request. CreateGrid must run before the grid is used, as the property stays null until
 * then.
 */
using System.Collections.Generic;
using System.Web.UI.WebControls;
using Trirand.Web.Mvc;

namespace RequestorWebMVC.Areas.Inventory.Models
{
    /// <summary>
    /// The grid of the items of the chosen category (_TableFields); its DataField names are the
    /// properties of the rows ConfigurationItemsData binds, Actions is filled by the page.
    /// </summary>
    public class ConfigurationItemForTableModel
    {
        public JQGrid ConfigurationItemsGrid { get; set; }

        public void CreateGrid()
        {
            // The hidden Id column is the key; Name and Category search by substring from the
            // toolbar; Actions can be neither sorted nor searched.
            ConfigurationItemsGrid = new JQGrid
            {
                Columns = new List<JQGridColumn>()
                {
                    new JQGridColumn { DataField = "Id", PrimaryKey = true, Editable = false, Visible = false, Searchable = false },
                    new JQGridColumn { DataField = "Name", HeaderText = LocalResources.Inventory.ConfigurationItem.New.Item, Editable = false, Width = 40, DataType = typeof(string), SearchToolBarOperation = SearchOperation.Contains },
                    new JQGridColumn { DataField = "Category", HeaderText = LocalResources.Inventory.ConfigurationItem.New.Type, Editable = false, Width = 25, DataType = typeof(string), SearchToolBarOperation = SearchOperation.Contains },
                    new JQGridColumn { DataField = "Actions", HeaderText = "", Editable = false, Width = 20, Sortable = false, Searchable = false }
                },
                AutoWidth = true,
                Height = Unit.Percentage(100)
            };

            // Rows start sorted by Id, twenty to a page, with a refresh button and a search row.
            ConfigurationItemsGrid.ToolBarSettings.ShowRefreshButton = true;
            ConfigurationItemsGrid.ToolBarSettings.ShowSearchToolBar = true;
            ConfigurationItemsGrid.SortSettings.InitialSortColumn = "Id";
            ConfigurationItemsGrid.PagerSettings.PageSize = 20;
        }
    }
}

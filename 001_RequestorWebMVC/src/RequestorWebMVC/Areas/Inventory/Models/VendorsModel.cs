/*
 * Defines the vendor grid in the constructor, so every new VendorsModel carries a ready grid with
 * no further call, unlike ProductsModel. It shows a hidden Id key, then name, contact person,
 * e-mails, phones and web address, each searched by substring, and an Actions column that can be
 * neither sorted nor searched; the toolbar offers refresh and search, with 20 rows per page first
 * sorted by Id.
 */
using System.Collections.Generic;
using System.Web.UI.WebControls;
using Trirand.Web.Mvc;

namespace RequestorWebMVC.Areas.Inventory.Models
{
    /// <summary>
    /// The grid of vendors; its DataField names are the properties of the rows VendorsData binds.
    /// </summary>
    public class VendorsModel
    {
        public JQGrid VendorsGrid { get; set; }

        public VendorsModel()
        {
            // The web column's DataField is "www", not VendorModel's Web, and Emails and
            // Telephones are single strings rather than VendorModel's lists, so the bound rows
            // must expose those exact names.
            VendorsGrid = new JQGrid
            {
                Columns = new List<JQGridColumn>()
                {
                    new JQGridColumn { DataField = "Id", PrimaryKey = true, Editable = false, Visible = false, Searchable = false },
                    new JQGridColumn { DataField = "Name", HeaderText = "Name", Editable = false, Width = 30, DataType = typeof(string), SearchToolBarOperation = SearchOperation.Contains },
                    new JQGridColumn { DataField = "ContactPerson", HeaderText = "Contact person", Editable = false, Width = 20, DataType = typeof(string), SearchToolBarOperation = SearchOperation.Contains },
                    new JQGridColumn { DataField = "Emails", HeaderText = "E-mails", Editable = false, Width = 20, DataType = typeof(string), SearchToolBarOperation = SearchOperation.Contains },
                    new JQGridColumn { DataField = "Telephones", HeaderText = "Phones", Editable = false, Width = 15, DataType = typeof(string), SearchToolBarOperation = SearchOperation.Contains },
                    new JQGridColumn { DataField = "www", HeaderText = "Web", Editable = false, Width = 15, DataType = typeof(string), SearchToolBarOperation = SearchOperation.Contains },
                    new JQGridColumn { DataField = "Actions", HeaderText = "", Editable = false, Width = 10, Sortable = false, Searchable = false }
                },
                AutoWidth = true,
                Height = Unit.Percentage(100)
            };

            VendorsGrid.ToolBarSettings.ShowRefreshButton = true;
            VendorsGrid.ToolBarSettings.ShowSearchToolBar = true;
            VendorsGrid.SortSettings.InitialSortColumn = "Id";
            // Twenty rows per page.
            VendorsGrid.PagerSettings.PageSize = 20;
        }
    }
}

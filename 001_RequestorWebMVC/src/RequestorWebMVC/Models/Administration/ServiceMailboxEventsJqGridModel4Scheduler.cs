/*
 * Builds, in its constructor, a Trirand jqGrid definition that lists service mailbox events for
 * the scheduler. The grid has a hidden Id key column, a creation time column and a message column.
 * It shows a refresh button and a filter toolbar, starts sorted newest first and shows 20 rows per
 * page.
 */
using LinqKit;
using System;
using System.Collections.Generic;
using System.Web;
using Resources;
using System.Web.UI.WebControls;
using Trirand.Web.Mvc;
using SortDirection = Trirand.Web.Mvc.SortDirection;
using TextAlign = Trirand.Web.Mvc.TextAlign;

namespace RequestorWebMVC.Models.Administration
{
    public class ServiceMailboxEventsJqGridModel4Scheduler
    {
        public JQGrid ServiceMailboxEventsGrid { get; set; }

        public ServiceMailboxEventsJqGridModel4Scheduler()
        {           
            // CreatedUTC is sent as an ISO 8601 round-trip string ("O") so the client-side
            // jqgridDateTimeUtc2LocalFormatter can turn it into local time. Message is the one
            // searchable column, and it matches on Contains.
            ServiceMailboxEventsGrid = new JQGrid
            {
                Columns = new List<JQGridColumn>()
                {                       
                    new JQGridColumn() 
                    { 
                        // Marked as the primary key so rows have an identity, but it is hidden,
                        // has zero width and cannot be searched.
                        DataField = "Id", 
                        PrimaryKey = true, 
                        Editable = false, 
                        Width = 0, 
                        Visible = false,
                        Searchable = false,
                        TextAlign = TextAlign.Center
                    },                    
                    new JQGridColumn() 
                    { 
                        DataField = "CreatedUTC", 
                        HeaderText = ModelResources.Administration.SchedulerModels.Created,                         
                        Editable = false, 
                        Width = 20, 
                        Searchable = false,
                        SearchType = Trirand.Web.Mvc.SearchType.DropDown,
                        DataType = typeof(DateTime),
                        Formatter = new CustomFormatter { FormatFunction = "jqgridDateTimeUtc2LocalFormatter" },
                        DataFormatString = "{0:O}",
                    },
                    new JQGridColumn() 
                    { 
                        DataField = "Message",
                        HeaderText = ModelResources.Administration.SchedulerModels.Message, 
                        Editable = false, 
                        Width = 80,
                        Searchable = true,
                        SearchType = Trirand.Web.Mvc.SearchType.DropDown,
                        DataType = typeof(string),
                        SearchToolBarOperation = SearchOperation.Contains
                    },
                },
                AutoWidth = true,
                Height = Unit.Percentage(100)
            };

            // The toolbar is the only filter UI because the separate search button is hidden.
            // Since only Message is searchable, it is the only column that can be filtered.
            ServiceMailboxEventsGrid.ToolBarSettings.ShowRefreshButton = true;
            ServiceMailboxEventsGrid.ToolBarSettings.ShowSearchToolBar = true;
            ServiceMailboxEventsGrid.ToolBarSettings.ShowSearchButton = false;
            
            // The sort column name has to match a DataField. Descending on CreatedUTC puts the
            // newest event first.
            ServiceMailboxEventsGrid.SortSettings.InitialSortColumn = "CreatedUTC";
            ServiceMailboxEventsGrid.SortSettings.InitialSortDirection = SortDirection.Desc;
           
            // The grid requests and shows 20 events per page.
            ServiceMailboxEventsGrid.PagerSettings.PageSize = 20;
        }                    
    }
}

// Stand-in for Trirand jqSuite's MVC helper (Html.Trirand().JQGrid(grid, id)): writes the table, the
// pager and the script that turns them into a jqGrid reading its rows from the grid's DataUrl.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;

namespace Trirand.Web.Mvc
{
    /// <summary>
    /// Builds, for a grid and an element id, an empty table, a pager div whose id is the given id
    /// plus "_pager", and an inline script that, once the document is ready, turns the table into a
    /// jqGrid. The grid pages JSON rows by GET from DataUrl and gets one colModel entry per column,
    /// an optional initial sort and height, and a navGrid without edit, add or delete buttons. Js
    /// encodes every string literal as a quoted JavaScript string.
    /// </summary>
    public static class TrirandHtmlExtensions
    {
        public static TrirandHelper Trirand(this HtmlHelper htmlHelper)
        {
            return new TrirandHelper(htmlHelper);
        }
    }

    public class TrirandHelper
    {
        private readonly HtmlHelper _htmlHelper;

        public TrirandHelper(HtmlHelper htmlHelper)
        {
            _htmlHelper = htmlHelper;
        }

        public MvcHtmlString JQGrid(JQGrid grid, string id)
        {
            var pagerId = id + "_pager";
            var columns = grid.Columns;
            var initialSort = grid.SortSettings.InitialSortColumn;

            var options = new List<string>
            {
                "url:" + Js(grid.DataUrl),
                "datatype:'json'",
                "mtype:'GET'",
                "colNames:[" + String.Join(",", columns.Select(c => Js(c.HeaderText ?? c.DataField))) + "]",
                "colModel:[" + String.Join(",", columns.Select(ColumnModel)) + "]",
                "rowNum:" + grid.PagerSettings.PageSize.ToString(CultureInfo.InvariantCulture),
                "pager:" + Js("#" + pagerId),
                "viewrecords:true",
                "autowidth:" + (grid.AutoWidth ? "true" : "false"),
                "jsonReader:{repeatitems:true,id:'id',cell:'cell'}"
            };
            if (!String.IsNullOrEmpty(initialSort))
            {
                options.Add("sortname:" + Js(initialSort));
                options.Add("sortorder:" + Js(grid.SortSettings.InitialSortDirection == SortDirection.Desc ? "desc" : "asc"));
            }
            if (!grid.Height.IsEmpty)
                options.Add("height:" + Js(grid.Height.ToString(CultureInfo.InvariantCulture)));

            var script = new StringBuilder();
            script.Append("jQuery(document).ready(function(){");
            script.Append("var grid=jQuery(").Append(Js("#" + id)).Append(");");
            script.Append("grid.jqGrid({").Append(String.Join(",", options)).Append("});");
            script.Append("grid.jqGrid('navGrid',").Append(Js("#" + pagerId)).Append(",{edit:false,add:false,del:false,search:")
                .Append(grid.ToolBarSettings.ShowSearchButton ? "true" : "false").Append(",refresh:")
                .Append(grid.ToolBarSettings.ShowRefreshButton ? "true" : "false").Append("});");
            if (grid.ToolBarSettings.ShowSearchToolBar)
                script.Append("grid.jqGrid('filterToolbar',{searchOnEnter:false,stringResult:false});");
            script.Append("});");

            var html = new StringBuilder();
            html.Append("<table id=\"").Append(HttpUtility.HtmlAttributeEncode(id)).Append("\"></table>");
            html.Append("<div id=\"").Append(HttpUtility.HtmlAttributeEncode(pagerId)).Append("\"></div>");
            html.Append("<script type=\"text/javascript\">").Append(script).Append("</script>");
            return MvcHtmlString.Create(html.ToString());
        }

        private static string ColumnModel(JQGridColumn column)
        {
            var model = new List<string>
            {
                "name:" + Js(column.DataField),
                "index:" + Js(column.DataField),
                "hidden:" + (column.Visible ? "false" : "true"),
                "sortable:" + (column.Sortable ? "true" : "false"),
                "search:" + (column.Searchable ? "true" : "false"),
                "editable:" + (column.Editable ? "true" : "false"),
                "align:" + Js(column.TextAlign.ToString().ToLowerInvariant()),
                // Without a list of choices a drop-down search is typed in as text.
                "stype:'text'",
                "searchoptions:{sopt:[" + Js(column.SearchToolBarOperation == SearchOperation.Contains ? "cn" : "eq") + "]}"
            };
            if (column.Width > 0)
                model.Add("width:" + column.Width.ToString(CultureInfo.InvariantCulture));
            if (column.PrimaryKey)
                model.Add("key:true");
            if (column.Formatter != null && !String.IsNullOrEmpty(column.Formatter.FormatFunction))
                model.Add("formatter:" + column.Formatter.FormatFunction);
            return "{" + String.Join(",", model) + "}";
        }

        private static string Js(string value)
        {
            return HttpUtility.JavaScriptStringEncode(value ?? "", true);
        }
    }
}

/*
 * Renders one table row per entry in Model.ReportColumns. Each row has a grouped drop-down for the
 * column's field type, a delete link, and Count, Sum and Avg checkboxes bound to that column. A
 * running counter ties each row to its list position: it is written as data-column-index, indexes
 * ReportColumns in every bound expression, and is built into the checkbox and label ids.
 */
namespace ASP {
    using RequestorWebMVC;
    using System;
    using System.IO;
    using System.Linq;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Mvc;
    using System.Web.Mvc.Html;
    using RequestorWebMVC.Models.Extensions;


    /// <summary>
    /// Model.ReportColumns and Model.ReportType must be set, since the loop iterates the first and
    /// GetColumnFieldTypes receives the second.
    /// </summary>
    public class _Page_Areas_Reports_Views_Custom__TableOfColumns_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.ReportModel> {

        public _Page_Areas_Reports_Views_Custom__TableOfColumns_cshtml() {
        }

        /// <summary>
        /// Gives the page typed access to the application object; the cast throws
        /// InvalidCastException if the instance is not a global_asax.
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }

        public override void Execute() {

WriteLiteral("<table");

WriteLiteral(" class=\"no-borders\"");

WriteLiteral(">\r\n    <tbody>\r\n");

            
            #line 2 "..\..\Areas\Reports\Views\Custom\_TableOfColumns.cshtml"
         // Starts at zero and advances exactly once per row, where data-column-index is written.
         var index = 0; 

            
            #line default
            #line hidden
            
            #line 3 "..\..\Areas\Reports\Views\Custom\_TableOfColumns.cshtml"
         foreach (var column in Model.ReportColumns)
        {

            
            #line default
            #line hidden
WriteLiteral("                <tr");

WriteLiteral(" data-column-index=");

WriteLiteral("\"");

            
            #line 5 "..\..\Areas\Reports\Views\Custom\_TableOfColumns.cshtml"
                                       // Post-increment writes the current position and then bumps
                                       // index, so every later use in the row subtracts one to get
                                       // back to it. For example, the first row writes 0, and
                                       // index is 1 afterwards.
                                       Write(index++);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">\r\n                    <td>\r\n                        <div");

WriteLiteral(" class=\"text-with-hiding-buttons\"");

WriteLiteral(">\r\n");

WriteLiteral("                            ");

            
            #line 8 "..\..\Areas\Reports\Views\Custom\_TableOfColumns.cshtml"
                   // The field type value binds to ReportColumns[index - 1], and the options come
                   // from GetColumnFieldTypes for this column and the report type cast to
                   // ReportTypeEnum. A fresh GUID is used as the id on every render, so drop-down
                   // ids differ between rows.
                   Write(Html.DropDownGroupListFor(x => x.ReportColumns[index - 1].ColumnFieldTypeValue, Model.GetColumnFieldTypes(column, (Requestor.Domain.Model.Enumerations.ReportTypeEnum)Model.ReportType), new { @class = "dropDownColumn", id = Guid.NewGuid().ToString() }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                            <a");

WriteLiteral(" href=\"javascript:void(0);\"");

// The link has no action of its own; the deleteColumn class is its only handle for client script.
WriteLiteral(" class=\"hiddenButton deleteColumn\"");

WriteLiteral(">\r\n                                <img");

WriteAttribute("src", Tuple.Create(" src=\"", 733), Tuple.Create("\"", 775)
, Tuple.Create(Tuple.Create("", 739), Tuple.Create<System.Object, System.Int32>(Url.Content("~/img/icon-cross.png")
, 739), false)
);

WriteAttribute("alt", Tuple.Create(" alt=\"", 776), Tuple.Create("\"", 812)
, Tuple.Create(Tuple.Create("", 782), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.Delete
, 782), false)
);

WriteAttribute("title", Tuple.Create(" title=\"", 813), Tuple.Create("\"", 851)
, Tuple.Create(Tuple.Create("", 821), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.Delete
, 821), false)
);

WriteLiteral(" />                         \r\n                            </a>\r\n                        </" +
"div>\r\n                    </td>\r\n                    <td>                         \r\n");

WriteLiteral("                        ");

            
            #line 14 "..\..\Areas\Reports\Views\Custom\_TableOfColumns.cshtml"
               // Every row's fields are named by the row's position in ReportColumns
               // (ReportColumns[0].ShowCount, ...), so they bind back to the report's column list.
               Write(Html.CheckBoxFor(x => x.ReportColumns[index - 1].ShowCount, new { @id = "cbShowCount_" + index, @class = "checkBoxCount" }));

            
            #line default
            #line hidden
WriteLiteral(" <label");

// The ids use index after the increment, so they start at 1: the first row gets cbShowCount_1
// while its data-column-index is 0. Each checkbox and its label use the same value, so they stay
// paired.
WriteAttribute("for", Tuple.Create(" for=\"", 1154), Tuple.Create("\"", 1174)
, Tuple.Create(Tuple.Create("", 1160), Tuple.Create("cbShowCount_", 1160), true)
, Tuple.Create(Tuple.Create("", 1172), Tuple.Create<System.Object, System.Int32>(index
, 1172), false)
);

WriteLiteral(">");

            
            #line 14 "..\..\Areas\Reports\Views\Custom\_TableOfColumns.cshtml"
                                                                                                                            Write(LocalResources.Reports._TableOfColumns.Count);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n");

WriteLiteral("                        ");

            
            #line 15 "..\..\Areas\Reports\Views\Custom\_TableOfColumns.cshtml"
                   Write(Html.CheckBoxFor(x => x.ReportColumns[index - 1].ShowSum, new { @id = "cbShowSum_" + index, @class = "checkBoxSum" }));

            
            #line default
            #line hidden
WriteLiteral(" <label");

WriteAttribute("for", Tuple.Create(" for=\"", 1353), Tuple.Create("\"", 1371)
, Tuple.Create(Tuple.Create("", 1359), Tuple.Create("cbShowSum_", 1359), true)
, Tuple.Create(Tuple.Create("", 1369), Tuple.Create<System.Object, System.Int32>(index
, 1369), false)
);

WriteLiteral(">");

            
            #line 15 "..\..\Areas\Reports\Views\Custom\_TableOfColumns.cshtml"
                                                                                                                 Write(LocalResources.Reports._TableOfColumns.Sum);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n");

WriteLiteral("                        ");

            
            #line 16 "..\..\Areas\Reports\Views\Custom\_TableOfColumns.cshtml"
                   Write(Html.CheckBoxFor(x => x.ReportColumns[index - 1].ShowAvg, new { @id = "cbShowAvg_" + index, @class = "checkBoxAvg" }));

            
            #line default
            #line hidden
WriteLiteral(" <label");

WriteAttribute("for", Tuple.Create(" for=\"", 1548), Tuple.Create("\"", 1566)
, Tuple.Create(Tuple.Create("", 1554), Tuple.Create("cbShowAvg_", 1554), true)
, Tuple.Create(Tuple.Create("", 1564), Tuple.Create<System.Object, System.Int32>(index
, 1564), false)
);

WriteLiteral(">");

            
            #line 16 "..\..\Areas\Reports\Views\Custom\_TableOfColumns.cshtml"
                                                                                                               Write(LocalResources.Reports._TableOfColumns.Avg);

            
            #line default
            #line hidden
WriteLiteral("</label>                        \r\n                    </td>\r\n                </t" +
"r>            \r\n");

            
            #line 19 "..\..\Areas\Reports\Views\Custom\_TableOfColumns.cshtml"
        }

            
            #line default
            #line hidden
// Closes the table after the loop; when ReportColumns is empty, only an empty tbody is written.
WriteLiteral("\r\n    </tbody>\r\n</table>\r\n\r\n");

        }

    }
}
#pragma warning restore 1591

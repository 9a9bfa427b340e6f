/*
 * Renders a dashboard widget as a Highcharts column chart comparing, per product category, a count
 * of customers and a count of users. Model.NumberOfUsersAndCustomersInCategoryRows is walked three
 * times in the same order: once for the x-axis categories, then for the customer series and then
 * for the user series, so the nth value of each series belongs to the nth category. Titles and
 * series names are fixed strings written into the script, and the container div gets a random id
 * that the script passes to Highcharts.
 */
namespace ASP
{
    #line hidden
    using RequestorWebMVC;
    using RequestorWebMVC.Models;
    using System;
    using System.IO;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using Requestor.Application.Interfaces;
    using Requestor.Application;
    using Requestor.Application.Core;
    using Requestor.Application.Security;
    using Requestor.Domain.Enumerations;
    using Requestor.Domain.Model;
    
    /// <summary>
    /// View page typed to DashboardItemModel; its output comes from Model.Id and the category rows.
    /// </summary>
    public class _Page_Views_Dashboard__NumberOfUsersAndCustomersInCategory_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.DashboardItemModel>
    {
        public _Page_Views_Dashboard__NumberOfUsersAndCustomersInCategory_cshtml()
        {
        }
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
        public override void Execute()
        {

// Random per-render id so several widgets on one page target different containers.
string chartId = System.IO.Path.GetRandomFileName();
var dashboard = this.Model.Settings as NumberOfUsersAndCustomersInCategorySettings;

            
        #line default
        #line hidden
WriteLiteral("\r\n<div");

// Emits id="<chartId>" on the div; the script below uses the same value, so the two must match.
WriteAttribute("id", Tuple.Create(" id=\"", 219), Tuple.Create("\"", 229)
, Tuple.Create(Tuple.Create("", 224), Tuple.Create<System.Object, System.Int32>(chartId, 224), false)
);

WriteLiteral(" data-id=\"");

            
            #line 11 "..\..\Views\Dashboard\_NumberOfUsersAndCustomersInCategory.cshtml"
                  Write(Model.Id);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral("></div>\r\n\r\n<script>\r\n    var chart = Highcharts.chart(\'");

            
            #line 14 "..\..\Views\Dashboard\_NumberOfUsersAndCustomersInCategory.cshtml"
              Write(chartId);

            
            #line default
            #line hidden
WriteLiteral(@"', {
        chart: {
            type: 'column'
        },
        title: {
            text: '");

            
            #line 18 "..\..\Views\Dashboard\_NumberOfUsersAndCustomersInCategory.cshtml"
              // Chart title is a fixed string written raw inside single quotes, so it must not
              // contain a single quote.
              Write(Html.Raw("Počet společností a uživatelů v kategorii"));

            
            #line default
            #line hidden
WriteLiteral("\',\r\n        },\r\n        xAxis: {\r\n            categories: [\r\n");

            
            #line 22 "..\..\Views\Dashboard\_NumberOfUsersAndCustomersInCategory.cshtml"
            // Categories follow list order; both series below rely on this same order for
            // alignment.
            foreach (var row in Model.NumberOfUsersAndCustomersInCategoryRows)
            {

            
            #line default
            #line hidden
WriteLiteral("        ");

WriteLiteral("\r\n            \'");

            
            #line 24 "..\..\Views\Dashboard\_NumberOfUsersAndCustomersInCategory.cshtml"
            // A null category name is replaced by a fixed placeholder label, and names are escaped
            // for the single-quoted JavaScript literal.
            Write(Html.Raw(HttpUtility.JavaScriptStringEncode(row.ProductCategoryName ?? " -- bez kategorie -- ")));

            
            #line default
            #line hidden
WriteLiteral("\',\r\n        ");

WriteLiteral("\r\n");

            
            #line 26 "..\..\Views\Dashboard\_NumberOfUsersAndCustomersInCategory.cshtml"
            }

            
            #line default
            #line hidden
// crosshair highlights the whole category band on hover, covering both columns of one category.
WriteLiteral("    ],\r\n    crosshair: true\r\n    },\r\n    yAxis: {\r\n            min: 0,\r\n            allowDecimals: false,\r\n            title: {\r\n            text: \'");

            
            #line 33 "..\..\Views\Dashboard\_NumberOfUsersAndCustomersInCategory.cshtml"
              Write(Html.Raw("Počet"));

            
            #line default
            #line hidden
WriteLiteral(@"'
            }
    },
    legend: {
        enabled: true,
    },
    plotOptions: {
        column: {
            pointPadding: 0.2,
            borderWidth: 0
        }
    },
    credits: {
            enabled: false
    },
    series: [{
        name: '");

            
            #line 48 "..\..\Views\Dashboard\_NumberOfUsersAndCustomersInCategory.cshtml"
          Write(Html.Raw("Počet společností"));

            
            #line default
            #line hidden
WriteLiteral("\',\r\n        color: \'#E68523\',\r\n        data: [");

            
            #line 50 "..\..\Views\Dashboard\_NumberOfUsersAndCustomersInCategory.cshtml"
          // Customer series: one number per row, each followed by a comma; the trailing comma
          // before ']' is allowed in JavaScript arrays.
          foreach (var row in Model.NumberOfUsersAndCustomersInCategoryRows)
          {

            
            #line default
            #line hidden
WriteLiteral("                ");

WriteLiteral("\r\n");

WriteLiteral("                    ");

            
            #line 52 "..\..\Views\Dashboard\_NumberOfUsersAndCustomersInCategory.cshtml"
               // Written through Write, so the value is HTML-encoded, which leaves a plain number
               // unchanged.
               Write(row.NumberOfCustomers);

            
            #line default
            #line hidden
WriteLiteral(",\r\n                ");

WriteLiteral("\r\n");

            
            #line 54 "..\..\Views\Dashboard\_NumberOfUsersAndCustomersInCategory.cshtml"
          }

            
            #line default
            #line hidden
WriteLiteral(@"]
    },{
        name: '");

            
            #line 56 "..\..\Views\Dashboard\_NumberOfUsersAndCustomersInCategory.cshtml"
          Write(Html.Raw("Počet uživatelů"));

            
            #line default
            #line hidden
WriteLiteral("\',\r\n        color: \'#8D6CAB\',\r\n        data: [");

            
            #line 58 "..\..\Views\Dashboard\_NumberOfUsersAndCustomersInCategory.cshtml"
          // User series: same row order and comma pattern as the customer series, so both columns
          // line up under each category.
          foreach (var row in Model.NumberOfUsersAndCustomersInCategoryRows)
          {

            
            #line default
            #line hidden
WriteLiteral("                ");

WriteLiteral("\r\n");

WriteLiteral("                    ");

            
            #line 60 "..\..\Views\Dashboard\_NumberOfUsersAndCustomersInCategory.cshtml"
               Write(row.NumberOfUsers);

            
            #line default
            #line hidden
WriteLiteral(",\r\n                ");

WriteLiteral("\r\n");

            
            #line 62 "..\..\Views\Dashboard\_NumberOfUsersAndCustomersInCategory.cshtml"
          }

            
            #line default
            #line hidden
// Closes the second series, the series array and the Highcharts.chart call; an empty row list
// still yields valid empty arrays.
WriteLiteral("]\r\n    }]\r\n    });\r\n</script>\r\n\r\n");

        }
    }
}
#pragma warning restore 1591

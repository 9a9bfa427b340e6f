/*
 * Renders three dashboard chart widgets as page output, each from a DashboardItemModel and the
 * typed settings object cast from Model.Settings. Each widget first writes an empty container div
 * whose id is a fresh random string and whose data-id is Model.Id. It then writes a script that
 * passes that same id to Highcharts.chart. The chart options are assembled as JavaScript text, and
 * the rows of Model.NewTickets supply both the axis entries and the series values. The two ticket
 * widgets draw stacked column counts. The chat widget draws a series whose x axis is either
 * category or datetime, chosen by settings.Scale.
 */
namespace ASP {
    using RequestorWebMVC;
    using System;
    using System.Linq;
    using System.Net.Http;
    using System.Web.Helpers;
    using System.Web.Http;
    using System.Web.Http.Controllers;
    using System.Web.Http.Dependencies;
    using System.Web.Http.Dispatcher;
    using System.Web.Http.Filters;
    using System.Web.Http.Metadata;
    using System.Web.Http.Metadata.Providers;
    using System.Web.Http.Routing;
    using System.Web.Http.ValueProviders;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Async;
    using System.Web.Mvc.Html;
    using System.Web.Mvc.Routing;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.WebPages;
    
    
    /// <summary>
    /// Draws a stacked column chart of opened ticket counts, and optionally closed counts, with one
    /// column per row of Model.NewTickets. The same row list is walked once for the categories and
    /// once for each series, so the n-th category lines up with the n-th value in every series.
    /// </summary>
    public class _Page_Views_Dashboard__NumberOfTicketsInService_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.DashboardItemModel> {
        public _Page_Views_Dashboard__NumberOfTicketsInService_cshtml() {
        }
        /// <summary>
        /// Casts the running application object to global_asax; the cast throws
        /// InvalidCastException if the application is of another type. Execute below does not read
        /// it.
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Writes the whole widget in one pass: the container div first, then the chart script.
        /// Both use the same div_id, so the script draws into this div rather than into any other
        /// chart's div on the page.
        /// </summary>
        public override void Execute() {
            // Path.GetRandomFileName returns a new random short name on each call. This gives each
            // copy of the widget on a page its own element id, so two charts never target the same
            // div.
            string div_id = System.IO.Path.GetRandomFileName();
            
            #line 5 "..\..\Views\Dashboard\_NumberOfTicketsInService.cshtml"
  
    // The as cast gives the typed settings; IncludeClosedTickets is read from it further down, so
    // Model.Settings must be a NumberOfTicketsInServiceSettings by the time that read runs.
    var settings = Model.Settings as RequestorWebMVC.Models.NumberOfTicketsInServiceSettings;

            
            #line default
            #line hidden
WriteLiteral("\r\n<div");

// Writes the id attribute of the container with div_id as its value; the Highcharts.chart call
// below must receive exactly this string.
WriteAttribute("id", Tuple.Create(" id=\"", 198), Tuple.Create("\"", 208)
, Tuple.Create(Tuple.Create("", 203), Tuple.Create<System.Object, System.Int32>(div_id
, 203), false)
);

WriteLiteral(" data-id=\"");

            
            #line 7 "..\..\Views\Dashboard\_NumberOfTicketsInService.cshtml"
                         // Write HTML-encodes Model.Id before it lands inside the quoted data-id
                         // attribute.
                         Write(Model.Id);

            
            #line default
            #line hidden
WriteLiteral("\"></div>\r\n\r\n<script>\r\n    var chart = Highcharts.chart(\'");

            
            #line 10 "..\..\Views\Dashboard\_NumberOfTicketsInService.cshtml"
            Write(div_id);

            
            #line default
            #line hidden
WriteLiteral("\', {\r\n        title: {\r\n            text: \'\',\r\n        },\r\n        xAxis: {\r\n    " +
"        categories: [");

            
            #line 15 "..\..\Views\Dashboard\_NumberOfTicketsInService.cshtml"
                       // Emits one quoted category per row, in list order; an empty NewTickets
                       // gives categories: [] and a chart with no columns.
                       foreach (var row in Model.NewTickets) {
            
            #line default
            #line hidden
WriteLiteral("            ");

WriteLiteral("\r\n                \'");

            
            #line 16 "..\..\Views\Dashboard\_NumberOfTicketsInService.cshtml"
                // JavaScriptStringEncode escapes quotes, backslashes and control characters, so a
                // title containing an apostrophe cannot close the single-quoted literal. Html.Raw
                // keeps the writer from HTML-encoding the escaped text into entities that
                // JavaScript would show literally. Each entry ends in a comma, which a JavaScript
                // array literal accepts after its last element.
                Write(Html.Raw(System.Web.HttpUtility.JavaScriptStringEncode(row.Title)));

            
            #line default
            #line hidden
WriteLiteral("\',\r\n                ");

WriteLiteral("\r\n");

            
            #line 18 "..\..\Views\Dashboard\_NumberOfTicketsInService.cshtml"
            }

            
            #line default
            #line hidden
// The y axis starts at 0 and disallows decimals because the values are whole ticket counts;
// stacking 'normal' piles the opened and closed series into one column per category.
WriteLiteral("            ]\r\n        },\r\n        credits: {\r\n            enabled: false\r\n      " +
"  },\r\n\r\n        chart: {\r\n            type: \'column\'\r\n        },\r\n        yAxis: {\r\n            tit" +
"le: {\r\n                text: \'");

            
            #line 27 "..\..\Views\Dashboard\_NumberOfTicketsInService.cshtml"
                 Write(Html.Raw(LocalResources.Dashboard._NumberOfTicketsInService.Tickets));

            
            #line default
            #line hidden
WriteLiteral("\'\r\n            },\r\n            min: 0,\r\n            allowDecimals: false,\r\n            " +
"type: \'Tickets\'\r\n        },\r\n        plotOptions: {\r\n            column: {\r\n                pointP" +
"adding: 0.2,\r\n                borderWidth: 0,\r\n                stacking: \'normal\'\r\n            }\r\n  " +
"      },\r\n        series: [\r\n                {\r\n                    name: \'");

            
            #line 39 "..\..\Views\Dashboard\_NumberOfTicketsInService.cshtml"
                      Write(Html.Raw(LocalResources.Dashboard._NumberOfTicketsInService.OpenedTicketsCount));

            
            #line default
            #line hidden
WriteLiteral("\',\r\n                    color: \'#7CBB2F\',\r\n                    data: [");

            
            #line 41 "..\..\Views\Dashboard\_NumberOfTicketsInService.cshtml"
                     // The opened series reads Number2 from each row. A row without a value writes
                     // the JavaScript literal null, which leaves a gap but keeps later values
                     // aligned with their categories; Number2 values 4, none, 7 give data:
                     // [4,null,7,].
                     foreach (var row in Model.NewTickets) {
            
            #line default
            #line hidden
            
            #line 42 "..\..\Views\Dashboard\_NumberOfTicketsInService.cshtml"
                       Write(Html.Raw((row.Number2.HasValue ? row.Number2.ToString() : "null") + ","));

            
            #line default
            #line hidden
            
            #line 43 "..\..\Views\Dashboard\_NumberOfTicketsInService.cshtml"
                    }

            
            #line default
            #line hidden
WriteLiteral("]\r\n                },\r\n");
            
            #line 45 "..\..\Views\Dashboard\_NumberOfTicketsInService.cshtml"
            // With IncludeClosedTickets false, the series array holds only the opened series. The
            // trailing comma after it is still valid JavaScript, so the closing bracket written
            // below fits both cases.
            if (settings.IncludeClosedTickets) {
            
            #line default
            #line hidden
WriteLiteral("                ");
WriteLiteral("\r\n                {\r\n                    name: \'");

            
            #line 47 "..\..\Views\Dashboard\_NumberOfTicketsInService.cshtml"
                      Write(Html.Raw(LocalResources.Dashboard._NumberOfTicketsInService.ClosedTicketsCount));

            
            #line default
            #line hidden
WriteLiteral("\',\r\n                    color: \'#666666\',\r\n                    data: [");

            
            #line 49 "..\..\Views\Dashboard\_NumberOfTicketsInService.cshtml"
                     foreach (var row in Model.NewTickets) {
            
            #line default
            #line hidden
            
            #line 50 "..\..\Views\Dashboard\_NumberOfTicketsInService.cshtml"
                       // The closed series uses the same null handling as the opened one but reads
                       // Number1, so each row's two numbers stack in the same column.
                       Write(Html.Raw((row.Number1.HasValue ? row.Number1.ToString() : "null") + ","));

            
            #line default
            #line hidden
            
            #line 51 "..\..\Views\Dashboard\_NumberOfTicketsInService.cshtml"
                    }

            
            #line default
            #line hidden
WriteLiteral("]\r\n                },");
WriteLiteral(" ");

            
            #line 53 "..\..\Views\Dashboard\_NumberOfTicketsInService.cshtml"
             }
            
            #line default
            #line hidden
// Closes the series array, the options object, the Highcharts.chart call and the script element
// opened above.
WriteLiteral("]\r\n    });\r\n</script>\r\n");
        }
    }
}
namespace ASP {
    using System;
    using System.Linq;
    using System.Net.Http;
    using System.Web.Helpers;
    using System.Web.Http;
    using System.Web.Http.Controllers;
    using System.Web.Http.Dependencies;
    using System.Web.Http.Dispatcher;
    using System.Web.Http.Filters;
    using System.Web.Http.Metadata;
    using System.Web.Http.Metadata.Providers;
    using System.Web.Http.Routing;
    using System.Web.Http.ValueProviders;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Async;
    using System.Web.Mvc.Html;
    using System.Web.Mvc.Routing;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.WebPages;
    
    
    /// <summary>
    /// Same stacked column layout as the in-service widget, with a subtitle added that pairs a
    /// localized count label with settings.Top.
    /// </summary>
    public class _Page_Views_Dashboard__NumberOfTicketsForCustomer_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.DashboardItemModel> {
        public _Page_Views_Dashboard__NumberOfTicketsForCustomer_cshtml() {
        }
        /// <summary>
        /// Casts the running application object to RequestorWebMVC.global_asax and throws
        /// InvalidCastException on any other type; Execute does not use it.
        /// </summary>
        protected RequestorWebMVC.global_asax ApplicationInstance {
            get {
                return ((RequestorWebMVC.global_asax)(this.Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Writes the container div and then the chart script; the random div_id ties the two
        /// together, so the order of these writes has to stay as it is.
        /// </summary>
        public override void Execute() {
            // A new random name per render keeps the element ids of several such widgets on one
            // page distinct.
            string div_id = System.IO.Path.GetRandomFileName();
            
            #line 5 "..\..\Views\Dashboard\_NumberOfTicketsForCustomer.cshtml"
  
    // The cast result supplies Top for the subtitle and IncludeClosedTickets for the second
    // series, so Model.Settings must be a NumberOfTicketForCustomerSettings.
    var settings = Model.Settings as RequestorWebMVC.Models.NumberOfTicketForCustomerSettings;

            
            #line default
            #line hidden
WriteLiteral("\r\n<div");

WriteAttribute("id", Tuple.Create(" id=\"", 199), Tuple.Create("\"", 209)
, Tuple.Create(Tuple.Create("", 204), Tuple.Create<System.Object, System.Int32>(div_id
, 204), false)
);

WriteLiteral(" data-id=\"");

            
            #line 7 "..\..\Views\Dashboard\_NumberOfTicketsForCustomer.cshtml"
                         // Model.Id is HTML-encoded into the data-id attribute of the container.
                         Write(Model.Id);

            
            #line default
            #line hidden
WriteLiteral("\"></div>\r\n\r\n<script>\r\n    var chart = Highcharts.chart(\'");

            
            #line 10 "..\..\Views\Dashboard\_NumberOfTicketsForCustomer.cshtml"
            Write(div_id);

            
            #line default
            #line hidden
WriteLiteral("\', {\r\n        title: {\r\n            text: \'\',\r\n        },\r\n        subtitle: {" +
"\r\n            text: \'");

            
            #line 14 "..\..\Views\Dashboard\_NumberOfTicketsForCustomer.cshtml"
              // The label is written raw into the single-quoted subtitle text, followed by a space
              // and then the number.
              Write(Html.Raw(LocalResources.Dashboard._TopTagsSettings.Count));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 14 "..\..\Views\Dashboard\_NumberOfTicketsForCustomer.cshtml"
                                                                              // Write HTML-encodes Top; with Top set to 10, the
                                                                              // subtitle text ends in " 10".
                                                                              Write(settings.Top);

            
            #line default
            #line hidden
WriteLiteral("\'\r\n        },\r\n        xAxis: {\r\n            categories: [");

            
            #line 16 "..\..\Views\Dashboard\_NumberOfTicketsForCustomer.cshtml"
                       // One category per row of NewTickets, in order, so every category index
                       // matches the data index in both series.
                       foreach (var row in Model.NewTickets) {
            
            #line default
            #line hidden
WriteLiteral("            ");
WriteLiteral("\r\n                \'");

            
            #line 17 "..\..\Views\Dashboard\_NumberOfTicketsForCustomer.cshtml"
                // Titles are escaped for a single-quoted JavaScript string and then written raw so
                // they are not turned into HTML entities.
                Write(Html.Raw(System.Web.HttpUtility.JavaScriptStringEncode(row.Title)));

            
            #line default
            #line hidden
WriteLiteral("\',\r\n                ");

WriteLiteral("\r\n");

            
            #line 19 "..\..\Views\Dashboard\_NumberOfTicketsForCustomer.cshtml"
            }

            
            #line default
            #line hidden
// Counts only: the y axis starts at 0 and shows no decimal ticks, and column stacking puts both
// series into a single column per category.
WriteLiteral("            ]\r\n        },\r\n        credits: {\r\n            enabled: false\r\n      " +
"  },\r\n        chart: {\r\n            type: \'column\'\r\n        },\r\n        yAxis: {\r\n            tit" +
"le: {\r\n                text: \'");

            
            #line 28 "..\..\Views\Dashboard\_NumberOfTicketsForCustomer.cshtml"
                 Write(Html.Raw(LocalResources.Dashboard._NumberOfTicketsForCustomer.Tickets));

            
            #line default
            #line hidden
WriteLiteral("\'\r\n            },\r\n            min: 0,\r\n            allowDecimals: false,\r\n            " +
"type: \'Tickets\'\r\n        },\r\n        plotOptions: {\r\n            column: {\r\n                pointP" +
"adding: 0.2,\r\n                borderWidth: 0,\r\n                stacking: \'normal\'\r\n            }\r\n  " +
"      },\r\n        series: [\r\n                {\r\n                    name: \'");

            
            #line 40 "..\..\Views\Dashboard\_NumberOfTicketsForCustomer.cshtml"
                      Write(Html.Raw(LocalResources.Dashboard._NumberOfTicketsForCustomer.OpenedTicketsCount));

            
            #line default
            #line hidden
WriteLiteral("\',\r\n                    color: \'#7CBB2F\',\r\n                    data: [");

            
            #line 42 "..\..\Views\Dashboard\_NumberOfTicketsForCustomer.cshtml"
                     foreach (var row in Model.NewTickets) {
            
            #line default
            #line hidden
            
            #line 43 "..\..\Views\Dashboard\_NumberOfTicketsForCustomer.cshtml"
                       // Each row adds the text of Number2 followed by a comma to the opened
                       // series; values 3 and 5 give data: [3,5,].
                       Write(Html.Raw(row.Number2.ToString() + ","));

            
            #line default
            #line hidden
            
            #line 44 "..\..\Views\Dashboard\_NumberOfTicketsForCustomer.cshtml"
                    }

            
            #line default
            #line hidden
WriteLiteral("]\r\n                },\r\n");
            
            #line 46 "..\..\Views\Dashboard\_NumberOfTicketsForCustomer.cshtml"
            // The closed series is emitted only when IncludeClosedTickets is set; either way, the
            // series array closes with the bracket written at the end.
            if (settings.IncludeClosedTickets) {
            
            #line default
            #line hidden
WriteLiteral("                ");
WriteLiteral("\r\n                {\r\n                    name: \'");

            
            #line 48 "..\..\Views\Dashboard\_NumberOfTicketsForCustomer.cshtml"
                      Write(Html.Raw(LocalResources.Dashboard._NumberOfTicketsForCustomer.ClosedTicketsCount));

            
            #line default
            #line hidden
WriteLiteral("\',\r\n                    color: \'#666666\',\r\n                    data: [");

            
            #line 50 "..\..\Views\Dashboard\_NumberOfTicketsForCustomer.cshtml"
                     foreach (var row in Model.NewTickets) {
            
            #line default
            #line hidden
            
            #line 51 "..\..\Views\Dashboard\_NumberOfTicketsForCustomer.cshtml"
                       // Number1 supplies the closed count for each row, in the same order as the
                       // categories.
                       Write(Html.Raw(row.Number1.ToString() + ","));

            
            #line default
            #line hidden
            
            #line 52 "..\..\Views\Dashboard\_NumberOfTicketsForCustomer.cshtml"
                    }

            
            #line default
            #line hidden
WriteLiteral("]\r\n                },");
WriteLiteral(" ");

            
            #line 54 "..\..\Views\Dashboard\_NumberOfTicketsForCustomer.cshtml"
             }
            
            #line default
            #line hidden
// Ends the series array, the options object, the chart call and the script element.
WriteLiteral("]\r\n    });\r\n</script>\r\n");
        }
    }
}
namespace ASP {
    using System;
    using System.Linq;
    using System.Net.Http;
    using System.Web.Helpers;
    using System.Web.Http;
    using System.Web.Http.Controllers;
    using System.Web.Http.Dependencies;
    using System.Web.Http.Dispatcher;
    using System.Web.Http.Filters;
    using System.Web.Http.Metadata;
    using System.Web.Http.Metadata.Providers;
    using System.Web.Http.Routing;
    using System.Web.Http.ValueProviders;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Async;
    using System.Web.Mvc.Html;
    using System.Web.Mvc.Routing;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.WebPages;
    
    /// <summary>
    /// Draws the number of chat offline forms over time. settings.Scale decides the x axis: Hour
    /// uses a category axis of row titles with bare values, and every other value uses a datetime
    /// axis with [Date.UTC(...), value] points. No chart type is set, so Highcharts uses its
    /// default line series.
    /// </summary>
    public class _Page_Views_Dashboard__NumberOfChatOfflineFormsTime_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.DashboardItemModel> {
        public _Page_Views_Dashboard__NumberOfChatOfflineFormsTime_cshtml() {
        }
        /// <summary>
        /// Casts the running application object to RequestorWebMVC.global_asax and throws
        /// InvalidCastException on a mismatch; Execute never reads it.
        /// </summary>
        protected RequestorWebMVC.global_asax ApplicationInstance {
            get {
                return ((RequestorWebMVC.global_asax)(this.Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// The axis options and the data points are built from the same Scale test. Changing how
        /// one branch writes the axis without changing how the data loop writes points would put
        /// values at the wrong positions.
        /// </summary>
        public override void Execute() {
            
            #line 4 "..\..\Views\Dashboard\_NumberOfChatOfflineFormsTime.cshtml"
  
    // Model.Settings must be a NumberOfChatOfflineFormsTimeSettings, because TimeFilter and Scale
    // are read from the cast result below.
    var settings = Model.Settings as RequestorWebMVC.Models.NumberOfChatOfflineFormsTimeSettings;
    // The random name becomes the id of both the container and the chart target, so each copy of
    // this widget on a page gets its own div.
    var div_id = System.IO.Path.GetRandomFileName();

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n<div");

WriteAttribute("id", Tuple.Create(" id=\"", 272), Tuple.Create("\"", 282)
, Tuple.Create(Tuple.Create("", 277), Tuple.Create<System.Object, System.Int32>(div_id
, 277), false)
);

WriteLiteral(" data-id=\"");

            
            #line 8 "..\..\Views\Dashboard\_NumberOfChatOfflineFormsTime.cshtml"
                        // HTML-encoded Model.Id is stored in the data-id attribute of the
                        // container.
                        Write(Model.Id);

            
            #line default
            #line hidden
WriteLiteral("\"></div>\r\n\r\n<script>\r\n\r\n    var chart = Highcharts.chart(\'");

            
            #line 11 "..\..\Views\Dashboard\_NumberOfChatOfflineFormsTime.cshtml"
            Write(div_id);

            
            #line default
            #line hidden
WriteLiteral("\', {\r\n        title: {\r\n            text: \'\',\r\n        },\r\n        subtitle: {" +
"\r\n            text: \'");

            
            #line 15 "..\..\Views\Dashboard\_NumberOfChatOfflineFormsTime.cshtml"
              // The subtitle shows the text that settings.TimeFilter returns for the selected
              // period, written without HTML encoding.
              Write(Html.Raw(settings.TimeFilter.GetTimePeriodAsString()));

            
            #line default
            #line hidden
WriteLiteral("\',\r\n        },\r\n        xAxis: {\r\n");

            
            #line 18 "..\..\Views\Dashboard\_NumberOfChatOfflineFormsTime.cshtml"
            // Hour gives a category axis built from row titles. Every other scale gives a datetime
            // axis, whose position comes from each point's timestamp rather than from its index.
            if(settings.Scale == RequestorWebMVC.Models.HistoryTimePeriodType.Hour) {
            
            #line default
            #line hidden
WriteLiteral("                    ");
WriteLiteral("\r\n            categories: [");

            
            #line 20 "..\..\Views\Dashboard\_NumberOfChatOfflineFormsTime.cshtml"
                       // Categories follow the row order of NewTickets, matching the order of the
                       // bare values the data loop writes for Hour.
                       foreach (var row in Model.NewTickets) {
            
            #line default
            #line hidden
WriteLiteral("                                ");
WriteLiteral("\r\n                            \'");

            
            #line 21 "..\..\Views\Dashboard\_NumberOfChatOfflineFormsTime.cshtml"
                // Titles are JavaScript-escaped so quotes inside them stay inside the literal, and
                // Html.Raw keeps that escaping from being HTML-encoded again.
                Write(Html.Raw(System.Web.HttpUtility.JavaScriptStringEncode(row.Title)));

            
            #line default
            #line hidden
WriteLiteral("\',\r\n                        ");

WriteLiteral("\r\n");

            
            #line 23 "..\..\Views\Dashboard\_NumberOfChatOfflineFormsTime.cshtml"
            }

            
            #line default
            #line hidden
WriteLiteral("            ],\r\n            ");

WriteLiteral("\r\n");

            
            #line 25 "..\..\Views\Dashboard\_NumberOfChatOfflineFormsTime.cshtml"
            }
            else {
            
            #line default
            #line hidden
WriteLiteral("                    ");
WriteLiteral("\r\n            type: \'datetime\',\r\n            labels: {\r\n");

            
            #line 28 "..\..\Views\Dashboard\_NumberOfChatOfflineFormsTime.cshtml"
                    // Picks the label format for the datetime axis. The format names are
                    // JavaScript variables the script expects the page to have defined before it
                    // runs; Minutes reuses the hour format. A Scale value with no case here leaves
                    // the labels object empty.
                    switch(settings.Scale) {
                        case RequestorWebMVC.Models.HistoryTimePeriodType.Minutes:               
            
            #line default
            #line hidden
WriteLiteral("                        ");
WriteLiteral("\r\n                format: \'{value: \' + highchartsDatetimeFormatHour + \'}\',\r\n       " +
"                 ");

WriteLiteral("\r\n");

            
            #line 31 "..\..\Views\Dashboard\_NumberOfChatOfflineFormsTime.cshtml"
                            break;
                        case RequestorWebMVC.Models.HistoryTimePeriodType.Day:                                     
            
            #line default
            #line hidden
WriteLiteral("                        ");
WriteLiteral("\r\n                format: \'{value: \' + highchartsDatetimeFormatDay + \'}\',\r\n       " +
"                             ");

WriteLiteral("\r\n");

            
            #line 34 "..\..\Views\Dashboard\_NumberOfChatOfflineFormsTime.cshtml"
                            break;
                        case RequestorWebMVC.Models.HistoryTimePeriodType.Week:
                        
            
            #line default
            #line hidden
WriteLiteral("                                        ");
WriteLiteral("\r\n                format: \'{value: \' + highchartsDatetimeFormatWeek + \'}\',\r\n       " +
"                             ");

WriteLiteral("\r\n");

            
            #line 37 "..\..\Views\Dashboard\_NumberOfChatOfflineFormsTime.cshtml"
                            break;
                        case RequestorWebMVC.Models.HistoryTimePeriodType.Month:
                        
            
            #line default
            #line hidden
WriteLiteral("                                        ");
WriteLiteral("\r\n                format: \'{value: \' + highchartsDatetimeFormatMonth + \'}\',\r\n      " +
"              ");

WriteLiteral("\r\n");

            
            #line 40 "..\..\Views\Dashboard\_NumberOfChatOfflineFormsTime.cshtml"
                            break;
                        case RequestorWebMVC.Models.HistoryTimePeriodType.Year:
                        
            
            #line default
            #line hidden
WriteLiteral("                                        ");
WriteLiteral("\r\n                format: \'{value: \' + highchartsDatetimeFormatYear + \'}\',\r\n       " +
"                 ");

WriteLiteral("\r\n");

            
            #line 43 "..\..\Views\Dashboard\_NumberOfChatOfflineFormsTime.cshtml"
                            break;
                    }
            
            #line default
            #line hidden
WriteLiteral("            },\r\n");

            
            #line 45 "..\..\Views\Dashboard\_NumberOfChatOfflineFormsTime.cshtml"
            // tickInterval is in milliseconds, and 36e5 is 3,600,000 ms, or one hour. Day is 24 ×
            // 36e5 = 86,400,000 ms, and Minutes also ticks once an hour. Any Scale value with no
            // case gets no tickInterval, and Highcharts picks its own spacing.
            switch(settings.Scale) {
                case RequestorWebMVC.Models.HistoryTimePeriodType.Minutes:               
            
            #line default
            #line hidden
WriteLiteral("                 ");
WriteLiteral("\r\n            tickInterval: 1 * 36e5, // one hour\r\n            ");

WriteLiteral("\r\n");

            
            #line 48 "..\..\Views\Dashboard\_NumberOfChatOfflineFormsTime.cshtml"
                    break;
                case RequestorWebMVC.Models.HistoryTimePeriodType.Day:                                     
            
            #line default
            #line hidden
WriteLiteral("                 ");
WriteLiteral("\r\n            tickInterval: 24 * 36e5, // one day\r\n            ");

WriteLiteral("\r\n");

            
            #line 51 "..\..\Views\Dashboard\_NumberOfChatOfflineFormsTime.cshtml"
                    break;
                case RequestorWebMVC.Models.HistoryTimePeriodType.Week:
                
            
            #line default
            #line hidden
WriteLiteral("                 ");
WriteLiteral("\r\n            tickInterval: 7 * 24 * 36e5, // one week\r\n            ");

WriteLiteral("\r\n");

            
            #line 54 "..\..\Views\Dashboard\_NumberOfChatOfflineFormsTime.cshtml"
                    break;
                case RequestorWebMVC.Models.HistoryTimePeriodType.Month:
                
            
            #line default
            #line hidden
WriteLiteral("                 ");
// A month tick is 30 × 24 × 36e5 = 2,592,000,000 ms, while minTickInterval, 28 days or
// 2,419,200,000 ms, stops ticks from being placed closer than the shortest month.
WriteLiteral("\r\n            tickInterval: 30 * 24 * 36e5, // one month\r\n            minTickInterva" +
"l: 28 * 24 * 36e5,\r\n            ");

WriteLiteral("\r\n");

            
            #line 58 "..\..\Views\Dashboard\_NumberOfChatOfflineFormsTime.cshtml"
                    break;
                case RequestorWebMVC.Models.HistoryTimePeriodType.Year:
                
            
            #line default
            #line hidden
WriteLiteral("                 ");
// A year tick is 365 × 24 × 36e5 = 31,536,000,000 ms, so ticks do not adjust for leap years.
WriteLiteral("\r\n            tickInterval: 365 * 24 * 36e5, // one year\r\n                 ");

WriteLiteral("\r\n");

            
            #line 61 "..\..\Views\Dashboard\_NumberOfChatOfflineFormsTime.cshtml"
                    break;
            }
            
            #line default
            #line hidden
// Maps every Highcharts time unit to the page's format variables, so automatic labels use the same
// formats whichever case matched above. It is written on every non-Hour path, including scales
// that matched no case.
WriteLiteral("            dateTimeLabelFormats: {\r\n" +
"                second: highchartsDatetimeFormatSecond,\r\n" +
"                minute: highchartsDatetimeFormatMinute,\r\n" +
"                hour: highchartsDatetimeFormatHour,\r\n" +
"                day: highchartsDatetimeFormatDay,\r\n" +
"                week: highchartsDatetimeFormatWeek,\r\n" +
"                month: highchartsDatetimeFormatMonth,\r\n" +
"                year: highchartsDatetimeFormatYear\r\n" +
"            }\r\n" +
"            ");

WriteLiteral("\r\n");

            
            #line 70 "..\..\Views\Dashboard\_NumberOfChatOfflineFormsTime.cshtml"
            }
            
            #line default
            #line hidden
// Both the y-axis title and the series name below come from the same localized string.
WriteLiteral("        },\r\n        credits: {\r\n            enabled: false\r\n        },\r\n\r\n      " +
"  yAxis: {\r\n            title: {\r\n                text: \'");

            
            #line 76 "..\..\Views\Dashboard\_NumberOfChatOfflineFormsTime.cshtml"
                 Write(Html.Raw(LocalResources.Dashboard._Chats.NumberOfChatOfflineForms));

            
            #line default
            #line hidden
// The plot line draws a thin line at zero, and min 0 with allowDecimals false suits whole counts
// of forms.
WriteLiteral("\'\r\n" +
"            },\r\n" +
"            plotLines: [{\r\n" +
"                value: 0,\r\n" +
"                width: 1,\r\n" +
"                color: \'#808080\'\r\n" +
"            }],\r\n" +
"            min: 0,\r\n" +
"            allowDecimals: false,\r\n" +
"        },\r\n" +
"        series: [{\r\n" +
"                    name: \'");

            
            #line 86 "..\..\Views\Dashboard\_NumberOfChatOfflineFormsTime.cshtml"
                      Write(Html.Raw(LocalResources.Dashboard._Chats.NumberOfChatOfflineForms));

            
            #line default
            #line hidden
WriteLiteral("\',\r\n                    color: \'#7CBB2F\',\r\n                    data: [");

            
            #line 88 "..\..\Views\Dashboard\_NumberOfChatOfflineFormsTime.cshtml"
                     // Writes one point per row. The form of each point depends on Scale and must
                     // match the x-axis type chosen above.
                     foreach (var row in Model.NewTickets) {
            
            #line default
            #line hidden
WriteLiteral("                                    ");
WriteLiteral("\r\n");

            
            #line 89 "..\..\Views\Dashboard\_NumberOfChatOfflineFormsTime.cshtml"
                    // On the category axis a point is just its value, with position given by its
                    // index; a missing Number2 becomes null so later values keep their index.
                    if(settings.Scale == RequestorWebMVC.Models.HistoryTimePeriodType.Hour) {
            
            #line default
            #line hidden
WriteLiteral("                                        ");

            
            #line 90 "..\..\Views\Dashboard\_NumberOfChatOfflineFormsTime.cshtml"
                   Write(Html.Raw((row.Number2.HasValue ? row.Number2.ToString() : "null") + ","));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                    ");

WriteLiteral("\r\n");

            
            #line 92 "..\..\Views\Dashboard\_NumberOfChatOfflineFormsTime.cshtml"
                    // Moves to the next row once the bare value has been written; the datetime
                    // form below is reached only for the other scales.
                    continue;
                }
                else {
            
            #line default
            #line hidden
WriteLiteral("                                        ");

            
            #line 94 "..\..\Views\Dashboard\_NumberOfChatOfflineFormsTime.cshtml"
                   // JavaScript Date.UTC takes a zero-based month, so 1 is subtracted: a row in
                   // month 3, day 5, at 14:30:00 with Number2 = 6 is written as
                   // [Date.UTC(year,2,5,14,30,0),6], with the row's own year in place of year. The
                   // DateTime parts are used as they are and read as UTC, whatever the value's
                   // Kind.
                   Write(Html.Raw("[Date.UTC(" +
                            row.DateTime.Year + "," + 
                            (row.DateTime.Month - 1) + "," +  
                            row.DateTime.Day + "," + 
                            row.DateTime.Hour + "," + 
                            row.DateTime.Minute + "," +   
                            row.DateTime.Second + "),"+ 
                            (row.Number2.HasValue ? row.Number2.ToString() : "null") + 
                        "],"));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                    ");

WriteLiteral("\r\n");

            
            #line 105 "..\..\Views\Dashboard\_NumberOfChatOfflineFormsTime.cshtml"
                }
            }
            
            #line default
            #line hidden
// Closes the only series, the series array, the options object and the script; the trailing commas
// left by the loop are valid in JavaScript array literals.
WriteLiteral("]\r\n                },\r\n            ]\r\n    });\r\n</script>\r\n");
        }
    }
}

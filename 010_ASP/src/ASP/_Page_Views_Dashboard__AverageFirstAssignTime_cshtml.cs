/*
 * Renders one dashboard widget for a DashboardItemModel whose Settings must be an
 * AverageFirstAssignTimeSettings, writing HTML and JavaScript text straight to the response in
 * statement order. When the scale is Current, Execute writes up to three text blocks (first
 * assignment, first reply, resolution), each with a localized title, the period subtitle and an
 * average from Average1, Average2 or Average3 taken as seconds. For any other scale it writes a
 * container div with a random id and a script that builds a Highcharts configuration object as
 * text. That object gets a category or datetime x axis, a line or column layout, and up to three
 * series filled from the NewTickets items. Every branch appends fragments of one JavaScript
 * literal, so braces, quotes and commas have to stay balanced across all combinations of flags and
 * scales.
 */
#pragma warning disable 1591

namespace ASP
{
    using RequestorWebMVC;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using Requestor.Application.Core;
    using Requestor.Application.Core.Utils;
    using Requestor.Domain.Model;
    using Requestor.IoC;
    using RequestorWebMVC.Controllers;
    using RequestorWebMVC.Models;
    using System;
    using System.Collections.Concurrent;
    using System.IO;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Http;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Xml.Serialization;
    using System.Web.WebPages;
    
    #line 1 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
    
    #line 2 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
    using LocalResources = LocalResources.Dashboard;
    
    #line default
    #line hidden
    using System.Web.WebPages.Html;
    
    /// <summary>
    /// Razor page for the dashboard's average-times widget; its model is a DashboardItemModel, and
    /// Model.Settings is read as AverageFirstAssignTimeSettings.
    /// </summary>
    public class _Page_Views_Dashboard__AverageFirstAssignTime_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.DashboardItemModel>
    {
        public _Page_Views_Dashboard__AverageFirstAssignTime_cshtml()
        {
        }
        /// <summary>
        /// Casts the current HttpContext's application object to global_asax; the cast throws
        /// InvalidCastException if the running application object is of another type.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Writes the whole widget in one pass. The order of the Write and WriteLiteral calls is
        /// the order of the text in the response, so moving a call moves its text in the HTML or in
        /// the script.
        /// </summary>
        public override void Execute()
        {
            
            #line 3 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
       
    // GetRandomFileName returns a fresh random name on each call. Both the container div's id and
    // the Highcharts.chart target use it, so several copies of this widget on one page each draw
    // into their own element.
    var rnd = System.IO.Path.GetRandomFileName();

    // The 'as' cast gives null when Settings is of another type, and the first settings access
    // below would then throw NullReferenceException. Callers must therefore supply
    // AverageFirstAssignTimeSettings.
    var settings = Model.Settings as AverageFirstAssignTimeSettings;


            
            #line default
            #line hidden
            WriteLiteral("\r\n");



            
            #line 10 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
     // Current shows plain numbers instead of a chart. Every other scale, Custom included, goes to
     // the chart branch at the else below.
     if (settings.Scale == HistoryTimePeriodType.Current)
    {
        // Each enabled flag adds one title/subtitle/value group. With all three flags off, this
        // branch writes only the leading line break.
        if (settings.AverageFirstAssignTime)
        {


            
            #line default
            #line hidden
WriteLiteral("        <div");

WriteLiteral(" class=\"average-title\"");

WriteLiteral(">\r\n");

WriteLiteral("            ");

            
            #line 16 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
       // Written through Write, so the localized title is HTML-encoded.
       Write(LocalResources._AverageFirstAssignTime.AverageFirstAssignmentTime);

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n");

            
            #line 18 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"




WriteLiteral("        <div");

WriteLiteral(" class=\"average-subtitle\"");

WriteLiteral(">\r\n");

WriteLiteral("            ");

            
            #line 21 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
       // Html.Raw writes the period text unencoded, so any markup it contains is rendered as HTML.
       Write(Html.Raw(settings.TimeFilter.GetTimePeriodAsString()));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n");

WriteLiteral("        <div");

WriteLiteral(" class=\"average-time\"");

WriteLiteral(">\r\n");



            
            #line 23 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
             // A null Average1 shows the localized NoData label instead of a time, so a missing
             // average never reaches TimeSpan.FromSeconds.
             if (Model.Average1.HasValue)
            {


            
            #line default
            #line hidden
            
            #line 25 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
           // The average is taken as seconds; for example, 90 becomes a TimeSpan of 1 minute 30
           // seconds before StringUtils.TimeSpan2Html formats it. Its output is written raw.
           Write(Html.Raw(StringUtils.TimeSpan2Html(TimeSpan.FromSeconds(Model.Average1.Value), true)));

            
            #line default
            #line hidden
            
            #line 25 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
                                                                                              

            }
            else
            {


            
            #line default
            #line hidden
WriteLiteral("                <span>");

            
            #line 29 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
                 // Shown inside a span in place of the time whenever the matching average is null.
                 Write(LocalResources._AverageFirstAssignTime.NoData);

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n");

            
            #line 30 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
            }

            
            #line default
            #line hidden
WriteLiteral("        </div>\r\n");

            
            #line 32 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"





        }
        // Same layout as the first-assignment block, with the first-reply title and Average2 as
        // its value.
        if (settings.AverageRepliesTime)
        {


            
            #line default
            #line hidden
WriteLiteral("        <div");

WriteLiteral(" class=\"average-title\"");

WriteLiteral(">\r\n");

WriteLiteral("            ");

            
            #line 40 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
       Write(LocalResources._AverageFirstAssignTime.AverageFirstReplyTime);

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n");

            
            #line 42 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"




WriteLiteral("        <div");

WriteLiteral(" class=\"average-subtitle\"");

WriteLiteral(">\r\n");

WriteLiteral("            ");

            
            #line 45 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
       Write(Html.Raw(settings.TimeFilter.GetTimePeriodAsString()));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n");

WriteLiteral("        <div");

WriteLiteral(" class=\"average-time\"");

WriteLiteral(">\r\n");



            
            #line 47 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
             // Average2 feeds the first-reply block here. In the chart, the first-reply series
             // reads Number1 instead.
             if (Model.Average2.HasValue)
            {


            
            #line default
            #line hidden
            
            #line 49 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
           Write(Html.Raw(StringUtils.TimeSpan2Html(TimeSpan.FromSeconds(Model.Average2.Value), true)));

            
            #line default
            #line hidden
            
            #line 49 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
                                                                                              

            }
            else
            {


            
            #line default
            #line hidden
WriteLiteral("                <span>");

            
            #line 53 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
                 Write(LocalResources._AverageFirstAssignTime.NoData);

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n");

            
            #line 54 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
            }

            
            #line default
            #line hidden
WriteLiteral("        </div>\r\n");

            
            #line 56 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"





        }
        // Same layout again, with the resolution title and Average3 as its value.
        if (settings.AverageResolutionTime)
        {


            
            #line default
            #line hidden
WriteLiteral("        <div");

WriteLiteral(" class=\"average-title\"");

WriteLiteral(">\r\n");

WriteLiteral("            ");

            
            #line 64 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
       Write(LocalResources._AverageFirstAssignTime.AverageResolutionTime);

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n");

            
            #line 66 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"




WriteLiteral("        <div");

WriteLiteral(" class=\"average-subtitle\"");

WriteLiteral(">\r\n");

WriteLiteral("            ");

            
            #line 69 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
       Write(Html.Raw(settings.TimeFilter.GetTimePeriodAsString()));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n");

WriteLiteral("        <div");

WriteLiteral(" class=\"average-time\"");

WriteLiteral(">\r\n");



            
            #line 71 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
             // Null Average3 falls back to the NoData label, like the two blocks above.
             if (Model.Average3.HasValue)
            {


            
            #line default
            #line hidden
            
            #line 73 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
           Write(Html.Raw(StringUtils.TimeSpan2Html(TimeSpan.FromSeconds(Model.Average3.Value), true)));

            
            #line default
            #line hidden
            
            #line 73 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
                                                                                              

            }
            else
            {


            
            #line default
            #line hidden
WriteLiteral("                <span>");

            
            #line 77 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
                 Write(LocalResources._AverageFirstAssignTime.NoData);

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n");

            
            #line 78 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
            }

            
            #line default
            #line hidden
WriteLiteral("        </div>\r\n");

            
            #line 79 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"





        }

    }
    else
    {
        


            
            #line default
            #line hidden
// Chart branch: an empty div for Highcharts to draw into, followed by a script that creates the
// chart.
WriteLiteral("    <div");

// Emits id="…" with rnd as its value, matching the id passed to Highcharts.chart below.
WriteAttribute("id", Tuple.Create(" id=\"", 2486), Tuple.Create("\"", 2496)
            
            #line 87 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
, Tuple.Create(Tuple.Create("", 2491), Tuple.Create<System.Object, System.Int32>(rnd
            
            #line default
            #line hidden
, 2491), false)
);

WriteLiteral(" data-id=\"");

            
            #line 87 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
                          // Write HTML-encodes Model.Id into the data-id attribute.
                          Write(Model.Id);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral("></div>\r\n");

WriteLiteral("    <script>\r\n");

// Highcharts.chart takes the element id as its first argument, so this must be the same rnd value
// as the div's id.
WriteLiteral("        var chart = Highcharts.chart(\'");

            
            #line 89 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
                                  Write(rnd);

            
            #line default
            #line hidden
WriteLiteral("\', {\r\n            title: {\r\n                text: \'\',\r\n            },\r\n            subtitle: {\r\n                text: \'");

            
            #line 96 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
                    // The period text is written raw inside a single-quoted JavaScript string to
                    // become the chart subtitle.
                    Write(Html.Raw(settings.TimeFilter.GetTimePeriodAsString()));

            
            #line default
            #line hidden
WriteLiteral("\',\r\n            },\r\n            xAxis: {\r\n");



            
            #line 99 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
                // Custom uses a category axis labeled by each NewTickets item's Title. Every other
                // scale uses a datetime axis whose points carry their own timestamps.
                if (settings.Scale == HistoryTimePeriodType.Custom){

            
            #line default
            #line hidden
WriteLiteral("                        ");

WriteLiteral("\r\n                categories: [");

            
            #line 101 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
                // Each NewTickets item produces one category. The Custom-mode data arrays below
                // walk the same list in the same order, so the i-th value lines up with the i-th
                // label.
                foreach (var item in Model.NewTickets) {

            
            #line default
            #line hidden
WriteLiteral("                                            ");

WriteLiteral("\r\n                                \'");

            
            #line 103 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
                           // The title is written raw between single quotes and followed by a
                           // comma; the last entry keeps its trailing comma, which a JavaScript
                           // array literal accepts.
                           Write(Html.Raw(item.Title));

            
            #line default
            #line hidden
WriteLiteral("\',\r\n                            ");

WriteLiteral("\r\n");

            
            #line 105 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
                }

            
            #line default
            #line hidden
WriteLiteral("                ],\r\n                ");

WriteLiteral("\r\n");



            
            #line 108 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
                }else{

            
            #line default
            #line hidden
WriteLiteral("                        ");

// Datetime axis: the labels object gets a format only for the five scales in the switch below.
WriteLiteral("\r\n                type: \'datetime\',\r\n                labels: {\r\n");



            
            #line 112 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
                        // The switch has no default. A scale outside LastHour, Lastday, LastWeek,
                        // LastMonth and LastYear writes no label format, and Highcharts falls back
                        // to its own.
                        switch (settings.Scale)
                        {
                            case HistoryTimePeriodType.LastHour:

            
            #line default
            #line hidden
WriteLiteral("                        ");

// The format string is assembled in the browser from global variables such as
// highchartsDatetimeFormatHour. The page must define them before this script runs, or it fails
// with a ReferenceError.
WriteLiteral("\r\n                format: \'{value: \' + highchartsDatetimeFormatHour + \'}\',\r\n   ");

WriteLiteral("                     ");

WriteLiteral("\r\n");



            
            #line 115 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
            break; case HistoryTimePeriodType.Lastday:

            
            #line default
            #line hidden
WriteLiteral("                        ");

WriteLiteral("\r\n                format: \'{value: \' + highchartsDatetimeFormatDay + \'}\',\r\n");

WriteLiteral("                                    ");

WriteLiteral("\r\n");



            
            #line 117 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
            break; case HistoryTimePeriodType.LastWeek:

            
            #line default
            #line hidden
WriteLiteral("                                        ");

WriteLiteral("\r\n                format: \'{value: \' + highchartsDatetimeFormatWeek + \'}\',\r\n");

WriteLiteral("                                    ");

WriteLiteral("\r\n");



            
            #line 119 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
            break; case HistoryTimePeriodType.LastMonth:

            
            #line default
            #line hidden
WriteLiteral("                                        ");

WriteLiteral("\r\n                format: \'{value: \' + highchartsDatetimeFormatMonth + \'}\',\r\n       ");

WriteLiteral("             ");

WriteLiteral("\r\n");



            
            #line 121 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
            break; case HistoryTimePeriodType.LastYear:

            
            #line default
            #line hidden
WriteLiteral("                                        ");

WriteLiteral("\r\n                format: \'{value: \' + highchartsDatetimeFormatYear + \'}\',\r\n");

WriteLiteral("                        ");

WriteLiteral("\r\n");



            
            #line 123 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
  break;}

            
            #line default
            #line hidden
WriteLiteral("                },\r\n");



            
            #line 126 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
 // A second switch over the same scale sets tickInterval, in milliseconds as Highcharts expects
 // for datetime axes. Unlisted scales again write nothing.
 switch (settings.Scale) {
                    case HistoryTimePeriodType.LastHour:

            
            #line default
            #line hidden
WriteLiteral("                 ");

// 36e5 is 3,600,000 milliseconds, one hour; the other cases multiply it, so a day is 24 × 36e5 =
// 86,400,000.
WriteLiteral("\r\n            tickInterval: 1 * 36e5, // one hour\r\n            ");

WriteLiteral("\r\n");



            
            #line 129 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
            break; case HistoryTimePeriodType.Lastday:

            
            #line default
            #line hidden
WriteLiteral("                 ");

WriteLiteral("\r\n            tickInterval: 24 * 36e5, // one day\r\n            ");

WriteLiteral("\r\n");



            
            #line 131 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
            break; case HistoryTimePeriodType.LastWeek:

            
            #line default
            #line hidden
WriteLiteral("                 ");

WriteLiteral("\r\n            tickInterval: 7 * 24 * 36e5, // one week\r\n            ");

WriteLiteral("\r\n");



            
            #line 133 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
            break; case HistoryTimePeriodType.LastMonth:

            
            #line default
            #line hidden
WriteLiteral("                 ");

// Month ticks aim for 30-day spacing, and minTickInterval keeps Highcharts from placing them
// closer than 28 days.
WriteLiteral("\r\n                tickInterval: 30 * 24 * 36e5, // one month\r\n        " +
"        minTickInterval: 28 * 24 * 36e5,\r\n            ");

WriteLiteral("\r\n");



            
            #line 136 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
            break; case HistoryTimePeriodType.LastYear:

            
            #line default
            #line hidden
WriteLiteral("                 ");

WriteLiteral("\r\n            tickInterval: 365 * 24 * 36e5, // one year\r\n                 ");

WriteLiteral("\r\n");



            
            #line 138 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
            break; }

            
            #line default
            #line hidden
// Written for every non-Custom scale, after the tick settings. Each Highcharts time unit maps to
// the matching global format variable, which must exist in the page.
WriteLiteral("                dateTimeLabelFormats: {\r\n                    second: highchartsD" +
"atetimeFormatSecond,\r\n                    minute: highchartsDatetimeFormatMi" +
"nute,\r\n                    hour: highchartsDatetimeFormatHour,\r\n             " +
"       day: highchartsDatetimeFormatDay,\r\n                    week: highcha" +
"rtsDatetimeFormatWeek,\r\n                    month: highchartsDatetimeFormatMo" +
"nth,\r\n                    year: highchartsDatetimeFormatYear\r\n                }\r\n  " +
"              ");

WriteLiteral("\r\n");



            
            #line 149 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
                }

            
            #line default
            #line hidden
// Closes the xAxis object opened before the Custom test and turns off the Highcharts credits
// label.
WriteLiteral("            },\r\n            credits: {\r\n                enabled: false\r\n          " +
"  },\r\n");



            
            #line 154 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
            // ChartType 1 sets no chart.type, so Highcharts draws its default line chart. Any
            // other value, 0 or negative included, gives a column chart.
            if (settings.ChartType == 1) {

            
            #line default
            #line hidden
WriteLiteral("            ");

WriteLiteral("\r\n            yAxis: {\r\n                title: {\r\n                    text: \'" +
"");

            
            #line 157 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
                                  // The y-axis title is written raw inside a single-quoted
                                  // JavaScript string.
                                  Write(Html.Raw(LocalResources._AverageFirstAssignTime.AverageTimeInMinutes));

            
            #line default
            #line hidden
// Line mode draws a 1-pixel reference line at y = 0 and a vertical legend centered at the bottom;
// the tooltip object is left empty, so Highcharts uses its default tooltip.
WriteLiteral("\'\r\n                },\r\n                plotLines: [{\r\n                    value" +
": 0,\r\n                    width: 1,\r\n                    color: \'#808080\'\r\n     " +
"           }]\r\n            },\r\n            tooltip: {\r\n            },\r\n   " +
"         legend: {\r\n                layout: \'vertical\',\r\n                align:" +
" \'center\',\r\n                verticalAlign: \'bottom\'\r\n            },\r\n");

WriteLiteral("            ");

WriteLiteral("\r\n");



            
            #line 170 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"

            }else{

            
            #line default
            #line hidden
WriteLiteral("            ");

// Column mode sets chart.type to column, pins the y axis to start at 0 and uses padded, borderless
// columns.
WriteLiteral("\r\n            chart: {\r\n                type: \'column\'\r\n            },\r\n      " +
"      yAxis: {\r\n                title: {\r\n                    text: \'");

            
            #line 174 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
                                  Write(Html.Raw(LocalResources._AverageFirstAssignTime.AverageTimeInMinutes));

            
            #line default
            #line hidden
WriteLiteral("\'\r\n                },\r\n                min: 0,\r\n                type: \'Ticket" +
"s\'\r\n            },\r\n            plotOptions: {\r\n                column: {\r\n     " +
"               pointPadding: 0.2,\r\n                    borderWidth: 0,\r\n      " +
"          }\r\n            },\r\n            tooltip: {\r\n");



            
            #line 183 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
                // Only LastWeek in column mode gets a custom tooltip formatter; the other scales
                // keep the default tooltip.
                if (settings.Scale == HistoryTimePeriodType.LastWeek){

            
            #line default
            #line hidden
WriteLiteral("                    ");

// '%Y/%W' formats the point's x timestamp as year and week number, followed by the page's week
// suffix variable, a colored dot, the series name and the y value.
WriteLiteral("\r\n                formatter: function () {\r\n                    return Highc" +
"harts.dateFormat(\'%Y/%W\', new Date(this.x)) + \" \" + highchartsDatetimeForma" +
"tWeekShortcutForTooltip + \'<br/>\' +\r\n                    \'<span");

WriteLiteral(" style=\"color: \' + this.color + \'\"");

WriteLiteral(">\\u25CF</span> \' + this.series.name + \' : <b>\' + this.y + \' </b><br/>\';\r" +
"\n                }\r\n                ");

WriteLiteral("\r\n");



            
            #line 189 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
                }

            
            #line default
            #line hidden
WriteLiteral("            },\r\n            ");

WriteLiteral("\r\n");



            
            #line 192 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
            }

            
            #line default
            #line hidden
// Series are written in a fixed order (first assignment, first reply, resolution), each only when
// its settings flag is true. With all three flags off the array is empty.
WriteLiteral("            series: [\r\n");



            
            #line 194 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
            // The first-assignment series reads Number2 from each NewTickets item, while the text
            // block above uses Average1 for the same title.
            if(settings.AverageFirstAssignTime) {

            
            #line default
            #line hidden
WriteLiteral("                ");

WriteLiteral("\r\n                    {\r\n                        name: \'");

            
            #line 196 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
                          Write(Html.Raw((LocalResources._AverageFirstAssignTime.AverageFirstAssignmentTime)));

            
            #line default
            #line hidden
WriteLiteral("\',\r\n                        color: \'#7CBB2F\',\r\n                        data: [");



            
            #line 198 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
                          // One data entry per NewTickets item, in list order, so the series stays
                          // aligned with the categories in Custom mode and with the item
                          // timestamps otherwise.
                          foreach (var item in Model.NewTickets) {
                                // A null Number2 becomes a null point instead of being skipped,
                                // which keeps positions aligned and leaves a gap in the chart.
                                if(item.Number2 != null ) {
                                    // Custom points are bare values matched to categories by
                                    // position; datetime points are [timestamp, value] pairs.
                                    if (settings.Scale == HistoryTimePeriodType.Custom){

            
            #line default
            #line hidden
WriteLiteral("                                        ");

WriteLiteral("\r\n");

WriteLiteral("                                            ");

            
            #line 202 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
                                   // In Range mode the value is written with plain ToString()
                                   // under the invariant culture. In datetime mode it is written
                                   // with a fixed format under the invariant culture.
                                   Write(Html.Raw(item.Number2.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) + ","));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");

WriteLiteral("\r\n");



            
            #line 204 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
                                    }else{

            
            #line default
            #line hidden
WriteLiteral("                                        ");

WriteLiteral("\r\n");

WriteLiteral("                                            ");

            
            #line 206 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
                                   // Date.UTC counts months from 0, so Month - 1 is passed: a
                                   // DateTime in month 3 becomes Date.UTC(year, 2, day, hour,
                                   // minute, second). The "0.0" format always keeps one decimal,
                                   // so 12 is written as 12.0 and 3.46 as 3.5.
                                   Write(Html.Raw("[Date.UTC(" + item.DateTime.Year + "," + (item.DateTime.Month - 1) + "," + item.DateTime.Day + ","
                                + item.DateTime.Hour + "," + item.DateTime.Minute + "," + item.DateTime.Second + ")," + item.Number2.Value.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + "],"));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");

WriteLiteral("\r\n");



            
            #line 208 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
                                    }
                                } else {
                                    // Null value: Custom writes a bare null; datetime scales write
                                    // the timestamp with a null value.
                                    if (settings.Scale == HistoryTimePeriodType.Custom){

            
            #line default
            #line hidden
WriteLiteral("                                            ");

WriteLiteral("\r\n");

WriteLiteral("                                                ");

            
            #line 211 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
                                       // A bare null keeps this category slot filled, so later
                                       // values stay under their own labels.
                                       Write(Html.Raw("null,"));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                            ");

WriteLiteral("\r\n");



            
            #line 213 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
                                        // The continue is what keeps Custom mode from also writing
                                        // the datetime null pair below; without it each missing
                                        // value would add two entries and shift every later point.
                                        continue;
                                    }

            
            #line default
            #line hidden
WriteLiteral("                                            ");

WriteLiteral("\r\n");

WriteLiteral("                                                ");

            
            #line 215 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
                                   // The point keeps its timestamp but has no value, so Highcharts
                                   // leaves a gap at that time.
                                   Write(Html.Raw("[Date.UTC(" + item.DateTime.Year + "," + (item.DateTime.Month - 1) + "," + item.DateTime.Day + ","
                                + item.DateTime.Hour + "," + item.DateTime.Minute + "," + item.DateTime.Second + "), null],"));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                            ");

WriteLiteral("\r\n");

            
            #line 217 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
                                    }
                            }

            
            #line default
            #line hidden
// Closes the data array and the series object. The trailing comma is accepted inside the enclosing
// JavaScript array.
WriteLiteral("]\r\n                    },");

WriteLiteral(" ");



            
            #line 219 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
            }

            
            #line default
            #line hidden
WriteLiteral("            ");



            
            #line 221 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
            // The first-reply series reads Number1 and follows the same null and scale rules as
            // the series above.
            if(settings.AverageRepliesTime) {

            
            #line default
            #line hidden
WriteLiteral("                ");

WriteLiteral("\r\n                    {\r\n                        name: \'");

            
            #line 223 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
                          Write(Html.Raw((LocalResources._AverageFirstAssignTime.AverageFirstReplyTime)));

            
            #line default
            #line hidden
WriteLiteral("\',\r\n                        color: \'#8D6CAB\',\r\n                        data: [");



            
            #line 225 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
                          foreach (var item in Model.NewTickets) {
                                if(item.Number1 != null ) {
                                    if (settings.Scale == HistoryTimePeriodType.Custom){

            
            #line default
            #line hidden
WriteLiteral("                                        ");

WriteLiteral("\r\n");

WriteLiteral("                                            ");

            
            #line 229 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
                                   // Custom mode: the Number1 value plus a comma, matched to the
                                   // category at the same index.
                                   Write(Html.Raw(item.Number1.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) + ","));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");

WriteLiteral("\r\n");



            
            #line 231 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
                                    }else{

            
            #line default
            #line hidden
WriteLiteral("                                        ");

WriteLiteral("\r\n");

WriteLiteral("                                            ");

            
            #line 233 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
                                   // Same timestamp conversion as the first series, month minus 1
                                   // included, with Number1 formatted as "0.0".
                                   Write(Html.Raw("[Date.UTC(" + item.DateTime.Year + "," + (item.DateTime.Month - 1) + "," + item.DateTime.Day + ","
                                + item.DateTime.Hour + "," + item.DateTime.Minute + "," + item.DateTime.Second + ")," + item.Number1.Value.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + "],"));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");

WriteLiteral("\r\n");



            
            #line 235 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
                                    }
                                } else {
                                    if (settings.Scale == HistoryTimePeriodType.Custom){

            
            #line default
            #line hidden
WriteLiteral("                                        ");

WriteLiteral("\r\n");

WriteLiteral("                                            ");

            
            #line 238 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
                                   Write(Html.Raw("null,"));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");

WriteLiteral("\r\n");



            
            #line 240 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
                                        // Skips the datetime null pair so a Custom-mode gap is
                                        // written only once.
                                        continue;
                                    }

            
            #line default
            #line hidden
WriteLiteral("                                        ");

WriteLiteral("\r\n");

WriteLiteral("                                            ");

            
            #line 242 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
                                   Write(Html.Raw("[Date.UTC(" + item.DateTime.Year + "," + (item.DateTime.Month - 1) + "," + item.DateTime.Day + ","
                                + item.DateTime.Hour + "," + item.DateTime.Minute + "," + item.DateTime.Second + "), null],"));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");

WriteLiteral("\r\n");

            
            #line 244 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
                                    }
                            }

            
            #line default
            #line hidden
WriteLiteral("]\r\n                    },");

WriteLiteral(" ");



            
            #line 246 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
            }

            
            #line default
            #line hidden
WriteLiteral("             ");



            
            #line 248 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
            // The resolution series reads Number4 and is written last, after the other enabled
            // series.
            if(settings.AverageResolutionTime) {

            
            #line default
            #line hidden
WriteLiteral("                ");

WriteLiteral("\r\n                    {\r\n                        name: \'");

            
            #line 250 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
                          Write(Html.Raw((LocalResources._AverageFirstAssignTime.AverageResolutionTime)));

            
            #line default
            #line hidden
WriteLiteral("\',\r\n                        color: \'#E68523\',\r\n                        data: [");



            
            #line 252 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
                          foreach (var item in Model.NewTickets) {
                                if(item.Number4 != null ) {
                                    if (settings.Scale == HistoryTimePeriodType.Custom){

            
            #line default
            #line hidden
WriteLiteral("                        ");

WriteLiteral("\r\n");

WriteLiteral("                            ");

            
            #line 256 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
                                   // Custom mode: the Number4 value plus a comma; the existing
                                   // comment on the first series describes the culture used.
                                   Write(Html.Raw(item.Number4.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) + ","));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        ");

WriteLiteral("\r\n");



            
            #line 258 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
                                    }else{

            
            #line default
            #line hidden
WriteLiteral("                        ");

WriteLiteral("\r\n");

WriteLiteral("                            ");

            
            #line 260 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
                                   // Unlike the other series, "0.#" drops a zero fraction: 12.0 is
                                   // written as 12, and 3.46 as 3.5.
                                   Write(Html.Raw("[Date.UTC(" + item.DateTime.Year + "," + (item.DateTime.Month - 1) + "," + item.DateTime.Day + ","
                                + item.DateTime.Hour + "," + item.DateTime.Minute + "," + item.DateTime.Second + ")," + item.Number4.Value.ToString("0.#", System.Globalization.CultureInfo.InvariantCulture) + "],"));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        ");

WriteLiteral("\r\n");



            
            #line 262 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
                                    }
                                } else {
                                    if (settings.Scale == HistoryTimePeriodType.Custom){

            
            #line default
            #line hidden
WriteLiteral("                                        ");

WriteLiteral("\r\n");

WriteLiteral("                                            ");

            
            #line 265 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
                                   Write(Html.Raw("null,"));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");

WriteLiteral("\r\n");



            
            #line 267 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
                                        // Prevents the datetime null pair from also being written
                                        // in Custom mode.
                                        continue;
                                    }

            
            #line default
            #line hidden
WriteLiteral("                                        ");

WriteLiteral("\r\n");

WriteLiteral("                                            ");

            
            #line 269 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
                                   // Datetime gap for a missing Number4: the timestamp with a null
                                   // value.
                                   Write(Html.Raw("[Date.UTC(" + item.DateTime.Year + "," + (item.DateTime.Month - 1) + "," + item.DateTime.Day + ","
                                + item.DateTime.Hour + "," + item.DateTime.Minute + "," + item.DateTime.Second + "), null],"));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");

WriteLiteral("\r\n");

            
            #line 271 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
                                    }
                            }

            
            #line default
            #line hidden
WriteLiteral("]\r\n                    },");

WriteLiteral(" ");



            
            #line 273 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
            }

            
            #line default
            #line hidden
// Closes the series array, the configuration object, the Highcharts.chart call and the script
// element. This is the last text of the chart branch.
WriteLiteral("]\r\n        });\r\n    </script>\r\n");



            
            #line 277 "..\..\Views\Dashboard\_AverageFirstAssignTime.cshtml"
    }

            
            #line default
            #line hidden
        }
    }
}
#pragma warning restore 1591

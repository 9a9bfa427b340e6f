/*
 * Renders one dashboard chart item as an empty div with a random id and a script that builds a
 * Highcharts chart inside it from the model's rows. The settings object read from Model.Settings
 * drives the output. Scale picks a category or datetime x axis, its label format and its tick
 * spacing. ChartType picks a line or column chart, and the Average, Max and Min flags decide which
 * of up to three series are written. ChatTypeIsTimeType splits Model.Type into duration charts,
 * whose y values are seconds shown as minutes with humanized tooltips, and chat volume charts,
 * which keep plain counts. Execute writes everything to the response in one pass, so its C#
 * branches choose which JavaScript fragments appear and in what order.
 */
namespace ASP
{
	using System;
	using System.Globalization;
	using System.IO;
	using System.Linq;
	using System.Runtime.CompilerServices;
	using System.Security.Cryptography;
	using System.Web;
	using System.Web.Caching;
	using System.Web.Profile;
	using System.Web.Routing;
	using System.Web.Security;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;
	using System.Web.UI.WebControls;
	using System.Web.UI.WebControls.WebParts;
	using System.Web.WebPages;
	using System.Web.WebPages.Html;
	using Requestor.Application.Security;
	using Requestor.Domain.Enumerations;
	using Requestor.Domain.Model;
	using Requestor.Domain.Model.Enumerations;
	using Requestor.Domain.Repository;
	using Trirand.Web.Mvc;
	using System.Web.Http;
	using System.Net.Http;
	using System.Net.Http.Headers;
	using Newtonsoft.Json;
	using MvcSiteMapProvider.Web.Html;
	using System.Web.Mvc;
	using System.Web.Mvc.Ajax;
	using System.Web.Mvc.Html;
	using MvcCheckBoxList.Model;
	using RequestorWebMVC;
	using RequestorWebMVC.Models;
	
	/// <summary>
	/// View page typed to DashboardItemModel. It reads Model.Type, Model.Settings, Model.Id and
	/// Model.NewTickets, and writes HTML and script text directly to the response writer.
	/// </summary>
	public class _Page_Views_Dashboard__ChatLengthTime_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.DashboardItemModel>
    {
        #line hidden
        #pragma warning disable 1591
		/// <summary>
		/// Classifies the chart kind and is called up to five times while the page renders.
		/// AverageDuration, LongestDuration, ShortestDuration and TotalDuration return true.
		/// ChatVolume returns false. Every other Model.Type throws, so an unsupported type aborts
		/// rendering at the first call, after the div and x-axis script have already been written.
		/// </summary>
		private bool ChatTypeIsTimeType()
        {
            switch(Model.Type)
            {
                case DashboardItemEnum.AverageDuration:
                case DashboardItemEnum.LongestDuration:
                case DashboardItemEnum.ShortestDuration:
                case DashboardItemEnum.TotalDuration:
                    return true;
                case DashboardItemEnum.ChatVolume:
                    return false;
                default:
                    // The message includes the offending enum value so the failing dashboard item
                    // can be identified from the exception alone.
                    throw new ArgumentException("Wrong chatType passed. (" + Model.Type + ")");
            }
        }
        #pragma warning restore 1591
	
        public _Page_Views_Dashboard__ChatLengthTime_cshtml()
        {
        }
        /// <summary>
        /// Exposes the running HttpApplication cast to global_asax. The cast throws
        /// InvalidCastException if the application instance is of another type.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Emits the whole widget in document order: the div, the chart title and subtitle, the x
        /// axis, an optional tooltip, the chart type, the y axis, then the series array. Each C#
        /// branch only picks which literal JavaScript text is appended, so the braces and commas
        /// written across branches must stay balanced together.
        /// </summary>
        public override void Execute()
        {
            
            #line 9 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
  
    // The "as" cast yields null when Settings is of another type. Every later settings member
    // access depends on this being a ChatLengthTimeSettings.
    var settings = Model.Settings as ChatLengthTimeSettings;
    // GetRandomFileName returns a random short string. It serves as a per-render element id, so
    // several chart widgets on one page each get their own container for Highcharts.chart to
    // target.
    var divId = Path.GetRandomFileName();

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");


WriteLiteral("\r\n<div");

// Writes the id attribute on the container div, using divId as its value.
WriteAttribute("id", Tuple.Create(" id=\"", 1002), Tuple.Create("\"", 1012)
            
            #line 16 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
, Tuple.Create(Tuple.Create("", 1007), Tuple.Create<System.Object, System.Int32>(divId
            
            #line default
            #line hidden
, 1007), false)
);

WriteLiteral(" data-id=\"");

            
            #line 16 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
                                // The dashboard item's Id rides along as data-id, so client script
                                // can map the rendered div back to its DashboardItemModel.
                                Write(Model.Id);

            
            #line default
            #line hidden
WriteLiteral("\"");

// The JavaScript variable chart is assigned the Highcharts instance, and the first argument names
// the div written just above by its random id.
WriteLiteral("></div>\r\n\r\n<script>\r\n    var chart = Highcharts.chart(\'");

            
            #line 19 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
            Write(divId);

            
            #line default
            #line hidden
WriteLiteral(@"', {
        title: {
            text: '',
        },
        subtitle: {
            text: '");

            
            #line 24 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
               // The subtitle is the string returned by GetTimePeriodAsString. It is written
               // unencoded inside a single-quoted JavaScript string.
               Write(Html.Raw(settings.TimeFilter.GetTimePeriodAsString()));

            
            #line default
            #line hidden
WriteLiteral(@"',
        },
        xAxis: {
");

            
            #line 27 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
              
                // OnlyToday gets a category axis labelled by row titles. Every other scale falls
                // to the default branch and gets a datetime axis whose x values are timestamps.
                switch (settings.Scale)
                {
                    case HistoryTimePeriodType.OnlyToday:
                        {

            
            #line default
            #line hidden
WriteLiteral(@"                ");
WriteLiteral("\r\n                    categories: [\r\n");

            
            #line 32 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
                         // One category is written per row in NewTickets, in list order. Each
                         // series later writes one value per row in the same order, so values line
                         // up with categories by index. An empty list gives an empty categories
                         // array.
                         foreach (var row in Model.NewTickets)
                        {

            
            #line default
            #line hidden
WriteLiteral("                            ");
WriteLiteral("\'");

            
            #line 33 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
                           // Each title is written raw between single quotes, followed by a comma.
                           Write(Html.Raw(row.Title));

            
            #line default
            #line hidden
WriteLiteral("\',\r\n");

            
            #line 34 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
                        }

            
            #line default
            #line hidden
WriteLiteral("                    ],\r\n                ");
WriteLiteral("\r\n");

            
            #line 36 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
                        break;
                        }
                    // Datetime axis used for every scale except OnlyToday. Points written later
                    // carry Date.UTC timestamps in milliseconds.
                    default:
                        {

            
            #line default
            #line hidden
WriteLiteral(@"                ");
WriteLiteral(@"
                    type: 'datetime',
                    labels: {
");

            
            #line 42 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
                         // Only the five listed datetime scales write a labels.format line. Each
                         // line concatenates a page-level JavaScript format variable into a
                         // Highcharts format template. These variables, and the other
                         // highchartsDatetimeFormat* names used below, must exist on the page
                         // before this script runs. Any other Scale value writes an empty labels
                         // object.
                         switch (settings.Scale)
                        {
                            case HistoryTimePeriodType.Last24Hours:

            
            #line default
            #line hidden
WriteLiteral("                                ");
WriteLiteral("format: \'{value: \' + highchartsDatetimeFormatHour + \'}\',\r\n");

            
            #line 45 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
                               break;
                            case HistoryTimePeriodType.WithinLast7Days:

            
            #line default
            #line hidden
WriteLiteral("                                ");
WriteLiteral("format: \'{value: \' + highchartsDatetimeFormatDay + \'}\',\r\n");

            
            #line 48 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
                               break;
                            case HistoryTimePeriodType.LastWeek:

            
            #line default
            #line hidden
WriteLiteral("                                ");
WriteLiteral("format: \'{value: \' + highchartsDatetimeFormatWeek + \'}\',\r\n");

            
            #line 51 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
                               break;
                            case HistoryTimePeriodType.LastMonth:

            
            #line default
            #line hidden
WriteLiteral("                                ");
WriteLiteral("format: \'{value: \' + highchartsDatetimeFormatMonth + \'}\',\r\n");

            
            #line 54 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
                               break;
                            case HistoryTimePeriodType.LastYear:

            
            #line default
            #line hidden
WriteLiteral("                                ");
WriteLiteral("format: \'{value: \' + highchartsDatetimeFormatYear + \'}\',\r\n");

            
            #line 57 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
                               break;
                        }

            
            #line default
            #line hidden
WriteLiteral(@"                    },
");

            
            #line 60 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
                     // Tick spacing is in milliseconds, and 36e5 is 3,600,000 ms, one hour. The
                     // day spacing is 24 × 36e5 = 86,400,000 ms and the week spacing is 7 × 24 ×
                     // 36e5 = 604,800,000 ms.
                     switch (settings.Scale)
                    {
                        case HistoryTimePeriodType.Last24Hours:

            
            #line default
            #line hidden
WriteLiteral("                            ");
WriteLiteral("tickInterval: 1 * 36e5, // one hour\r\n");

            
            #line 63 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
                           break;
                        case HistoryTimePeriodType.WithinLast7Days:

            
            #line default
            #line hidden
WriteLiteral("                            ");
WriteLiteral("tickInterval: 24 * 36e5, // one day\r\n");

            
            #line 66 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
                           break;
                        case HistoryTimePeriodType.LastWeek:

            
            #line default
            #line hidden
WriteLiteral("                            ");
WriteLiteral("tickInterval: 7 * 24 * 36e5, // one week\r\n");

            
            #line 69 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
                           break;
                        case HistoryTimePeriodType.LastMonth:

            
            #line default
            #line hidden
WriteLiteral("                            ");
// A month is approximated as 30 days, 2,592,000,000 ms.
WriteLiteral("tickInterval: 30 * 24 * 36e5, // one month\r\n");
WriteLiteral("                            ");
// minTickInterval of 28 days (2,419,200,000 ms) keeps Highcharts from placing month ticks closer
// together than the shortest month.
WriteLiteral("minTickInterval: 28 * 24 * 36e5,\r\n");

            
            #line 72 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
                           break;
                        case HistoryTimePeriodType.LastYear:

            
            #line default
            #line hidden
WriteLiteral("                            ");
// A year is taken as 365 days, 31,536,000,000 ms.
WriteLiteral("tickInterval: 365 * 24 * 36e5, // one year\r\n");

            
            #line 75 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
                           break;
                    }

            
            #line default
            #line hidden
// Gives Highcharts a format for every time unit it may pick when it chooses tick labels itself.
// These use the same page-level format variables as the labels and tooltip.
WriteLiteral(@"                    dateTimeLabelFormats: {
                        second: highchartsDatetimeFormatSecond,
                        minute: highchartsDatetimeFormatMinute,
                        hour: highchartsDatetimeFormatHour,
                        day: highchartsDatetimeFormatDay,
                        week: highchartsDatetimeFormatWeek,
                        month: highchartsDatetimeFormatMonth,
                        year: highchartsDatetimeFormatYear
                    }
                ");
WriteLiteral("\r\n");

            
            #line 87 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"                       
                        // Ends the default datetime branch; the following text closes the xAxis
                        // object for both branches.
                        break;
                    }
            }

            
            #line default
            #line hidden
// Turns off the Highcharts credits label on the chart.
WriteLiteral("        },\r\n        credits: {\r\n            enabled: false\r\n        },\r\n");

            
            #line 93 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
     // Only duration charts get a custom tooltip. Chat volume charts keep the Highcharts default
     // tooltip, which shows the raw count.
     if (ChatTypeIsTimeType())
    {

            
            #line default
            #line hidden
WriteLiteral("            ");
WriteLiteral(@"
                tooltip: {
                     formatter: function () {
                         var s = '<span");

WriteLiteral(" style=\"font-size: x-small;\"");

WriteLiteral(">\' +\r\n");

            
            #line 98 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
                               // The tooltip header shows this.x, the category title, for
                               // OnlyToday. For the datetime scales it formats the timestamp with
                               // the same format variable the axis labels use for that scale.
                               switch (settings.Scale)
                                {
                                    case HistoryTimePeriodType.OnlyToday:

            
            #line default
            #line hidden
WriteLiteral("                                    ");
WriteLiteral("this.x\r\n");

            
            #line 101 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
                                       break;
                                    case HistoryTimePeriodType.Last24Hours:

            
            #line default
            #line hidden
WriteLiteral("                                    ");
WriteLiteral("Highcharts.dateFormat(highchartsDatetimeFormatHour, this.x)\r\n");

            
            #line 104 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
                                       break;
                                    case HistoryTimePeriodType.WithinLast7Days:

            
            #line default
            #line hidden
WriteLiteral("                                    ");
WriteLiteral("Highcharts.dateFormat(highchartsDatetimeFormatDay, this.x)\r\n");

            
            #line 107 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
                                       break;
                                    case HistoryTimePeriodType.LastWeek:

            
            #line default
            #line hidden
WriteLiteral("                                    ");
WriteLiteral("Highcharts.dateFormat(highchartsDatetimeFormatWeek, this.x)\r\n");

            
            #line 110 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
                                       break;
                                    case HistoryTimePeriodType.LastMonth:

            
            #line default
            #line hidden
WriteLiteral("                                    ");
WriteLiteral("Highcharts.dateFormat(highchartsDatetimeFormatMonth, this.x)\r\n");

            
            #line 113 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
                                       break;
                                    case HistoryTimePeriodType.LastYear:

            
            #line default
            #line hidden
WriteLiteral("                                    ");
WriteLiteral("Highcharts.dateFormat(highchartsDatetimeFormatYear, this.x)\r\n");

            
            #line 116 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
                                       break;
                                }

            
            #line default
            #line hidden
WriteLiteral(@" + '</span>';

                        s += '<br/><span");

WriteLiteral(" style=\"color:\' + this.point.color + \'\"");

WriteLiteral(">\\u25CF</span>: ' + this.point.series.name + ': <b>\' + secondsToHumanizedTime(this.point.y) + \"</b>\";\r\n                        return s;\r\n                    },\r\n                    shared: false\r\n                },\r\n            ");
WriteLiteral("\r\n");

            
            #line 125 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
    }

            
            #line default
            #line hidden
WriteLiteral("        chart: {\r\n            type: \'");

            
            #line 127 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
             // settings.ChartType is compared as an int with NewTicketsChartType.Line. Any other
             // value, not only a column setting, renders a column chart.
             Write(settings.ChartType == (int)NewTicketsChartType.Line ? "line" : "column");

            
            #line default
            #line hidden
WriteLiteral("\'\r\n        },\r\n        yAxis: {\r\n            title: {\r\n                text: \'");

            
            #line 130 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
                 // The y-axis title reads Minutes for duration charts, because the label formatter
                 // below shows minutes even though the data is in seconds. Chat volume charts use
                 // the Chats title.
                 Write(Html.Raw(ChatTypeIsTimeType() ? LocalResources.Dashboard._Chats.Minutes : LocalResources.Dashboard._Chats.Chats));

            
            #line default
            #line hidden
WriteLiteral("\'\r\n            },\r\n");

            
            #line 132 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
     // The formatter turns second values into whole minutes. For example, 150 becomes
     // Math.floor(2.5) = 2 and 59 becomes 0. Combined with tickInterval 60, each tick falls on an
     // exact minute.
     if (ChatTypeIsTimeType())
    {

            
            #line default
            #line hidden
WriteLiteral("                ");
WriteLiteral(@"
                labels:
                {
                    formatter: function() {
                        return Math.floor(this.value / 60)
                   }
                },
                ");
WriteLiteral("\r\n");

            
            #line 142 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
    }

            
            #line default
            #line hidden
WriteLiteral("            ");

            
            #line 143 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
       // Line charts get a 1px gray reference line at y = 0. All other charts instead get column
       // padding settings, written at this same place in the script.
       if (settings.ChartType == (int)NewTicketsChartType.Line)
        {

            
            #line default
            #line hidden
WriteLiteral("                ");
WriteLiteral(@"
                plotLines: [{
                    value: 0,
                    width: 1,
                    color: '#808080'
                }],
                ");
WriteLiteral("\r\n");

            
            #line 151 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
        }
        else
        {

            
            #line default
            #line hidden
WriteLiteral("                ");
WriteLiteral(@"
                plotOptions: {
                    column: {
                        pointPadding: 0.2,
                        borderWidth: 0,
                    }
                },
                ");
WriteLiteral("\r\n");

            
            #line 160 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
        }

            
            #line default
            #line hidden
// The y axis starts at 0 and shows whole numbers. Duration charts tick every 60 seconds, which is
// one label per minute. For volume charts, the literal undefined leaves the interval to
// Highcharts.
WriteLiteral(@"            min: 0,
            allowDecimals: false,
            tickInterval: ");

            
            #line 162 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
                     Write(ChatTypeIsTimeType() ? "60" : "undefined");

            
            #line default
            #line hidden
WriteLiteral("\r\n        },\r\n        series: [\r\n");

            
            #line 164 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
             // Average series, filled from each row's Number2. All three series are optional and
             // are written in the order Average, Max, Min. If none is enabled, the series array is
             // empty.
             if (settings.Average)
            {

            
            #line default
            #line hidden
WriteLiteral("                ");
WriteLiteral(@"
                    {
                        name: '");

            
            #line 167 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
                           Write(Html.Raw(LocalResources.Dashboard._Chats.Average));

            
            #line default
            #line hidden
WriteLiteral(@"',
                        color: '#7CBB2F',
                        data: [");

            
            #line 169 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
                         // One point per row, in the same order as the categories or timestamps.
                         // The switch repeats per row, but Scale does not change between
                         // iterations.
                         foreach (var row in Model.NewTickets)
                        {
                            switch (settings.Scale)
                            {
                                case HistoryTimePeriodType.OnlyToday:

            
            #line default
            #line hidden
WriteLiteral("                                        ");
WriteLiteral("\r\n");
WriteLiteral("                                            ");

            
            #line 173 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
// Category points are bare values. "F0" with the invariant culture rounds any fraction to a whole
// number and always uses a dot separator, so a fractional 125.4 is written as "125". A missing
// value is written as null, which Highcharts draws as a gap rather than a zero.
Write(Html.Raw((row.Number2.HasValue ? row.Number2.Value.ToString("F0", CultureInfo.InvariantCulture) : "null") + ","));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
WriteLiteral("\r\n");

            
            #line 174 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
                                   break;
                                default:

            
            #line default
            #line hidden
WriteLiteral("                                        ");
WriteLiteral("\r\n");
WriteLiteral("                                            ");

            
            #line 177 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
// Datetime points are written as [Date.UTC(...), value] pairs. The month is reduced by one because
// JavaScript months count from 0, so a row in month 12 emits 11. The value is written with the
// invariant culture but without "F0", so any fractional part is kept. Null again marks a gap.
Write(Html.Raw("[Date.UTC(" +
                                                          row.DateTime.Year + "," +
                                                          (row.DateTime.Month - 1) + "," +
                                                          row.DateTime.Day + "," +
                                                          row.DateTime.Hour + "," +
                                                          row.DateTime.Minute + "," +
                                                          row.DateTime.Second + ")," +
                                                          (row.Number2.HasValue ? row.Number2.Value.ToString(CultureInfo.InvariantCulture) : "null") + "],"));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
WriteLiteral("\r\n");

            
            #line 187 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
                                   break;
                            }
                        }

            
            #line default
            #line hidden
WriteLiteral("]\r\n                    },\r\n                ");
WriteLiteral("\r\n");

            
            #line 190 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
            }

            
            #line default
            #line hidden
WriteLiteral("        ");

            
            #line 191 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
         // Max series, filled from Number1. It is named Longest for duration charts and Most for
         // volume charts, and uses the same row order and per-scale formatting as the average
         // series.
         if (settings.Max)
        {

            
            #line default
            #line hidden
WriteLiteral("            ");
WriteLiteral(@"
                {
                    name: '");

            
            #line 194 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
                      Write(Html.Raw(ChatTypeIsTimeType() ? LocalResources.Dashboard._Chats.Longest : LocalResources.Dashboard._Chats.Most));

            
            #line default
            #line hidden
WriteLiteral(@"',
                    color: '#8D6CAB',
                    data: [");

            
            #line 196 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
                     foreach (var row in Model.NewTickets)
                    {
                        switch (settings.Scale)
                        {
                            case HistoryTimePeriodType.OnlyToday:

            
            #line default
            #line hidden
WriteLiteral("                                        ");
WriteLiteral("\r\n");
WriteLiteral("                                            ");

            
            #line 200 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
// Same category-axis formatting as the average series, applied to Number1.
Write(Html.Raw((row.Number1.HasValue ? row.Number1.Value.ToString("F0", CultureInfo.InvariantCulture) : "null") + ","));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
WriteLiteral("\r\n");

            
            #line 201 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
                               break;
                            default:

            
            #line default
            #line hidden
WriteLiteral("                                        ");
WriteLiteral("\r\n");
WriteLiteral("                                            ");

            
            #line 204 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
// Same Date.UTC pair as the average series, with Number1 as the y value.
Write(Html.Raw("[Date.UTC(" +
                                                    row.DateTime.Year + "," +
                                                    (row.DateTime.Month - 1) + "," +
                                                    row.DateTime.Day + "," +
                                                    row.DateTime.Hour + "," +
                                                    row.DateTime.Minute + "," +
                                                    row.DateTime.Second + ")," +
                                                    (row.Number1.HasValue ? row.Number1.Value.ToString(CultureInfo.InvariantCulture) : "null") + "]," ));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
WriteLiteral("\r\n");

            
            #line 213 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
                                   break;
                        }
                    }

            
            #line default
            #line hidden
WriteLiteral("]\r\n                },\r\n            ");
WriteLiteral("\r\n");

            
            #line 216 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
        }

            
            #line default
            #line hidden
WriteLiteral("        ");

            
            #line 217 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
         // Min series, filled from Number5. It is named Shortest for duration charts and Least for
         // volume charts, and follows the same per-scale point formatting.
         if (settings.Min)
        {

            
            #line default
            #line hidden
WriteLiteral("            ");
WriteLiteral(@"
                {
                    name: '");

            
            #line 220 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
                      Write(Html.Raw(ChatTypeIsTimeType() ? LocalResources.Dashboard._Chats.Shortest : LocalResources.Dashboard._Chats.Least));

            
            #line default
            #line hidden
WriteLiteral(@"',
                    color: '#E68523',
                    data: [");

            
            #line 222 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
                     foreach (var row in Model.NewTickets)
                    {
                        switch (settings.Scale)
                        {
                            case HistoryTimePeriodType.OnlyToday:

            
            #line default
            #line hidden
WriteLiteral("                                        ");
WriteLiteral("\r\n");
WriteLiteral("                                            ");

            
            #line 226 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
// Same category-axis formatting, applied to Number5.
Write(Html.Raw((row.Number5.HasValue ? row.Number5.Value.ToString("F0", CultureInfo.InvariantCulture) : "null") + ","));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
WriteLiteral("\r\n");

            
            #line 227 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
                               break;
                            default:

            
            #line default
            #line hidden
WriteLiteral("                                        ");
WriteLiteral("\r\n");
WriteLiteral("                                            ");

            
            #line 230 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
// Same Date.UTC pair, with Number5 as the y value.
Write(Html.Raw("[Date.UTC(" +
                                                    row.DateTime.Year + "," +
                                                    (row.DateTime.Month - 1) + "," +
                                                    row.DateTime.Day + "," +
                                                    row.DateTime.Hour + "," +
                                                    row.DateTime.Minute + "," +
                                                    row.DateTime.Second + ")," +
                                                    (row.Number5.HasValue ? row.Number5.Value.ToString(CultureInfo.InvariantCulture) : "null") + "]," ));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
WriteLiteral("\r\n");

            
            #line 239 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
                                   break;
                        }
                    }

            
            #line default
            #line hidden
WriteLiteral("]\r\n                },\r\n            ");
WriteLiteral("\r\n");

            
            #line 242 "..\..\Views\Dashboard\_ChatLengthTime.cshtml"
        }

            
            #line default
            #line hidden
// Closes the series array, the options object and the Highcharts.chart call, then ends the script
// block.
WriteLiteral("]\r\n    });\r\n</script>\r\n\r\n");

        }
    }
}

#pragma warning disable 1591

namespace ASP
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Text.RegularExpressions;
    using System.Web;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using LocalResources.Dashboard;
    using RequestorWebMVC;
    using RequestorWebMVC.Models;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "3.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Dashboard/_NewTicketsByCustomer.cshtml")]
    public class _Page_Views_Dashboard__NewTicketsByCustomer_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.DashboardItemModel>
    {
        public _Page_Views_Dashboard__NewTicketsByCustomer_cshtml()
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
            
            #line 23 "..\..\Views\Dashboard\_NewTicketsByCustomer.cshtml"

    string divId = Path.GetRandomFileName();
    var timeFilter = Model.Settings as NewTicketsByCustomerSettings;

            
            #line default
            #line hidden
WriteLiteral("\r\n<div");

WriteAttribute("id", Tuple.Create(" id=\"", 204), Tuple.Create("\"", 214)
, Tuple.Create(Tuple.Create("", 209), Tuple.Create<System.Object, System.Int32>(divId
, 209), false)
);

WriteLiteral(" data-id=\"");

            
            #line 38 "..\..\Views\Dashboard\_NewTicketsByCustomer.cshtml"
                  Write(Model.Id);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral("></div>\r\n\r\n<script>\r\n    var chart = Highcharts.chart(\'");

            
            #line 41 "..\..\Views\Dashboard\_NewTicketsByCustomer.cshtml"
              Write(divId);

            
            #line default
            #line hidden
WriteLiteral("\', {\r\n        colors: [\"#00A0DC\", \"#8D6CAB\", \"#DD5143\", \"#E68523\", \"#00AEB3\", \"#EDB220\", " +
"\"#DC4B89\", \"#7CBB2F\"],\r\n        title: {\r\n            text: \'\',\r\n        },\r\n        " +
"subtitle: {\r\n            text: \'");

            
            #line 49 "..\..\Views\Dashboard\_NewTicketsByCustomer.cshtml"
              Write(Html.Raw(timeFilter.TimeFilter.GetTimePeriodAsString()));

            
            #line default
            #line hidden
WriteLiteral("\',\r\n        },\r\n        xAxis: {\r\n");

            
            #line 52 "..\..\Views\Dashboard\_NewTicketsByCustomer.cshtml"
                   
                switch (timeFilter.Group)
                {
                    case HistoryTimePeriodType.None:

                        
            #line default
            #line hidden
WriteLiteral("                    ");

WriteLiteral("\r\n                categories: [");

            
            #line 55 "..\..\Views\Dashboard\_NewTicketsByCustomer.cshtml"
                                foreach (var group in Model.GroupByCustomer)
                                {

            
            #line default
            #line hidden
WriteLiteral("                                        ");

WriteLiteral("\r\n                                \'");

            
            #line 57 "..\..\Views\Dashboard\_NewTicketsByCustomer.cshtml"
                                     Write(Html.Raw(HttpUtility.JavaScriptStringEncode(group.Title)));

            
            #line default
            #line hidden
WriteLiteral("\',\r\n                            ");

WriteLiteral("\r\n");

            
            #line 58 "..\..\Views\Dashboard\_NewTicketsByCustomer.cshtml"
                                }

            
            #line default
            #line hidden
WriteLiteral("                ],\r\n                ");

WriteLiteral("\r\n");

            
            #line 60 "..\..\Views\Dashboard\_NewTicketsByCustomer.cshtml"
                        break;
                    default:

            
            #line default
            #line hidden
WriteLiteral("                    ");

WriteLiteral("\r\n            type: \'datetime\',\r\n            labels: {\r\n");

            
            #line 63 "..\..\Views\Dashboard\_NewTicketsByCustomer.cshtml"
                switch (timeFilter.Group)
                {
                    case HistoryTimePeriodType.Hour:

            
            #line default
            #line hidden
WriteLiteral("                        ");

WriteLiteral("\r\n                        format: \'{value: \' + highchartsDatetimeFormatHour + \'}\',\r\n  " +
"                              ");

WriteLiteral("\r\n");

            
            #line 66 "..\..\Views\Dashboard\_NewTicketsByCustomer.cshtml"
                        break;
                    case HistoryTimePeriodType.Day:

            
            #line default
            #line hidden
WriteLiteral("                        ");

WriteLiteral("\r\n                format: \'{value: \' + highchartsDatetimeFormatDay + \'}\',\r\n           " +
"                         ");

WriteLiteral("\r\n");

            
            #line 69 "..\..\Views\Dashboard\_NewTicketsByCustomer.cshtml"
                        break;
                    case HistoryTimePeriodType.Week:

            
            #line default
            #line hidden
WriteLiteral("                                        ");

WriteLiteral("\r\n        format: \'{value: \' + highchartsDatetimeFormatWeek + \'}\',\r\n                " +
"                    ");

WriteLiteral("\r\n");

            
            #line 72 "..\..\Views\Dashboard\_NewTicketsByCustomer.cshtml"
                        break;
                    case HistoryTimePeriodType.Month:

            
            #line default
            #line hidden
WriteLiteral("                                        ");

WriteLiteral("\r\n    format: \'{value: \' + highchartsDatetimeFormatMonth + \'}\',\r\n        ");

WriteLiteral("\r\n");

            
            #line 75 "..\..\Views\Dashboard\_NewTicketsByCustomer.cshtml"
                        break;
                    case HistoryTimePeriodType.Year:

            
            #line default
            #line hidden
WriteLiteral("                                        ");

WriteLiteral("\r\n    format: \'{value: \' + highchartsDatetimeFormatYear + \'}\',\r\n            ");

WriteLiteral("\r\n");

            
            #line 78 "..\..\Views\Dashboard\_NewTicketsByCustomer.cshtml"
                        break;
                }

            
            #line default
            #line hidden
WriteLiteral("            },\r\n\r\n");

            
            #line 81 "..\..\Views\Dashboard\_NewTicketsByCustomer.cshtml"
            switch (timeFilter.Group)
            {
                case HistoryTimePeriodType.Hour:

            
            #line default
            #line hidden
WriteLiteral("                 ");

WriteLiteral("\r\n            tickInterval: 1 * 36e5, // one hour\r\n            ");

WriteLiteral("\r\n");

            
            #line 84 "..\..\Views\Dashboard\_NewTicketsByCustomer.cshtml"
                    break;
                case HistoryTimePeriodType.Day:

            
            #line default
            #line hidden
WriteLiteral("                 ");

WriteLiteral("\r\n            tickInterval: 24 * 36e5, // one day\r\n            ");

WriteLiteral("\r\n");

            
            #line 87 "..\..\Views\Dashboard\_NewTicketsByCustomer.cshtml"
                    break;
                case HistoryTimePeriodType.Week:

            
            #line default
            #line hidden
WriteLiteral("                 ");

WriteLiteral("\r\n            tickInterval: 7 * 24 * 36e5, // one week\r\n            ");

WriteLiteral("\r\n");

            
            #line 90 "..\..\Views\Dashboard\_NewTicketsByCustomer.cshtml"
                    break;
                case HistoryTimePeriodType.Month:

            
            #line default
            #line hidden
WriteLiteral("                 ");

WriteLiteral(@"
            tickInterval: 30 * 24 * 36e5, // one month
            minTickInterval: 28 * 24 * 36e5,
            ");

WriteLiteral("\r\n");

            
            #line 94 "..\..\Views\Dashboard\_NewTicketsByCustomer.cshtml"
                    break;
                case HistoryTimePeriodType.Year:

            
            #line default
            #line hidden
WriteLiteral("                 ");

WriteLiteral("\r\n            tickInterval: 365 * 24 * 36e5, // one year\r\n                 ");

WriteLiteral("\r\n");

            
            #line 97 "..\..\Views\Dashboard\_NewTicketsByCustomer.cshtml"
                    break;
            }

            
            #line default
            #line hidden
WriteLiteral(@"                dateTimeLabelFormats: {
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

            
            #line 108 "..\..\Views\Dashboard\_NewTicketsByCustomer.cshtml"
                        break;
                }

            
            #line default
            #line hidden
WriteLiteral("        },\r\n        credits: {\r\n            enabled: false\r\n        },\r\n");

            
            #line 120 "..\..\Views\Dashboard\_NewTicketsByCustomer.cshtml"
        if (timeFilter.ChartType == 1)
        {

            
            #line default
            #line hidden
WriteLiteral("                 ");

WriteLiteral("\r\n                yAxis: {\r\n                    min: 0,\r\n                    all" +
"owDecimals: false,\r\n                     title: {\r\n                         t" +
"ext: \'");

            
            #line 124 "..\..\Views\Dashboard\_NewTicketsByCustomer.cshtml"
                           Write(Html.Raw(_NewTicketsByCustomer.Tickets));

            
            #line default
            #line hidden
WriteLiteral("\'\r\n                     },\r\n                     plotLines: [{\r\n               " +
"          value: 0,\r\n                         width: 1,\r\n                 " +
"    }]\r\n                 },\r\n                 ");

WriteLiteral("\r\n");

            
            #line 131 "..\..\Views\Dashboard\_NewTicketsByCustomer.cshtml"
        }
        else
        {

            
            #line default
            #line hidden
WriteLiteral("             ");

WriteLiteral("\r\n             chart: {\r\n                 type: \'column\'\r\n             },\r\n      " +
"       yAxis: {\r\n                 min: 0,\r\n                 allowDecimals" +
": false,\r\n                 title: {\r\n                     text: \'");

            
            #line 139 "..\..\Views\Dashboard\_NewTicketsByCustomer.cshtml"
                       Write(Html.Raw(_NewTicketsByCustomer.Tickets));

            
            #line default
            #line hidden
WriteLiteral("\'\r\n                 },\r\n                 type: \'Tickets\'\r\n             },\r\n " +
"            plotOptions: {\r\n                 column: {\r\n                    " +
"pointPadding: 0.2,\r\n                    borderWidth: 0,\r\n                 " +
"}\r\n             },\r\n             ");

WriteLiteral("\r\n");

            
            #line 150 "..\..\Views\Dashboard\_NewTicketsByCustomer.cshtml"
        }

            
            #line default
            #line hidden
WriteLiteral("        series: [\r\n");

            
            #line 153 "..\..\Views\Dashboard\_NewTicketsByCustomer.cshtml"
         foreach (var customer in Model.Customer)
         {

            
            #line default
            #line hidden
WriteLiteral("                ");

WriteLiteral("\r\n                {\r\n                    name: \'");

            
            #line 157 "..\..\Views\Dashboard\_NewTicketsByCustomer.cshtml"
                       Write(Html.Raw(HttpUtility.JavaScriptStringEncode(customer.Value)));

            
            #line default
            #line hidden
WriteLiteral("\',\r\n                    data: [\r\n");

            
            #line 159 "..\..\Views\Dashboard\_NewTicketsByCustomer.cshtml"
                     foreach (var group in Model.GroupByCustomer)
                     {
                        if (group.Customer.ContainsKey(customer.Key))
                        {
                            switch (timeFilter.Group)
                            {
                                case HistoryTimePeriodType.None:

            
            #line default
            #line hidden
WriteLiteral("                                        ");

WriteLiteral("\r\n");

WriteLiteral("                                            ");

            
            #line 166 "..\..\Views\Dashboard\_NewTicketsByCustomer.cshtml"
                                       Write(Html.Raw(group.Customer[customer.Key].ToString() + ","));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");

WriteLiteral("\r\n");

            
            #line 170 "..\..\Views\Dashboard\_NewTicketsByCustomer.cshtml"
                                    break;
                                default:

            
            #line default
            #line hidden
WriteLiteral("                                        ");

WriteLiteral("\r\n");

WriteLiteral("                                            ");

            
            #line 178 "..\..\Views\Dashboard\_NewTicketsByCustomer.cshtml"
                                       Write(Html.Raw("[Date.UTC(" + group.DateTime.Year + "," + (group.DateTime.Month - 1) + "," + group.DateTime.Day + "," + group.DateTime.Hour + "," + group.DateTime.Minute + "," + group.DateTime.Second + ")," + group.Customer[customer.Key].ToString() + "],"));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");

WriteLiteral("\r\n");

            
            #line 181 "..\..\Views\Dashboard\_NewTicketsByCustomer.cshtml"
                                    break;
                            }
                         }
                         else
                         {
                            switch (timeFilter.Group)
                            {
                                case HistoryTimePeriodType.None:

            
            #line default
            #line hidden
WriteLiteral("                                        ");

WriteLiteral("\r\n");

WriteLiteral("                                            ");

            
            #line 194 "..\..\Views\Dashboard\_NewTicketsByCustomer.cshtml"
                                       Write(Html.Raw("0,"));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");

WriteLiteral("\r\n");

            
            #line 198 "..\..\Views\Dashboard\_NewTicketsByCustomer.cshtml"
                                    break;
                                default:

            
            #line default
            #line hidden
WriteLiteral("                                        ");

WriteLiteral("\r\n");

WriteLiteral("                                            ");

            
            #line 205 "..\..\Views\Dashboard\_NewTicketsByCustomer.cshtml"
                                       Write(Html.Raw("[Date.UTC(" + group.DateTime.Year + "," + (group.DateTime.Month - 1) + "," + group.DateTime.Day + "," + group.DateTime.Hour + "," + group.DateTime.Minute + "," + group.DateTime.Second + ")" + ",0],"));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");

WriteLiteral("\r\n");

            
            #line 206 "..\..\Views\Dashboard\_NewTicketsByCustomer.cshtml"
                                    break;
                            }
                        }
                     }

            
            #line default
            #line hidden
WriteLiteral("]\r\n                },\r\n                ");

WriteLiteral("\r\n");

            
            #line 213 "..\..\Views\Dashboard\_NewTicketsByCustomer.cshtml"
         }

            
            #line default
            #line hidden
WriteLiteral("        ]\r\n    });\r\n</script>\r\n");

        }
    }
}
namespace ASP
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Text.RegularExpressions;
    using System.Web;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using LocalResources.Dashboard;
    using RequestorWebMVC;
    using RequestorWebMVC.Models;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "3.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Dashboard/_Satisfaction.cshtml")]
    public class _Page_Views_Dashboard__Satisfaction_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.DashboardItemModel>
    {
        public _Page_Views_Dashboard__Satisfaction_cshtml()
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
            
            #line 12 "..\..\Views\Dashboard\_Satisfaction.cshtml"

    string divId = Path.GetRandomFileName();
    var timeFilter = Model.Settings as SatisfactionSettings;

            
            #line default
            #line hidden
WriteLiteral("\r\n<div");

WriteAttribute("id", Tuple.Create(" id=\"", 226), Tuple.Create("\"", 236)
, Tuple.Create(Tuple.Create("", 231), Tuple.Create<System.Object, System.Int32>(divId
, 231), false)
);

WriteLiteral(" data-id=\"");

            
            #line 27 "..\..\Views\Dashboard\_Satisfaction.cshtml"
                  Write(Model.Id);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral("></div>\r\n\r\n<script>\r\n    var percent = ");

            
            #line 30 "..\..\Views\Dashboard\_Satisfaction.cshtml"
             Write(Math.Round((Model.Average1.HasValue ? Model.Average1.Value : 0) * 100) );

            
            #line default
            #line hidden
WriteLiteral(";\r\n\r\n    if (percent < 20) { color = \'#C72E2E\' }\r\n    else if (percent < 80) { c" +
"olor = \'#E79F2C \' }\r\n    else color = \'#73bb46\';\r\n\r\n    Highcharts.chart(\'");

            
            #line 35 "..\..\Views\Dashboard\_Satisfaction.cshtml"
              Write(divId);

            
            #line default
            #line hidden
WriteLiteral("\', {\r\n        colors: [color, \'#F5F6F7\'],\r\n        chart: {\r\n            plotBack" +
"groundColor: null,\r\n            plotBorderWidth: 0,\r\n            plotShadow: f" +
"alse\r\n        },\r\n        title: {\r\n");

            
            #line 44 "..\..\Views\Dashboard\_Satisfaction.cshtml"
            if (Model.Average1.HasValue)
            {

            
            #line default
            #line hidden
WriteLiteral("                    ");

WriteLiteral("\r\n            text: percent + \'% Ø\',\r\n            ");

WriteLiteral("\r\n");

            
            #line 47 "..\..\Views\Dashboard\_Satisfaction.cshtml"
            }
            else
            {

            
            #line default
            #line hidden
WriteLiteral("                ");

WriteLiteral("\r\n            text: \'\',\r\n            ");

WriteLiteral("\r\n");

            
            #line 50 "..\..\Views\Dashboard\_Satisfaction.cshtml"
            }

            
            #line default
            #line hidden
WriteLiteral("            align: \'center\',\r\n            verticalAlign: \'middle\',\r\n            style" +
": {\r\n                color: color,\r\n                font: \'bold 25px \"Trebuc" +
"het MS\", Verdana, sans-serif\'\r\n            },\r\n            y: 70\r\n        }," +
"\r\n        subtitle: {\r\n            text: \'");

            
            #line 60 "..\..\Views\Dashboard\_Satisfaction.cshtml"
              Write(timeFilter.TimeFilter.GetTimePeriodAsString());

            
            #line default
            #line hidden
WriteLiteral("\',\r\n        },\r\n        tooltip: {\r\n            pointFormat: \' <b>{point.perc" +
"entage:.1f}%</b>\'\r\n        },\r\n        plotOptions: {\r\n            pie: {\r\n   " +
"             dataLabels: {\r\n                    enabled: true,\r\n           " +
"         distance: -50,\r\n                    style: {\r\n                 " +
"       fontWeight: \'bold\',\r\n                        color: \'white\'\r\n         " +
"           }\r\n                },\r\n                startAngle: -90,\r\n       " +
"         endAngle: 90,\r\n                center: [\'50%\', \'75%\']\r\n            }" +
"\r\n        },\r\n        credits: {\r\n            enabled: false\r\n        },\r\n   " +
"     series: " +
"[{\r\n            type: \'pie\',\r\n            name: \'\',\r\n            innerSize" +
": \'50%\',\r\n            data: [\r\n");

            
            #line 101 "..\..\Views\Dashboard\_Satisfaction.cshtml"
            if (Model.Average1.HasValue)
            {

            
            #line default
            #line hidden
WriteLiteral("                            ");

WriteLiteral("\r\n            [\'\', ");

            
            #line 103 "..\..\Views\Dashboard\_Satisfaction.cshtml"
              Write(Html.Raw(string.Format(CultureInfo.InvariantCulture, "{0:0.00}", Model.Average1)));

            
            #line default
            #line hidden
WriteLiteral("],\r\n\r\n            ");

WriteLiteral("\r\n");

            
            #line 105 "..\..\Views\Dashboard\_Satisfaction.cshtml"
                if (Model.Average1.Value != 1)
                {

            
            #line default
            #line hidden
WriteLiteral("                            ");

WriteLiteral("\r\n                {\r\n                    name: \'Unlisted\',\r\n                    " +
"y: (1 - ");

            
            #line 109 "..\..\Views\Dashboard\_Satisfaction.cshtml"
                               Write(Html.Raw(string.Format(CultureInfo.InvariantCulture, "{0:0.00}", Model.Average1)));

            
            #line default
            #line hidden
WriteLiteral("),\r\n                dataLabels: {\r\n                        enabled: false\r\n   " +
"             }\r\n                }\r\n            ");

WriteLiteral("\r\n");

            
            #line 113 "..\..\Views\Dashboard\_Satisfaction.cshtml"
                }
            }

            
            #line default
            #line hidden
WriteLiteral("            ]\r\n        }]\r\n    });\r\n</script>\r\n");

        }
    }
}
#pragma warning restore 1591

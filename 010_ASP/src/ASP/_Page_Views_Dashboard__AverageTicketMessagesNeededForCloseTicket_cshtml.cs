#pragma warning disable 1591

namespace ASP
{
    using RequestorWebMVC;
    #line hidden
    using System;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using Requestor;
    
    #line 1 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
    
    #line default
    #line hidden
    
    #line 2 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
    using System.Globalization;
    
    #line default
    #line hidden
    
    #line 3 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
    using System.IO;
    
    #line default
    #line hidden
    
    #line 4 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
    
    #line default
    #line hidden
    
    #line 5 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
    using System.Web;
    
    #line default
    #line hidden
    
    #line 6 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
    using Requestor.Domain.Enumerations;
    
    #line default
    #line hidden
    
    #line 7 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
    using Requestor.Domain.Repository;
    
    #line default
    #line hidden
    
    #line 8 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
    
    #line default
    #line hidden
    
    #line 9 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
    
    #line default
    #line hidden
    
    #line 10 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
    using RequestorWebMVC.Controllers;
    
    #line default
    #line hidden
    
    #line 11 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
    using RequestorWebMVC.Models;
    
    #line default
    #line hidden
    
    #line 12 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
    
    #line default
    #line hidden
    
    #line 13 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
    
    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Dashboard/View/_AverageTicketMessagesNeededForCloseTicket.cshtml")]
    public class _Page_Views_Dashboard__AverageTicketMessagesNeededForCloseTicket_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.DashboardItemModel>
    {
        public _Page_Views_Dashboard__AverageTicketMessagesNeededForCloseTicket_cshtml()
        {
        }
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        public override void Execute()
        {
#line 15 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
 string randomFileName = System.IO.Path.GetRandomFileName();
    var settings = Model.Settings as AverageTicketMessagesNeededToCloseSettings;

#line default
#line hidden
WriteLiteral("\r\n<div");

WriteAttribute("id", Tuple.Create(" id=\"", 238), Tuple.Create("\"", 248)
, Tuple.Create(Tuple.Create("", 243), Tuple.Create<System.Object, System.Int32>(randomFileName
#line 17 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
                                              , 243), false)
);

WriteLiteral(" data-id=\"");

#line 17 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
                                                               Write(Model.Id);

#line default
#line hidden
WriteLiteral("\"");

WriteLiteral("></div>\r\n\r\n<script>\r\n    var chart = Highcharts.chart(\'");

#line 20 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
                            Write(randomFileName);

#line default
#line hidden
WriteLiteral("\', {\r\n        title: {\r\n            text: \'\',\r\n        },\r\n        subtitle: {\r\n     " +
"       text: \'");

#line 25 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
             Write(Html.Raw(settings.TimeFilter.GetTimePeriodAsString()));

#line default
#line hidden
WriteLiteral("\',\r\n        },\r\n        xAxis: {\r\n");

#line 27 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
            

#line default
#line hidden

#line 27 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
             if (settings.Group == HistoryTimePeriodType.None)
            {

#line default
#line hidden
WriteLiteral("                    ");

WriteLiteral("\r\n                categories: [");

#line 29 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
                                     foreach (var item in Model.NewTickets)
                                    {

#line default
#line hidden
WriteLiteral("                                        ");

WriteLiteral("\r\n                                \'");

#line 31 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
                                  Write(Html.Raw(HttpUtility.JavaScriptStringEncode(item.Title)));

#line default
#line hidden
WriteLiteral("\',\r\n                            ");

WriteLiteral("\r\n");

#line 32 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
                                    }

#line default
#line hidden
WriteLiteral("                ],\r\n                ");

WriteLiteral("\r\n");

#line 34 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
            }
            else
            {

#line default
#line hidden
WriteLiteral("                    ");

WriteLiteral("\r\n            type: 'datetime',\r\n            labels: {\r\n");

#line 37 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
                 switch (settings.Group)
                 {
                     case HistoryTimePeriodType.Hour:

#line default
#line hidden
WriteLiteral("                        ");

WriteLiteral("\r\n                        format: \'{value: \' + highchartsDatetimeFormatHour + \'}" +
"\',\r\n                                ");

WriteLiteral("\r\n");

#line 40 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
                        break;

#line default
#line hidden

#line 41 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
                    case HistoryTimePeriodType.Day:

#line default
#line hidden
WriteLiteral("                        ");

WriteLiteral("\r\n                format: \'{value: \' + highchartsDatetimeFormatDay + \'}\',\r\n" +
"                                    ");

WriteLiteral("\r\n");

#line 43 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
                        break;

#line default
#line hidden

#line 44 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
                    case HistoryTimePeriodType.Week:

#line default
#line hidden
WriteLiteral("                                        ");

WriteLiteral("\r\n        format: \'{value: \' + highchartsDatetimeFormatWeek + \'}\',\r\n               " +
"                     ");

WriteLiteral("\r\n");

#line 46 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
                        break;

#line default
#line hidden

#line 47 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
                    case HistoryTimePeriodType.Month:

#line default
#line hidden
WriteLiteral("                                        ");

WriteLiteral("\r\n    format: \'{value: \' + highchartsDatetimeFormatMonth + \'}\',\r\n        ");

WriteLiteral("\r\n");

#line 49 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
                        break;

#line default
#line hidden

#line 50 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
                    case HistoryTimePeriodType.Year:

#line default
#line hidden
WriteLiteral("                                        ");

WriteLiteral("\r\n    format: \'{value: \' + highchartsDatetimeFormatYear + \'}\',\r\n            " +
"");

WriteLiteral("\r\n");

#line 52 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
                        break;
                }

#line default
#line hidden
WriteLiteral("            },\r\n\r\n");

#line 55 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
                 switch (settings.Group)
                 {
                     case HistoryTimePeriodType.Hour:

#line default
#line hidden
WriteLiteral("                 ");

WriteLiteral("\r\n            tickInterval: 1 * 36e5, // one hour\r\n            ");

WriteLiteral("\r\n");

#line 58 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
                        break;

#line default
#line hidden

#line 59 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
                    case HistoryTimePeriodType.Day:

#line default
#line hidden
WriteLiteral("                 ");

WriteLiteral("\r\n            tickInterval: 24 * 36e5, // one day\r\n            ");

WriteLiteral("\r\n");

#line 61 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
                        break;

#line default
#line hidden

#line 62 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
                    case HistoryTimePeriodType.Week:

#line default
#line hidden
WriteLiteral("                 ");

WriteLiteral("\r\n            tickInterval: 7 * 24 * 36e5, // one week\r\n            ");

WriteLiteral("\r\n");

#line 64 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
                        break;

#line default
#line hidden

#line 65 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
                    case HistoryTimePeriodType.Month:

#line default
#line hidden
WriteLiteral("                 ");

WriteLiteral("\r\n            tickInterval: 30 * 24 * 36e5, // one month\r\n            minTickInte" +
"rval: 28 * 24 * 36e5,\r\n            ");

WriteLiteral("\r\n");

#line 68 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
                        break;

#line default
#line hidden

#line 69 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
                    case HistoryTimePeriodType.Year:

#line default
#line hidden
WriteLiteral("                 ");

WriteLiteral("\r\n            tickInterval: 365 * 24 * 36e5, // one year\r\n                 " +
"");

WriteLiteral("\r\n");

#line 71 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
                        break;
                }

#line default
#line hidden
WriteLiteral("                dateTimeLabelFormats: {\r\n                    second: highcharts" +
"DatetimeFormatSecond,\r\n                    minute: highchartsDatetimeFormatMin" +
"ute,\r\n                    hour: highchartsDatetimeFormatHour,\r\n                 " +
"   day: highchartsDatetimeFormatDay,\r\n                    week: highchartsDatet" +
"imeFormatWeek,\r\n                    month: highchartsDatetimeFormatMonth,\r\n     " +
"               year: highchartsDatetimeFormatYear\r\n                }\r\n          " +
"      ");

WriteLiteral("\r\n");

#line 80 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
            }

#line default
#line hidden
WriteLiteral("        },\r\n        credits: {\r\n            enabled: false\r\n        },\r\n");

#line 84 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
         if (settings.ChartType == 1)
        {

#line default
#line hidden
WriteLiteral("            ");

WriteLiteral("\r\n        yAxis: {\r\n            title: {\r\n                text: \'");

#line 87 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
                      Write(Html.Raw(LocalResources.Dashboard._AverageTicketMessages.TicketMessages));

#line default
#line hidden
WriteLiteral("\'\r\n            },\r\n            plotLines: [{\r\n                value: 0,\r\n           " +
"     width: 1,\r\n                color: \'#808080\'\r\n            }]\r\n        },\r\n" +
"        legend: {\r\n            layout: \'vertical\',\r\n            align: \'center\'" +
",\r\n            verticalAlign: \'bottom\'\r\n        },\r\n        ");

WriteLiteral("\r\n");

#line 99 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
        }
        else
        {

#line default
#line hidden
WriteLiteral("            ");

WriteLiteral("\r\n        chart: {\r\n            type: \'column\'\r\n        },\r\n        legend: {\r\n" +
"            enabled: false,\r\n        },\r\n        yAxis: {\r\n            title: {\r\n " +
"               text: \'");

#line 108 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
                      Write(Html.Raw(LocalResources.Dashboard._AverageTicketMessages.TicketMessages));

#line default
#line hidden
WriteLiteral("\'\r\n            },\r\n            min: 0,\r\n            type: \'Tickets\'\r\n        }," +
"\r\n        plotOptions: {\r\n            column: {\r\n                pointPadding:" +
" 0.2,\r\n                borderWidth: 0\r\n            }\r\n        },\r\n        ");

WriteLiteral("\r\n");

#line 124 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
        }

#line default
#line hidden
WriteLiteral("        series: [{\r\n            name: \'");

#line 126 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
              Write(Html.Raw(LocalResources.Dashboard._AverageTicketMessages.AverageTicketMessages));

#line default
#line hidden
WriteLiteral("\',\r\n            color: \'#7CBB2F\',\r\n            data:  [");

#line 128 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
               
                foreach (var item in Model.NewTickets)
                {
                    if (item.Number2 != null)
                    {
                        

#line default
#line hidden

#line 131 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
                         switch (settings.Group)
                        {
                            case HistoryTimePeriodType.None:

#line default
#line hidden
WriteLiteral("                                        ");

WriteLiteral("\r\n");

WriteLiteral("                                            ");

#line 136 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
                                             Write(Html.Raw(string.Format(CultureInfo.InvariantCulture, "{0:0.#}", item.Number2.Value) + ","));

#line default
#line hidden
WriteLiteral("\r\n                                        ");

WriteLiteral("\r\n");

#line 137 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
                                break;

#line default
#line hidden

#line 138 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
                            default:

#line default
#line hidden
WriteLiteral("                                        ");

WriteLiteral("\r\n");

WriteLiteral("                                            ");

#line 140 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
                                           Write(Html.Raw("[Date.UTC(" + item.DateTime.Year + "," + (item.DateTime.Month - 1) + "," + item.DateTime.Day + "," + item.DateTime.Hour + "," + item.DateTime.Minute + "," + item.DateTime.Second + ")," + string.Format(CultureInfo.InvariantCulture, "{0:0.0}", item.Number2.Value) + "],"));

#line default
#line hidden
WriteLiteral("\r\n                                        ");

WriteLiteral("\r\n");

#line 141 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
                                break;
                        }

#line default
#line hidden
#line 142 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
                         
                    }
                    else
                    {
                        

#line default
#line hidden

#line 145 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
                        switch (settings.Group)
                        {
                            case HistoryTimePeriodType.None:

#line default
#line hidden
WriteLiteral("                                        ");

WriteLiteral("\r\n");

WriteLiteral("                                            ");

#line 148 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
                                             Write(Html.Raw("null,"));

#line default
#line hidden
WriteLiteral("\r\n                                        ");

WriteLiteral("\r\n");

#line 149 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
                                break;

#line default
#line hidden

#line 150 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
                            default:

#line default
#line hidden
WriteLiteral("                                        ");

WriteLiteral("\r\n");

WriteLiteral("                                            ");

#line 152 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
                                           Write(Html.Raw("[Date.UTC(" + item.DateTime.Year + "," + (item.DateTime.Month - 1) + "," + item.DateTime.Day + "," + item.DateTime.Hour + "," + item.DateTime.Minute + "," + item.DateTime.Second + "),null],"));

#line default
#line hidden
WriteLiteral("\r\n                                        ");

WriteLiteral("\r\n");

#line 153 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
                                break;
                        }

#line default
#line hidden
#line 154 "..\..\Views\Dashboard\View\_AverageTicketMessagesNeededForCloseTicket.cshtml"
                    }
                }

#line default
#line hidden
WriteLiteral("]\r\n    },],\r\n    });\r\n</script>\r\n");

        }
    }
}

#pragma warning restore 1591

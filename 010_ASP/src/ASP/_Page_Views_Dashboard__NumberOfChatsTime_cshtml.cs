#pragma warning disable 1591

namespace ASP
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using RequestorWebMVC;
    using RequestorWebMVC.Controllers;
    using RequestorWebMVC.Models;
    
    #line 1 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
    using System.Web.UI.WebControls;
    
    #line default
    #line hidden
    using System.Web.WebPages;
    using System.Web.WebPages.Html;
    using System.ComponentModel.DataAnnotations;
    
    #line 2 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
    using RequestorWebMVC.Models;
    
    #line default
    #line hidden
    using Trirand.Web.Mvc;
    
    
    #line 3 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
    
    #line default
    #line hidden
    
    
    #line 4 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
    
    #line default
    #line hidden
    
    
    #line 5 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
    
    #line default
    #line hidden
    
    #line 6 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
    
    #line default
    #line hidden
    
    
    #line 7 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
    using Newtonsoft.Json;
    
    #line default
    #line hidden
    
    
    #line 8 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
    using CsvHelper;
    
    #line default
    #line hidden
    
    
    #line 9 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
    using System.Data.OleDb;
    
    #line default
    #line hidden
    
    
    #line 10 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
    using System.IO;
    
    #line default
    #line hidden
    
    
    #line 11 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
    using System.Web;
    
    #line default
    #line hidden
    
    
    #line 12 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
    
    #line default
    #line hidden
    
    
    #line 13 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
    
    #line default
    #line hidden
    
    
    #line 14 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
    
    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Razor", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/DashboardComponents/_NumberOfChatsTime.cshtml")]
    public class _Page_Views_Dashboard__NumberOfChatsTime_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.DashboardItemModel>
    {
        public _Page_Views_Dashboard__NumberOfChatsTime_cshtml()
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
            
            #line 17 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
  
    NumberOfChatsTimeSettings settings  = this.Model.Settings as NumberOfChatsTimeSettings;
    var uniqueId = System.IO.Path.GetRandomFileName();

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n<div");

WriteAttribute("id", Tuple.Create(" id=\"", 250), Tuple.Create("\"", 260)
            
            #line 20 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
, Tuple.Create(Tuple.Create("", 255), Tuple.Create<System.Object, System.Int32>(uniqueId
            
            #line default
            #line hidden
, 255), false)
);
WriteLiteral(" data-id=\"");

            
            #line 20 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
                                  Write(this.Model.Id);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral("></div>\r\n\r\n<script>\r\n\r\n    var chart = Highcharts.chart(\'");

            
            #line 23 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
           Write(uniqueId);

            
            #line default
            #line hidden
WriteLiteral(@"', {
        title: {
            text: '',
        },
        subtitle: {
            text: '");

            
            #line 27 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
             Write(Html.Raw(settings.TimeFilter.GetTimePeriodAsString()));

            
            #line default
            #line hidden
WriteLiteral("',\r\n        },\r\n        xAxis: {\r\n");

            
            #line 29 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
            
            
            #line default
            #line hidden
            
            #line 29 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
             if (settings.Scale == HistoryTimePeriodType.Custom)
            {

            
            #line default
            #line hidden
WriteLiteral("                    ");
WriteLiteral("\r\n            categories: [");

            
            #line 29 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
                foreach (GraphRow graphRow in this.Model.NewTickets)
                {

            
            #line default
            #line hidden
WriteLiteral("                                ");
WriteLiteral("\r\n                            \'");

            
            #line 29 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
                       Write(Html.Raw(graphRow.Title));

            
            #line default
            #line hidden
WriteLiteral("\',\r\n                        ");
WriteLiteral("\r\n");

            
            #line 29 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
                }

            
            #line default
            #line hidden
WriteLiteral("            ],\r\n            ");
WriteLiteral("\r\n");

            
            #line 29 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
            }
            else
            {

            
            #line default
            #line hidden
WriteLiteral("                    ");
WriteLiteral("\r\n            type: \'datetime\',\r\n            labels: {\r\n");

            
            #line 29 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
             switch (settings.Scale)
            {
                case HistoryTimePeriodType.Day:

            
            #line default
            #line hidden
WriteLiteral("                        ");
WriteLiteral("\r\n                format: \'{value: \' + highchartsDatetimeFormatHour + \'}\',\r\n                        ");
WriteLiteral("\r\n");

            
            #line 34 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
                    break;
                case HistoryTimePeriodType.Week:

            
            #line default
            #line hidden
WriteLiteral("                        ");
WriteLiteral("\r\n                format: \'{value: \' + highchartsDatetimeFormatDay + \'}\',\r\n                                    ");
WriteLiteral("\r\n");

            
            #line 38 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
                    break;
                case HistoryTimePeriodType.Month:

            
            #line default
            #line hidden
WriteLiteral("                                        ");
WriteLiteral("\r\n                format: \'{value: \' + highchartsDatetimeFormatWeek + \'}\',\r\n                                    ");
WriteLiteral("\r\n");

            
            #line 42 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
                    break;
                case HistoryTimePeriodType.ThreeMonths:

            
            #line default
            #line hidden
WriteLiteral("                                        ");
WriteLiteral("\r\n                format: \'{value: \' + highchartsDatetimeFormatMonth + \'}\',\r\n                    ");
WriteLiteral("\r\n");

            
            #line 46 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
                    break;
                case HistoryTimePeriodType.Year:

            
            #line default
            #line hidden
WriteLiteral("                                        ");
WriteLiteral("\r\n                format: \'{value: \' + highchartsDatetimeFormatYear + \'}\',\r\n                        ");
WriteLiteral("\r\n");

            
            #line 50 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
                    break;
            }

            
            #line default
            #line hidden
WriteLiteral("            },\r\n");

            
            #line 52 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
            
            
            #line default
            #line hidden
            
            #line 52 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
             switch (settings.Scale)
            {
                case HistoryTimePeriodType.Day:

            
            #line default
            #line hidden
WriteLiteral("                 ");
WriteLiteral("\r\n            tickInterval: 1 * 36e5, // one hour\r\n            ");
WriteLiteral("\r\n");

            
            #line 56 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
                    break;
                case HistoryTimePeriodType.Week:

            
            #line default
            #line hidden
WriteLiteral("                 ");
WriteLiteral("\r\n            tickInterval: 24 * 36e5, // one day\r\n            ");
WriteLiteral("\r\n");

            
            #line 60 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
                    break;
                case HistoryTimePeriodType.Month:

            
            #line default
            #line hidden
WriteLiteral("                 ");
WriteLiteral("\r\n            tickInterval: 7 * 24 * 36e5, // one week\r\n            ");
WriteLiteral("\r\n");

            
            #line 64 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
                    break;
                case HistoryTimePeriodType.ThreeMonths:

            
            #line default
            #line hidden
WriteLiteral("                 ");
WriteLiteral(@"
            tickInterval: 30 * 24 * 36e5, // one month
            minTickInterval: 28 * 24 * 36e5,
            ");
WriteLiteral("\r\n");

            
            #line 68 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
                    break;
                case HistoryTimePeriodType.Year:

            
            #line default
            #line hidden
WriteLiteral("                 ");
WriteLiteral(@"
            tickInterval: 365 * 24 * 36e5, // one year
                 ");
WriteLiteral("\r\n");

            
            #line 72 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
                    break;
            }

            
            #line default
            #line hidden
WriteLiteral(@"            dateTimeLabelFormats: {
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

            
            #line 72 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
            }

            
            #line default
            #line hidden
WriteLiteral(@"        },
        credits: {
            enabled: false
        },
       
        yAxis: {
            title: {
                text: '");

            
            #line 88 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
                 Write(Html.Raw(LocalResources.Dashboard._Chats.Chats));

            
            #line default
            #line hidden
WriteLiteral(@"'
            },
            plotLines: [{
                value: 0,
                width: 1,
                color: '#808080'
            }],
            min: 0,
            allowDecimals: false,
        },
        series: [
");

            
            #line 101 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
        if (settings.FulfilledChats)
        {

            
            #line default
            #line hidden
WriteLiteral("                ");
WriteLiteral(@"
                    {
                        name: '");

            
            #line 104 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
                           Write(Html.Raw(LocalResources.Dashboard._Chats.Fulfilled));

            
            #line default
            #line hidden
WriteLiteral(@"',
                        color: '#7CBB2F',
                        data: [");

            
            #line 106 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
                          foreach (GraphRow graphRow in this.Model.NewTickets)
                        {
                            
            
            #line default
            #line hidden
            
            #line 108 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
                         switch (settings.Scale)
                        {
                            case HistoryTimePeriodType.Custom:

            
            #line default
            #line hidden
WriteLiteral("                                        ");
WriteLiteral("\r\n");

WriteLiteral("                                            ");

            
            #line 111 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
                                       Write(Html.Raw(graphRow.Number2.HasValue ? graphRow.Number2.ToString() + "," : "null" + ","));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
WriteLiteral("\r\n");

            
            #line 113 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
                                break;
                            default:

            
            #line default
            #line hidden
WriteLiteral("                                        ");
WriteLiteral("\r\n");

WriteLiteral("                                            ");

            
            #line 115 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
                                       Write(Html.Raw("[Date.UTC(" + graphRow.DateTime.Year + "," + (graphRow.DateTime.Month - 1).ToString() + "," + graphRow.DateTime.Day.ToString() + "," + graphRow.DateTime.Hour + "," + graphRow.DateTime.Minute + "," + graphRow.DateTime.Second + ")," + (graphRow.Number2.HasValue ? graphRow.Number2.ToString() : "null") + "],"));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
WriteLiteral("\r\n");

            
            #line 117 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
                                break;
                        }
                    }
            
            #line default
            #line hidden
WriteLiteral("]\r\n                    },\r\n                ");
WriteLiteral("\r\n");

            
            #line 121 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
        }

            
            #line default
            #line hidden
WriteLiteral("        ");

            
            #line 122 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
         if (settings.MissedChats)
        {

            
            #line default
            #line hidden
WriteLiteral("            ");
WriteLiteral(@"
                {
                    name: '");

            
            #line 125 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
                       Write(Html.Raw(LocalResources.Dashboard._Chats.Missed));

            
            #line default
            #line hidden
WriteLiteral(@"',
                    color: '#8D6CAB',
                    data: [");

            
            #line 127 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
                      foreach (GraphRow graphRow in this.Model.NewTickets)
                        {
                            
            
            #line default
            #line hidden
            
            #line 129 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
                         switch (settings.Scale)
                        {
                            case HistoryTimePeriodType.Custom:

            
            #line default
            #line hidden
WriteLiteral("                                        ");
WriteLiteral("\r\n");

WriteLiteral("                                            ");

            
            #line 132 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
                                       Write(Html.Raw(graphRow.Number1.HasValue ? graphRow.Number1.ToString() + "," : "null" + ","));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
WriteLiteral("\r\n");

            
            #line 134 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
                                break;
                            default:

            
            #line default
            #line hidden
WriteLiteral("                                        ");
WriteLiteral("\r\n");

WriteLiteral("                                            ");

            
            #line 136 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
                                       Write(Html.Raw("[Date.UTC(" + graphRow.DateTime.Year + "," + (graphRow.DateTime.Month - 1).ToString() + "," + graphRow.DateTime.Day.ToString() + "," + graphRow.DateTime.Hour + "," + graphRow.DateTime.Minute + "," + graphRow.DateTime.Second + ")," + (graphRow.Number1.HasValue ? graphRow.Number1.ToString() : "null") + "],"));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
WriteLiteral("\r\n");

            
            #line 138 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
                                break;
                        }
                    }
            
            #line default
            #line hidden
WriteLiteral("]\r\n                },\r\n            ");
WriteLiteral("\r\n");

            
            #line 142 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
        }

            
            #line default
            #line hidden
WriteLiteral("        ");

            
            #line 143 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
         if (settings.AllChats)
        {

            
            #line default
            #line hidden
WriteLiteral("            ");
WriteLiteral(@"
                {
                    name: '");

            
            #line 146 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
                       Write(Html.Raw(LocalResources.Dashboard._Chats.All));

            
            #line default
            #line hidden
WriteLiteral(@"',
                    color: '#E68523',
                    data: [");

            
            #line 148 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
                      foreach (GraphRow graphRow in this.Model.NewTickets)
                        {
                            
            
            #line default
            #line hidden
            
            #line 150 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
                         switch (settings.Scale)
                        {
                            case HistoryTimePeriodType.Custom:

            
            #line default
            #line hidden
WriteLiteral("                                        ");
WriteLiteral("\r\n");

WriteLiteral("                                            ");

            
            #line 153 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
                                       Write(Html.Raw(graphRow.Number5.HasValue ? graphRow.Number5.ToString() + "," : "null" + ","));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
WriteLiteral("\r\n");

            
            #line 155 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
                                break;
                            default:

            
            #line default
            #line hidden
WriteLiteral("                                        ");
WriteLiteral("\r\n");

WriteLiteral("                                            ");

            
            #line 157 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
                                       Write(Html.Raw("[Date.UTC(" + graphRow.DateTime.Year + "," + (graphRow.DateTime.Month - 1).ToString() + "," + graphRow.DateTime.Day.ToString() + "," + graphRow.DateTime.Hour + "," + graphRow.DateTime.Minute + "," + graphRow.DateTime.Second + ")," + (graphRow.Number5.HasValue ? graphRow.Number5.ToString() : "null") + "],"));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
WriteLiteral("\r\n");

            
            #line 159 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
                                break;
                        }
                    }
            
            #line default
            #line hidden
WriteLiteral("]\r\n                },\r\n            ");
WriteLiteral("\r\n");

            
            #line 163 "..\..\Views\DashboardComponents\_NumberOfChatsTime.cshtml"
        }

            
            #line default
            #line hidden
WriteLiteral("]\r\n    });\r\n</script>\r\n");

        }
    }
}
#pragma warning restore 1591

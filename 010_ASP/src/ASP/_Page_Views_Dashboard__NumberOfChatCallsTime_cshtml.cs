namespace ASP {
    using System;
    using RequestorWebMVC.Models;
    
    
    #line 1 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"
    using Models = RequestorWebMVC.Models;
    using Dashboard = LocalResources.Dashboard;
    
    #line default
    #line hidden
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using System.Web.WebPages.Html;
    using Resources;
    using MvcSiteMapProvider.Web.Html;
    
    #line 3 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"

    #line default
    #line hidden
    
    #line 4 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"
    using Requestor.Domain.Repository;

    #line default
    #line hidden
    
    #line 5 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"

    #line default
    #line hidden
    
    #line 7 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"

    #line default
    #line hidden
    
    #line 9 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"

    #line default
    #line hidden
    
    #line 10 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"

    #line default
    #line hidden
    
    #line 11 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"

    #line default
    #line hidden
    
    #line 12 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"
    using System.Net.Http;

    #line default
    #line hidden
    
    #line 13 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"
    using Requestor.Domain.Model;

    #line default
    #line hidden
    
    #line 14 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"
    using RequestorWebMVC;

    #line default
    #line hidden
    using System.Web.UI.HtmlControls;
    
    #line 15 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"

    #line default
    #line hidden
    
    #line 16 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"

    #line default
    #line hidden
    
    #line 17 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"

    #line default
    #line hidden
    using System.Web.UI.WebControls;
    
    #line 18 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"

    #line default
    #line hidden
    
    #line 19 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"

    #line default
    #line hidden
    
    #line 20 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"

    #line default
    #line hidden
    
    #line 21 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"

    #line default
    #line hidden
    
    #line 22 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"

    #line default
    #line hidden
    
    #line 23 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"

    #line default
    #line hidden
    
    #line 24 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"
    using Requestor;

    #line default
    #line hidden
    using System.IO;
    
    #line 25 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"

    #line default
    #line hidden
    
    #line 26 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"

    #line default
    #line hidden
    
    #line 27 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"

    #line default
    #line hidden
    
    #line 28 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"

    #line default
    #line hidden
    
    #line 29 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"

    #line default
    #line hidden
    
    #line 30 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"

    #line default
    #line hidden
    
    #line 31 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"

    #line default
    #line hidden
    
    #line 32 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"

    #line default
    #line hidden
    
    #line 33 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"

    #line default
    #line hidden
    
    #line 34 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"

    #line default
    #line hidden
    
    #line 35 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"

    #line default
    #line hidden
    
    #line 36 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"

    #line default
    #line hidden
    
    #line 37 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"

    #line default
    #line hidden
    
    #line 39 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"

    #line default
    #line hidden
    
    #line 40 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"

    #line default
    #line hidden
    
    #line 42 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"

    #line default
    #line hidden
    
    #line 43 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"

    #line default
    #line hidden
    
    #line 44 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"

    #line default
    #line hidden
    using System.Net.Http.Headers;
    
    #line 3 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"
    using Trirand.Web.Mvc;
    
    #line default
    #line hidden
    
    #line 6 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"
    using Microsoft.AspNet.Identity.EntityFramework;
    
    #line default
    #line hidden
    
    #line 7 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"
    using Newtonsoft.Json;
    
    #line default
    #line hidden
    
    #line 8 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"
    
    #line default
    #line hidden
    
    #line 9 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"
    
    #line default
    #line hidden
    using RequestorWebMVC.Controllers;
    using System.Drawing.Imaging;
    
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Dashboard/_NumberOfChatCallsTime.cshtml")]
    public class _Page_Views_Dashboard__NumberOfChatCallsTime_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.DashboardItemModel> {
        
        public _Page_Views_Dashboard__NumberOfChatCallsTime_cshtml() {
        }
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
        public override void Execute() {
            
            #line 48 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"
var settings = Model.Settings as RequestorWebMVC.Models.ChatLengthTimeSettings;
string elmId = Path.GetRandomFileName();


            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n<div");

WriteAttribute("id", Tuple.Create(" id=\"", 244), Tuple.Create("\"", 254)
            
            #line 53 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"
, Tuple.Create(Tuple.Create("", 249), Tuple.Create<System.Object, System.Int32>(elmId
            
            #line default
            #line hidden
, 249), false)
);

WriteLiteral(" data-id=\"");

            
            #line 53 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"
                                            Write(Model.Id);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral("></div>\r\n\r\n<script>\r\n\r\n    var chart = Highcharts.chart(\'");

            
            #line 56 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"
               Write(elmId);

            
            #line default
            #line hidden
WriteLiteral("\', {\r\n        title: {\r\n            text: \'\',\r\n        },\r\n        subtitle: {\r\n" +
"            text: \'");

            
            #line 61 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"
              Write(Html.Raw(settings.TimeFilter.GetTimePeriodAsString()));

            
            #line default
            #line hidden
WriteLiteral("\',\r\n        },\r\n        xAxis: {\r\n");

            
            #line 64 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"
             switch (settings.Scale)
            {
                case Models.HistoryTimePeriodType.HistoryTitleTest:
      
            
            #line default
            #line hidden
WriteLiteral("                    ");

WriteLiteral("\r\n            categories: [");

            
            #line 70 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"
                    foreach (GraphRow row in Model.NewTickets)
                    {
                        
            
            #line default
            #line hidden
WriteLiteral("                                ");

WriteLiteral("\r\n                            \'");

            
            #line 72 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"
                          Write(Html.Raw(row.Title));

            
            #line default
            #line hidden
WriteLiteral("\',\r\n                        ");

WriteLiteral("\r\n");

            
            #line 73 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"
                    }

            
            #line default
            #line hidden
WriteLiteral("            ],\r\n            ");

WriteLiteral("\r\n");

            
            #line 75 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"
                    break;

                default:
                    
            
            #line default
            #line hidden
WriteLiteral("                    ");

WriteLiteral("\r\n            type: \'datetime\',\r\n            labels: {\r\n");

            
            #line 80 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"
                     switch (settings.Scale)
                    {
                        case Models.HistoryTimePeriodType.Last24Hours:
              
            
            #line default
            #line hidden
WriteLiteral("                        ");

WriteLiteral("\r\n                format: \'{value: \' + highchartsDatetimeFormatHour + \'}\',\r\n       " +
"                 ");

WriteLiteral("\r\n");

            
            #line 84 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"
                   break;

                        case Models.HistoryTimePeriodType.LastWeek:
              
            
            #line default
            #line hidden
WriteLiteral("                        ");

WriteLiteral("\r\n                format: \'{value: \' + highchartsDatetimeFormatDay + \'}\',\r\n          " +
"                          ");

WriteLiteral("\r\n");

            
            #line 87 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"
                   break;

                        case Models.HistoryTimePeriodType.LastMonth:
              
            
            #line default
            #line hidden
WriteLiteral("                                        ");

WriteLiteral("\r\n                format: \'{value: \' + highchartsDatetimeFormatWeek + \'}\',\r\n          " +
"                          ");

WriteLiteral("\r\n");

            
            #line 90 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"
                   break;

                        case Models.HistoryTimePeriodType.LastYear:
              
            
            #line default
            #line hidden
WriteLiteral("                                        ");

WriteLiteral("\r\n                format: \'{value: \' + highchartsDatetimeFormatMonth + \'}\',\r\n            " +
"        ");

WriteLiteral("\r\n");

            
            #line 93 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"
                        break;

                        case Models.HistoryTimePeriodType.All:
              
            
            #line default
            #line hidden
WriteLiteral("                                        ");

WriteLiteral("\r\n                format: \'{value: \' + highchartsDatetimeFormatYear + \'}\',\r\n       " +
"                 ");

WriteLiteral("\r\n");

            
            #line 96 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"
                        break;

                    }

            
            #line default
            #line hidden
WriteLiteral("            },\r\n");

            
            #line 100 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"
             switch (settings.Scale)
            {
                case Models.HistoryTimePeriodType.Last24Hours:
      
            
            #line default
            #line hidden
WriteLiteral("                 ");

WriteLiteral("\r\n            tickInterval: 1 * 36e5, // one hour\r\n            ");

WriteLiteral("\r\n");

            
            #line 104 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"
           break;

                case Models.HistoryTimePeriodType.LastWeek:
      
            
            #line default
            #line hidden
WriteLiteral("                 ");

WriteLiteral("\r\n            tickInterval: 24 * 36e5, // one day\r\n            ");

WriteLiteral("\r\n");

            
            #line 107 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"
           break;

                case Models.HistoryTimePeriodType.LastMonth:
      
            
            #line default
            #line hidden
WriteLiteral("                 ");

WriteLiteral("\r\n            tickInterval: 7 * 24 * 36e5, // one week\r\n            ");

WriteLiteral("\r\n");

            
            #line 110 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"
           break;

                case Models.HistoryTimePeriodType.LastYear:
      
            
            #line default
            #line hidden
WriteLiteral("                 ");

WriteLiteral("\r\n            tickInterval: 30 * 24 * 36e5, // one month\r\n            minTic" +
"kInterval: 28 * 24 * 36e5,\r\n            ");

WriteLiteral("\r\n");

            
            #line 114 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"
           break;

                case Models.HistoryTimePeriodType.All:
      
            
            #line default
            #line hidden
WriteLiteral("                 ");

WriteLiteral("\r\n            tickInterval: 365 * 24 * 36e5, // one year\r\n                 ");

WriteLiteral("\r\n");

            
            #line 117 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"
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

            
            #line 131 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"
                    break;
            }
            
            #line default
            #line hidden
WriteLiteral("        },\r\n        credits: {\r\n            enabled: false\r\n        },\r\n\r\n        yAx" +
"is: {\r\n            title: {\r\n                text: \'");

            
            #line 138 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"
                  Write(Html.Raw(Dashboard._Chats.Calls));

            
            #line default
            #line hidden
WriteLiteral("\'\r\n            },\r\n            plotLines: [{\r\n                value: 0,\r\n       " +
"         width: 1,\r\n                color: \'#808080\'\r\n            }],\r\n            mi" +
"n: 0,\r\n            allowDecimals: false,\r\n        },\r\n        series: [{\r\n              " +
"      name: \'");

            
            #line 147 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"
                         Write(Html.Raw(Dashboard._Chats.Calls));

            
            #line default
            #line hidden
WriteLiteral(@"',
                    color: '#7CBB2F',
                    data: [");

            
            #line 149 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"
                     foreach (var row in Model.NewTickets)
                    {
                        
            
            #line default
            #line hidden
            
            #line 151 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"
                     switch (settings.Scale)
                        {
                            case Models.HistoryTimePeriodType.HistoryTitleTest:
                
            
            #line default
            #line hidden
WriteLiteral("                                    ");

WriteLiteral("\r\n");

WriteLiteral("                                        ");

            
            #line 154 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"
                                    Write(Html.Raw((row.Number2.HasValue ? row.Number2.ToString() : "null") + ","));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                    ");

WriteLiteral("\r\n");

            
            #line 155 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"
                                    break;

                            default:
                
            
            #line default
            #line hidden
WriteLiteral("                                    ");

WriteLiteral("\r\n");

WriteLiteral("                                        ");

            
            #line 158 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"
                                    Write(Html.Raw("[Date.UTC(" + row.DateTime.Year + "," + (row.DateTime.Month - 1) + "," + row.DateTime.Day + "," + row.DateTime.Hour + "," + row.DateTime.Minute + "," + row.DateTime.Second + ")," + (row.Number2.HasValue ? row.Number2.ToString() : "null") + "],"));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                    ");

WriteLiteral("\r\n");

            
            #line 159 "..\..\Views\Dashboard\_NumberOfChatCallsTime.cshtml"
                                    break;

                        }
                    }

            
            #line default
            #line hidden
WriteLiteral("]\r\n                },\r\n            ]\r\n    });\r\n</script>\r\n\r\n");

        }
    }
}
#pragma warning restore 1591

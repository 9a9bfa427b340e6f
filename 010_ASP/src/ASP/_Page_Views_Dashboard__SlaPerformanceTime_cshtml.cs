#pragma warning disable 1591

namespace ASP
{
    using RequestorWebMVC;
    
    #line 1 "..\..\Views\_ViewImports.cshtml"
    using System;
    
    #line default
    #line hidden
    
    #line 2 "..\..\Views\_ViewImports.cshtml"
    
    #line default
    #line hidden
    
    #line 3 "..\..\Views\_ViewImports.cshtml"
    using System.Net.Http;
    
    #line default
    #line hidden
    
    #line 4 "..\..\Views\_ViewImports.cshtml"
    using System.Web;
    
    #line default
    #line hidden
    
    #line 5 "..\..\Views\_ViewImports.cshtml"
    using System.Web.Http;
    
    #line default
    #line hidden
    
    #line 6 "..\..\Views\_ViewImports.cshtml"
    using System.Web.Mvc;
    
    #line default
    #line hidden
    
    #line 7 "..\..\Views\_ViewImports.cshtml"
    using System.Web.Mvc.Html;
    
    #line default
    #line hidden
    
    #line 8 "..\..\Views\_ViewImports.cshtml"
    
    #line default
    #line hidden
    
    #line 9 "..\..\Views\_ViewImports.cshtml"
    using System.Web.Routing;
    
    #line default
    #line hidden
    
    #line 10 "..\..\Views\_ViewImports.cshtml"
    using Newtonsoft.Json;
    
    #line default
    #line hidden
    
    #line 11 "..\..\Views\_ViewImports.cshtml"
    using Trirand.Web.Mvc;
    
    #line default
    #line hidden
    
    #line 12 "..\..\Views\_ViewImports.cshtml"
    using MvcCheckBoxList.Model;
    
    #line default
    #line hidden
    
    #line 13 "..\..\Views\_ViewImports.cshtml"
    using RequestorWebMVC;
    
    #line default
    #line hidden
    
    #line 14 "..\..\Views\_ViewImports.cshtml"
    using Requestor.Application.Interfaces;
    
    #line default
    #line hidden
    
    #line 1 "..\..\Views\Dashboard\_SlaPerformanceTime.cshtml"
    using System.IO;
    
    #line default
    #line hidden
    
    #line 2 "..\..\Views\Dashboard\_SlaPerformanceTime.cshtml"
    using RequestorWebMVC.Controllers;
    
    #line default
    #line hidden
    
    #line 3 "..\..\Views\Dashboard\_SlaPerformanceTime.cshtml"
    using Requestor.Domain.Model;
    
    #line default
    #line hidden
    
    #line 4 "..\..\Views\Dashboard\_SlaPerformanceTime.cshtml"
    using RequestorWebMVC.Models;
    
    #line default
    #line hidden
    
    #line 5 "..\..\Views\Dashboard\_SlaPerformanceTime.cshtml"
    using System.Web.Helpers;
    
    #line default
    #line hidden
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.WebFramework.Precompilation", "1.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Dashboard/_SlaPerformanceTime.cshtml")]
    public class _Page_Views_Dashboard__SlaPerformanceTime_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.DashboardItemModel>
    {
        public _Page_Views_Dashboard__SlaPerformanceTime_cshtml()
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
            
            #line 7 "..\..\Views\Dashboard\_SlaPerformanceTime.cshtml"

    var id = Path.GetRandomFileName();
    var settings = Model.Settings as SlaPerformanceTimeSettings;

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");

WriteLiteral("<div");

WriteAttribute("id", Tuple.Create(" id=\"", 234), Tuple.Create("\"", 244)
            
            #line 14 "..\..\Views\Dashboard\_SlaPerformanceTime.cshtml"
, Tuple.Create(Tuple.Create("", 239), Tuple.Create<System.Object, System.Int32>(id
            
            #line default
            #line hidden
, 239), false)
);

WriteLiteral(" data-id=\"");

            
            #line 14 "..\..\Views\Dashboard\_SlaPerformanceTime.cshtml"
                         Write(Model.Id);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral("></div>\r\n\r\n<script>\r\n    var chart = Highcharts.chart(\'");

            
            #line 17 "..\..\Views\Dashboard\_SlaPerformanceTime.cshtml"
               Write(id);

            
            #line default
            #line hidden
WriteLiteral("\', {\r\n        colors: [\"#00A0DC\", \"#8D6CAB\", \"#DD5143\", \"#E68523\", \"#00AEB3\", \"#EDB220\", \"#DC4B8" +
"9\", \"#7CBB2F\"],\r\n        title: {\r\n            text: \'\',\r\n        },\r\n        subtitle" +
": {\r\n            text: \'");

            
            #line 25 "..\..\Views\Dashboard\_SlaPerformanceTime.cshtml"
             Write(Html.Raw(HttpUtility.JavaScriptStringEncode(settings.TimeFilter.GetTimePeriodAsString())));

            
            #line default
            #line hidden
WriteLiteral("\',\r\n        },\r\n        xAxis: {\r\n");

            
            #line 28 "..\..\Views\Dashboard\_SlaPerformanceTime.cshtml"
              
                switch (settings.Scale)
                {
                    case HistoryTimePeriodType.Sla:
            
            #line default
            #line hidden
WriteLiteral("                    ");

WriteLiteral("\r\n            categories: [");

            
            #line 31 "..\..\Views\Dashboard\_SlaPerformanceTime.cshtml"
                         foreach (var item in Model.GroupBySlas)
                        {
                
            
            #line default
            #line hidden
WriteLiteral("                                        ");

WriteLiteral("\r\n                            \'");

            
            #line 33 "..\..\Views\Dashboard\_SlaPerformanceTime.cshtml"
                       Write(Html.Raw(HttpUtility.JavaScriptStringEncode(item.Title)));

            
            #line default
            #line hidden
WriteLiteral("\',\r\n                        ");

WriteLiteral("\r\n");

            
            #line 34 "..\..\Views\Dashboard\_SlaPerformanceTime.cshtml"
                        }

            
            #line default
            #line hidden
WriteLiteral("            ],\r\n            ");

WriteLiteral("\r\n");

            
            #line 37 "..\..\Views\Dashboard\_SlaPerformanceTime.cshtml"
            break;
                default:
            
            #line default
            #line hidden
WriteLiteral("                    ");

WriteLiteral("\r\n            type: \'datetime\',\r\n            labels: {\r\n");

            
            #line 39 "..\..\Views\Dashboard\_SlaPerformanceTime.cshtml"
                switch (settings.Scale)
                {
                    case HistoryTimePeriodType.Hour:
            
            #line default
            #line hidden
WriteLiteral("                        ");

WriteLiteral("\r\n                format: \'{value: \' + highchartsDatetimeFormatHour + \'}\',\r\n  " +
"              ");

WriteLiteral("\r\n");

            
            #line 42 "..\..\Views\Dashboard\_SlaPerformanceTime.cshtml"
                        break;
                    case HistoryTimePeriodType.Day:
            
            #line default
            #line hidden
WriteLiteral("                        ");

WriteLiteral("\r\n                format: \'{value: \' + highchartsDatetimeFormatDay + \'}\',\r\n      " +
"          ");

WriteLiteral("\r\n");

            
            #line 45 "..\..\Views\Dashboard\_SlaPerformanceTime.cshtml"
                        break;
                    case HistoryTimePeriodType.Week:
            
            #line default
            #line hidden
WriteLiteral("                                        ");

WriteLiteral("\r\n                format: \'{value: \' + highchartsDatetimeFormatWeek + \'}\',\r\n      " +
"          ");

WriteLiteral("\r\n");

            
            #line 48 "..\..\Views\Dashboard\_SlaPerformanceTime.cshtml"
                        break;
                    case HistoryTimePeriodType.Month:
            
            #line default
            #line hidden
WriteLiteral("                                        ");

WriteLiteral("\r\n                format: \'{value: \' + highchartsDatetimeFormatMonth + \'}\',\r\n     " +
"           ");

WriteLiteral("\r\n");

            
            #line 51 "..\..\Views\Dashboard\_SlaPerformanceTime.cshtml"
                        break;
                    case HistoryTimePeriodType.Year:
            
            #line default
            #line hidden
WriteLiteral("                                        ");

WriteLiteral("\r\n                format: \'{value: \' + highchartsDatetimeFormatYear + \'}\',\r\n     " +
"           ");

WriteLiteral("\r\n");

            
            #line 54 "..\..\Views\Dashboard\_SlaPerformanceTime.cshtml"
                        break;
                }

            
            #line default
            #line hidden
WriteLiteral("            },\r\n");

            
            #line 57 "..\..\Views\Dashboard\_SlaPerformanceTime.cshtml"
             switch (settings.Scale)
                {
                    case HistoryTimePeriodType.Hour:
            
            #line default
            #line hidden
WriteLiteral("                 ");

WriteLiteral("\r\n            tickInterval: 1 * 36e5, // one hour\r\n            ");

WriteLiteral("\r\n");

            
            #line 60 "..\..\Views\Dashboard\_SlaPerformanceTime.cshtml"
                        break;
                    case HistoryTimePeriodType.Day:
            
            #line default
            #line hidden
WriteLiteral("                 ");

WriteLiteral("\r\n            tickInterval: 24 * 36e5, // one day\r\n            ");

WriteLiteral("\r\n");

            
            #line 63 "..\..\Views\Dashboard\_SlaPerformanceTime.cshtml"
                        break;
                    case HistoryTimePeriodType.Week:
            
            #line default
            #line hidden
WriteLiteral("                 ");

WriteLiteral("\r\n            tickInterval: 7 * 24 * 36e5, // one week\r\n            ");

WriteLiteral("\r\n");

            
            #line 66 "..\..\Views\Dashboard\_SlaPerformanceTime.cshtml"
                        break;
                    case HistoryTimePeriodType.Month:
            
            #line default
            #line hidden
WriteLiteral("                 ");

WriteLiteral("\r\n            tickInterval: 30 * 24 * 36e5, // one month\r\n            minTickInt" +
"erval: 28 * 24 * 36e5,\r\n            ");

WriteLiteral("\r\n");

            
            #line 69 "..\..\Views\Dashboard\_SlaPerformanceTime.cshtml"
                        break;
                    case HistoryTimePeriodType.Year:
            
            #line default
            #line hidden
WriteLiteral("                 ");

WriteLiteral("\r\n            tickInterval: 365 * 24 * 36e5, // one year\r\n                 ");

WriteLiteral("\r\n");

            
            #line 72 "..\..\Views\Dashboard\_SlaPerformanceTime.cshtml"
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

            
            #line 82 "..\..\Views\Dashboard\_SlaPerformanceTime.cshtml"
                    break;
                }

            
            #line default
            #line hidden
WriteLiteral("        },\r\n        credits: {\r\n            enabled: false\r\n        },\r\n");

            
            #line 84 "..\..\Views\Dashboard\_SlaPerformanceTime.cshtml"
         if (settings.ChartType == (int)NewTicketsChartType.Area)
        {
            
            #line default
            #line hidden
WriteLiteral("                 ");

WriteLiteral(@"
        yAxis: {
            min: 0,
            max: 100,
            title: {
                text: ''
            },
            labels: {
                format: '{value} %'
            },
            plotLines: [{
                value: 0,
                width: 1,
                color: '#808080'
            }]
        },
        legend: {
            layout: 'vertical',
            align: 'center',
            verticalAlign: 'bottom'
        },
        ");

WriteLiteral("\r\n");

            
            #line 108 "..\..\Views\Dashboard\_SlaPerformanceTime.cshtml"
        }
        else
        {
            
            #line default
            #line hidden
WriteLiteral("             ");

WriteLiteral(@"
        chart: {
            type: 'column'
        },
        yAxis: {
            min: 0,
            max: 100,
            title: {
                text: ''
            },
            labels: {
                format: '{value} %'
            },
            type: 'Tickets'
        },
        plotOptions: {
            column: {
                pointPadding: 0.2,
                borderWidth: 0,
            }
        },
        ");

WriteLiteral("\r\n");

            
            #line 131 "..\..\Views\Dashboard\_SlaPerformanceTime.cshtml"
        }

            
            #line default
            #line hidden
WriteLiteral("        series: [\r\n");

            
            #line 133 "..\..\Views\Dashboard\_SlaPerformanceTime.cshtml"
         foreach (var sla in Model.Slas)
        {
            
            #line default
            #line hidden
WriteLiteral("                ");

WriteLiteral(@"
                {
                    name: '");

            
            #line 136 "..\..\Views\Dashboard\_SlaPerformanceTime.cshtml"
                      Write(Html.Raw(HttpUtility.JavaScriptStringEncode(sla.Value)));

            
            #line default
            #line hidden
WriteLiteral("\',\r\n                    data: [\r\n");

            
            #line 137 "..\..\Views\Dashboard\_SlaPerformanceTime.cshtml"
                     foreach (var result in Model.GroupBySlas)
                    {
                        if (result.AchivedTime.ContainsKey(sla.Key))
                        {
                        
            
            #line default
            #line hidden
WriteLiteral("                                        ");

WriteLiteral("\r\n");

            
            #line 140 "..\..\Views\Dashboard\_SlaPerformanceTime.cshtml"
                        switch (settings.Scale)
                        {
                            case HistoryTimePeriodType.Sla:
                            
            
            #line default
            #line hidden
WriteLiteral("                                        ");

WriteLiteral("\r\n");

WriteLiteral("                                            ");

            
            #line 142 "..\..\Views\Dashboard\_SlaPerformanceTime.cshtml"
                           Write(Html.Raw((result.AchivedTime[sla.Key] * 100).ToString("f0") + ","));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");

WriteLiteral("\r\n");

            
            #line 143 "..\..\Views\Dashboard\_SlaPerformanceTime.cshtml"
                                break;
                            default:
                            
            
            #line default
            #line hidden
WriteLiteral("                                        ");

WriteLiteral("\r\n");

WriteLiteral("                                            ");

            
            #line 145 "..\..\Views\Dashboard\_SlaPerformanceTime.cshtml"
                           Write(Html.Raw("[Date.UTC(" +
                                result.DateTime.Year + "," +
                                (result.DateTime.Month - 1) + "," +
                                result.DateTime.Day + "," +
                                result.DateTime.Hour + "," +
                                result.DateTime.Minute + "," +
                                result.DateTime.Second + ")," + (result.AchivedTime[sla.Key] * 100).ToString("f0") + "],"));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");

WriteLiteral("\r\n");

            
            #line 151 "..\..\Views\Dashboard\_SlaPerformanceTime.cshtml"
                                break;
                        }
                    }
                    else
                    {
                        switch (settings.Scale)
                        {
                            case HistoryTimePeriodType.Sla:
                            
            
            #line default
            #line hidden
WriteLiteral("                                        ");

WriteLiteral("\r\n");

WriteLiteral("                                            ");

            
            #line 160 "..\..\Views\Dashboard\_SlaPerformanceTime.cshtml"
                           Write(Html.Raw("null,"));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");

WriteLiteral("\r\n");

            
            #line 161 "..\..\Views\Dashboard\_SlaPerformanceTime.cshtml"
                                break;
                            default:
                            
            
            #line default
            #line hidden
WriteLiteral("                                        ");

WriteLiteral("\r\n");

WriteLiteral("                                            ");

            
            #line 163 "..\..\Views\Dashboard\_SlaPerformanceTime.cshtml"
                           Write(Html.Raw("[Date.UTC(" +
                                result.DateTime.Year + "," +
                                (result.DateTime.Month - 1) + "," +
                                result.DateTime.Day + "," +
                                result.DateTime.Hour + "," +
                                result.DateTime.Minute + "," +
                                result.DateTime.Second + "),null],"));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");

WriteLiteral("\r\n");

            
            #line 169 "..\..\Views\Dashboard\_SlaPerformanceTime.cshtml"
                                break;
                        }
                    }
                        
            
            #line default
            #line hidden
            
            #line 172 "..\..\Views\Dashboard\_SlaPerformanceTime.cshtml"
                    }

            
            #line default
            #line hidden
WriteLiteral("]\r\n                },\r\n                ");

WriteLiteral("\r\n");

            
            #line 175 "..\..\Views\Dashboard\_SlaPerformanceTime.cshtml"
        }

            
            #line default
            #line hidden
WriteLiteral("        ]\r\n    });\r\n</script>");

        }
    }
}
#pragma warning restore 1591

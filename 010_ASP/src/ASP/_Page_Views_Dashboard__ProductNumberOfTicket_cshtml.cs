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
    
    #line 1 "..\..\Views\Dashboard\View\_ProductNumberOfTicket.cshtml"
    
    #line default
    #line hidden
    
    #line 2 "..\..\Views\Dashboard\View\_ProductNumberOfTicket.cshtml"
    using System.IO;
    
    #line default
    #line hidden
    
    #line 3 "..\..\Views\Dashboard\View\_ProductNumberOfTicket.cshtml"
    
    #line default
    #line hidden
    
    #line 4 "..\..\Views\Dashboard\View\_ProductNumberOfTicket.cshtml"
    using System.Web;
    
    #line default
    #line hidden
    
    #line 5 "..\..\Views\Dashboard\View\_ProductNumberOfTicket.cshtml"
    using Requestor.Domain.Enumerations;
    
    #line default
    #line hidden
    
    #line 6 "..\..\Views\Dashboard\View\_ProductNumberOfTicket.cshtml"
    using Requestor.Domain.Repository;
    
    #line default
    #line hidden
    
    #line 7 "..\..\Views\Dashboard\View\_ProductNumberOfTicket.cshtml"
    
    #line default
    #line hidden
    
    #line 8 "..\..\Views\Dashboard\View\_ProductNumberOfTicket.cshtml"
    
    #line default
    #line hidden
    
    #line 9 "..\..\Views\Dashboard\View\_ProductNumberOfTicket.cshtml"
    using RequestorWebMVC.Controllers;
    
    #line default
    #line hidden
    
    #line 10 "..\..\Views\Dashboard\View\_ProductNumberOfTicket.cshtml"
    using RequestorWebMVC.Models;
    
    #line default
    #line hidden
    
    #line 11 "..\..\Views\Dashboard\View\_ProductNumberOfTicket.cshtml"
    
    #line default
    #line hidden
    
    #line 12 "..\..\Views\Dashboard\View\_ProductNumberOfTicket.cshtml"
    
    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Dashboard/View/_ProductNumberOfTicket.cshtml")]
    public class _Page_Views_Dashboard__ProductNumberOfTicket_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.DashboardItemModel>
    {
        public _Page_Views_Dashboard__ProductNumberOfTicket_cshtml()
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
#line 14 "..\..\Views\Dashboard\View\_ProductNumberOfTicket.cshtml"
 string randomFileName = System.IO.Path.GetRandomFileName();
    var settings = Model.Settings as ProductNumberOfTicketSettings;

#line default
#line hidden
WriteLiteral("\r\n<div");

WriteAttribute("id", Tuple.Create(" id=\"", 235), Tuple.Create("\"", 245)
, Tuple.Create(Tuple.Create("", 240), Tuple.Create<System.Object, System.Int32>(randomFileName
#line 16 "..\..\Views\Dashboard\View\_ProductNumberOfTicket.cshtml"
                                              , 240), false)
);

WriteLiteral(" data-id=\"");

#line 16 "..\..\Views\Dashboard\View\_ProductNumberOfTicket.cshtml"
                                                               Write(Model.Id);

#line default
#line hidden
WriteLiteral("\"");

WriteLiteral("></div>\r\n\r\n<script>\r\n    Highcharts.chart(\'");

#line 19 "..\..\Views\Dashboard\View\_ProductNumberOfTicket.cshtml"
               Write(randomFileName);

#line default
#line hidden
WriteLiteral(@"', {
        colors: [""#00A0DC"", ""#8D6CAB"", ""#DD5143"", ""#E68523"", ""#00AEB3"", ""#EDB220"", ""#DC4B89"", ""#7CBB2F""],
        chart: {
            plotBackgroundColor: null,
            plotBorderWidth: null,
            plotShadow: false,
            type: 'pie'
        },
        title: {
            text: ''
        },
        subtitle: {
            text: '");

#line 30 "..\..\Views\Dashboard\View\_ProductNumberOfTicket.cshtml"
             Write(Html.Raw(settings.TimeFilter.GetTimePeriodAsString()));

#line default
#line hidden
WriteLiteral(@"',
        },
        tooltip: {
            pointFormat: '{series.name}: <b>{point.y:.0f}</b>'
        },
        credits: {
            enabled: false
        },
        plotOptions: {
            pie: {
                allowPointSelect: true,
                cursor: 'pointer',
                dataLabels: {
                    enabled: true,
                    format: '<b>{point.name}</b>: {point.percentage:.1f} %',
                    style: {
                        color: (Highcharts.theme && Highcharts.theme.contrastTextColor) || 'black'
                    }
                }
            }
        },
        series: [{
            name: '");

#line 52 "..\..\Views\Dashboard\View\_ProductNumberOfTicket.cshtml"
              Write(Html.Raw("Počet požadavků"));

#line default
#line hidden
WriteLiteral("\',\r\n            colorByPoint: true,\r\n            data: [\r\n");

#line 54 "..\..\Views\Dashboard\View\_ProductNumberOfTicket.cshtml"
                
                foreach (var item in Model.NewTickets)
                {

#line default
#line hidden
WriteLiteral("                    ");

WriteLiteral("\r\n                {\r\n                    name: \'");

#line 57 "..\..\Views\Dashboard\View\_ProductNumberOfTicket.cshtml"
                      Write(Html.Raw(HttpUtility.JavaScriptStringEncode(item.Title)));

#line default
#line hidden
WriteLiteral("\',\r\n                    y: ");

#line 58 "..\..\Views\Dashboard\View\_ProductNumberOfTicket.cshtml"
                          Write(item.Number1);

#line default
#line hidden
WriteLiteral("\r\n                },\r\n                    ");

WriteLiteral("\r\n");

#line 60 "..\..\Views\Dashboard\View\_ProductNumberOfTicket.cshtml"
                }

#line default
#line hidden
WriteLiteral("]\r\n        }]\r\n    });\r\n</script>\r\n");

        }
    }
}

#pragma warning restore 1591

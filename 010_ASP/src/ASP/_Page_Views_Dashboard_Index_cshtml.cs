#pragma warning disable 1591

namespace ASP
{
    using System;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Runtime.Remoting;
    using System.Security.Principal;
    using System.Threading;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Hosting;
    using System.Web.Http;
    using System.Web.Http.Controllers;
    using System.Web.Http.Filters;
    using System.Web.Instrumentation;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.WebPages;
    using System.Web.WebPages.Html;
    using System.Web.WebPages.Razor;
    using Requestor.Domain.Enumerations;
    using Requestor.Application.Core.Users;
    using Requestor.IoC;
    using Trirand.Web.Mvc;
    using System.Linq.Expressions;
    using Requestor.Application.Core;
    
    #line 1 "..\..\Views\Dashboard\Index.cshtml"
    using Requestor.Application.Core.Users;
    
    #line default
    #line hidden
    using Microsoft.AspNet.Identity;
    using Microsoft.AspNet.Identity.EntityFramework;
    using MvcSiteMapProvider.Web.Html;
    using MvcSiteMapProvider.Web.Html.Models;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using Newtonsoft.Json.Linq;
    
    #line 2 "..\..\Views\Dashboard\Index.cshtml"
    using Requestor.Application.Core;
    
    #line default
    #line hidden
    using RequestorWebMVC;
    using RequestorWebMVC.Models.Extensions;
    
    #line 3 "..\..\Views\Dashboard\Index.cshtml"
    
    #line default
    #line hidden
    
    #line 4 "..\..\Views\Dashboard\Index.cshtml"
    
    #line default
    #line hidden
    
    #line 5 "..\..\Views\Dashboard\Index.cshtml"
    
    #line default
    #line hidden
    
    #line 6 "..\..\Views\Dashboard\Index.cshtml"
    
    #line default
    #line hidden
    
    #line 1 "..\..\Views\ViewPage.cshtml"
    
    #line default
    #line hidden
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Dashboard/Index.cshtml")]
    public class _Page_Views_Dashboard_Index_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.DashboardIndexModel>
    {
        public _Page_Views_Dashboard_Index_cshtml()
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
WriteLiteral("\r\n");

WriteLiteral("\r\n");

 
    ViewBag.Title = "Dashboards";
    Layout = "~/Views/Shared/_Layout.cshtml";
    var membership = MembershipR.GetUser();

DefineSection("head", () => {

WriteLiteral("\r\n    ");

WriteLiteral("\r\n    <link");

WriteAttribute("href", Tuple.Create(" href=\"", 268), Tuple.Create("\"", 389)
            
            #line 16 "..\..\Views\Dashboard\Index.cshtml"
, Tuple.Create(Tuple.Create("", 275), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/daterangepicker.css?ver="+RequestorWebMVC.App_Start.Version._Current.VersionQueryString)
            
            #line default
            #line hidden
, 275), false)
);

WriteLiteral(" rel=\"stylesheet\"");

WriteLiteral(" type=\"text/css\"");

WriteLiteral(" />\r\n    <script");

WriteAttribute("src", Tuple.Create(" src=\"", 439), Tuple.Create("\"", 558)
            
            #line 17 "..\..\Views\Dashboard\Index.cshtml"
, Tuple.Create(Tuple.Create("", 445), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/daterangepicker.js?ver="+RequestorWebMVC.App_Start.Version._Current.VersionQueryString)
            
            #line default
            #line hidden
, 445), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script>\r\n    ");

WriteLiteral("\r\n    <script");

WriteAttribute("src", Tuple.Create(" src=\"", 628), Tuple.Create("\"", 753)
            
            #line 19 "..\..\Views\Dashboard\Index.cshtml"
, Tuple.Create(Tuple.Create("", 634), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/highcharts/highcharts.js?ver="+RequestorWebMVC.App_Start.Version._Current.VersionQueryString)
            
            #line default
            #line hidden
, 634), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script>\r\n    <script");

WriteAttribute("src", Tuple.Create(" src=\"", 800), Tuple.Create("\"", 928)
            
            #line 20 "..\..\Views\Dashboard\Index.cshtml"
, Tuple.Create(Tuple.Create("", 806), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/highcharts/highcharts-3d.js?ver="+RequestorWebMVC.App_Start.Version._Current.VersionQueryString)
            
            #line default
            #line hidden
, 806), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script>\r\n    <script");

WriteAttribute("src", Tuple.Create(" src=\"", 975), Tuple.Create("\"", 1099)
            
            #line 21 "..\..\Views\Dashboard\Index.cshtml"
, Tuple.Create(Tuple.Create("", 981), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/highcharts/exporting.js?ver="+RequestorWebMVC.App_Start.Version._Current.VersionQueryString)
            
            #line default
            #line hidden
, 981), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script>\r\n    <script");

WriteAttribute("src", Tuple.Create(" src=\"", 1146), Tuple.Create("\"", 1279)
            
            #line 22 "..\..\Views\Dashboard\Index.cshtml"
, Tuple.Create(Tuple.Create("", 1152), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/highcharts/no-data-to-display.js?ver="+RequestorWebMVC.App_Start.Version._Current.VersionQueryString)
            
            #line default
            #line hidden
, 1152), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script>\r\n    ");

WriteLiteral("\r\n    <link");

WriteLiteral(" rel=\"stylesheet\"");

WriteAttribute("href", Tuple.Create(" href=\"", 1362), Tuple.Create("\"", 1434)
            
            #line 29 "..\..\Views\Dashboard\Index.cshtml"
, Tuple.Create(Tuple.Create("", 1369), Tuple.Create<System.Object, System.Int32>(Href("~/Content/bootstrap-colorpicker/css/bootstrap-colorpicker.min.css")
            
            #line default
            #line hidden
, 1369), false)
);

WriteLiteral(" type=\"text/css\"");

WriteLiteral(" />\r\n    <script");

WriteAttribute("src", Tuple.Create(" src=\"", 1467), Tuple.Create("\"", 1511)
            
            #line 30 "..\..\Views\Dashboard\Index.cshtml"
, Tuple.Create(Tuple.Create("", 1473), Tuple.Create<System.Object, System.Int32>(Href("~/Scripts/bootstrap-colorpicker.min.js")
            
            #line default
            #line hidden
, 1473), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script>\r\n\r\n    <script");

WriteAttribute("src", Tuple.Create(" src=\"", 1560), Tuple.Create("\"", 1614)
            
            #line 33 "..\..\Views\Dashboard\Index.cshtml"
, Tuple.Create(Tuple.Create("", 1566), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/functions-Dashboard.js")
            
            #line default
            #line hidden
, 1566), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script>\r\n");

}
);

WriteLiteral("\r\n<div");

WriteLiteral(" class=\"margin-bottom-small\"");

WriteLiteral(">\r\n");

            
            #line 39 "..\..\Views\Dashboard\Index.cshtml"
     if (membership.IsOperator)
    {

            
            #line default
            #line hidden
WriteLiteral("    <div");

WriteLiteral(" class=\"left margin-right\"");

WriteLiteral(">\r\n        <a");

WriteLiteral(" class=\"btn btn-default\"");

WriteLiteral(" href=\"javascript:openDialog()\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-plus\"");

WriteLiteral("></i> ");

            
            #line 41 "..\..\Views\Dashboard\Index.cshtml"
                                                                                  Write(LocalResources.Dashboard.Index.New);

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n    </div>\r\n");

            
            #line 43 "..\..\Views\Dashboard\Index.cshtml"
    }

            
            #line default
            #line hidden
WriteLiteral("    <div");

WriteLiteral(" class=\"left\"");

WriteLiteral(" style=\"width: calc(100% - 445px); min-width: 250px;\"");

WriteLiteral(" id=\"DashboardSelect\"");

WriteLiteral(">\r\n");

            
            #line 45 "..\..\Views\Dashboard\Index.cshtml"
Html.RenderPartial("_DashboardSelect", Model.Dashboards );

            
            #line default
            #line hidden
WriteLiteral("\r\n    </div>\r\n    <div");

WriteLiteral(" class=\"right\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"btn-group\"");

WriteLiteral(" role=\"group\"");

WriteLiteral(">\r\n            <button");

WriteLiteral(" class=\"btn btn-default\"");

WriteLiteral(" onclick=\"loadDashboard();\"");

WriteLiteral(" type=\"button\"");

WriteLiteral(" data-toggle=\"tooltip\"");

WriteLiteral(" data-placement=\"bottom\"");

WriteAttribute("title", Tuple.Create(" title=\"", 2319), Tuple.Create("\"", 2366)
            
            #line 48 "..\..\Views\Dashboard\Index.cshtml"
, Tuple.Create(Tuple.Create("", 2327), Tuple.Create<System.Object, System.Int32>(LocalResources.Dashboard.Index.Refresh
            
            #line default
            #line hidden
, 2327), false)
);

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-refresh\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i></button>\r\n            <button");

WriteLiteral(" class=\"btn btn-default\"");

WriteLiteral(" onclick=\"fullScreen();\"");

WriteLiteral(" type=\"button\"");

WriteLiteral(" data-toggle=\"tooltip\"");

WriteLiteral(" data-placement=\"bottom\"");

WriteAttribute("title", Tuple.Create(" title=\"", 2554), Tuple.Create("\"", 2604)
            
            #line 49 "..\..\Views\Dashboard\Index.cshtml"
, Tuple.Create(Tuple.Create("", 2562), Tuple.Create<System.Object, System.Int32>(LocalResources.Dashboard.Index.FullScreen
            
            #line default
            #line hidden
, 2562), false)
);

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-arrows-alt\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i></button>\r\n            <button");

WriteLiteral(" class=\"btn btn-default dashboard-action\"");

WriteLiteral(" onclick=\"editDialog(2);\"");

WriteLiteral(" type=\"button\"");

WriteLiteral(" data-toggle=\"tooltip\"");

WriteLiteral(" data-placement=\"bottom\"");

WriteAttribute("title", Tuple.Create(" title=\"", 2813), Tuple.Create("\"", 2858)
            
            #line 50 "..\..\Views\Dashboard\Index.cshtml"
, Tuple.Create(Tuple.Create("", 2821), Tuple.Create<System.Object, System.Int32>(LocalResources.Dashboard.Index.Share
            
            #line default
            #line hidden
, 2821), false)
);

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-share-alt\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i></button>\r\n            <button");

WriteLiteral(" class=\"btn btn-default\"");

WriteLiteral(" onclick=\"setFavorite();\"");

WriteLiteral(" type=\"button\"");

WriteLiteral(" data-toggle=\"tooltip\"");

WriteLiteral(" data-placement=\"bottom\"");

WriteAttribute("title", Tuple.Create(" title=\"", 3049), Tuple.Create("\"", 3096)
            
            #line 51 "..\..\Views\Dashboard\Index.cshtml"
, Tuple.Create(Tuple.Create("", 3057), Tuple.Create<System.Object, System.Int32>(LocalResources.Dashboard.Index.Default
            
            #line default
            #line hidden
, 3057), false)
);

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-thumb-tack\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i></button>\r\n");

            
            #line 52 "..\..\Views\Dashboard\Index.cshtml"
             if (membership.IsOperator)
            {

            
            #line default
            #line hidden
WriteLiteral("                <button");

WriteLiteral(" class=\"btn btn-default\"");

WriteLiteral(" onclick=\"clone();\"");

WriteLiteral(" type=\"button\"");

WriteLiteral(" data-toggle=\"tooltip\"");

WriteLiteral(" data-placement=\"bottom\"");

WriteAttribute("title", Tuple.Create(" title=\"", 3336), Tuple.Create("\"", 3381)
            
            #line 54 "..\..\Views\Dashboard\Index.cshtml"
, Tuple.Create(Tuple.Create("", 3344), Tuple.Create<System.Object, System.Int32>(LocalResources.Dashboard.Index.Clone
            
            #line default
            #line hidden
, 3344), false)
);

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-clone\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i></button>\r\n");

            
            #line 55 "..\..\Views\Dashboard\Index.cshtml"
            }

            
            #line default
            #line hidden
WriteLiteral("            <button");

WriteLiteral(" class=\"btn btn-default dashboard-action\"");

WriteLiteral(" onclick=\"editDialog(1);\"");

WriteLiteral(" type=\"button\"");

WriteLiteral(" data-toggle=\"tooltip\"");

WriteLiteral(" data-placement=\"bottom\"");

WriteAttribute("title", Tuple.Create(" title=\"", 3600), Tuple.Create("\"", 3648)
            
            #line 56 "..\..\Views\Dashboard\Index.cshtml"
, Tuple.Create(Tuple.Create("", 3608), Tuple.Create<System.Object, System.Int32>(LocalResources.Dashboard.Index.Settings
            
            #line default
            #line hidden
, 3608), false)
);

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-cog\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i></button>\r\n            <button");

WriteLiteral(" class=\"btn btn-default dashboard-action\"");

WriteLiteral(" onclick=\"openDeleteDialog()\"");

WriteLiteral(" type=\"button\"");

WriteLiteral(" data-toggle=\"tooltip\"");

WriteLiteral(" data-placement=\"bottom\"");

WriteAttribute("title", Tuple.Create(" title=\"", 3854), Tuple.Create("\"", 3900)
            
            #line 57 "..\..\Views\Dashboard\Index.cshtml"
, Tuple.Create(Tuple.Create("", 3862), Tuple.Create<System.Object, System.Int32>(LocalResources.Dashboard.Index.Delete
            
            #line default
            #line hidden
, 3862), false)
);

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-trash\"");

WriteLiteral(" style=\"color:#990000;\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i></button>\r\n        </div>\r\n");

            
            #line 59 "..\..\Views\Dashboard\Index.cshtml"
         if (membership.IsAdministrator)
        {
            
            
            #line default
            #line hidden
            
            #line 60 "..\..\Views\Dashboard\Index.cshtml"
       Write(Html.ActionLink(GlobalResources.Global.Settings, "Dashboards", "RequestorModule", null  , new { @class = "btn btn-default" }));

            
            #line default
            #line hidden
            
            #line 60 "..\..\Views\Dashboard\Index.cshtml"
                                                                                                      
        }

            
            #line default
            #line hidden
WriteLiteral("    </div>\r\n</div>\r\n<div");

WriteLiteral(" class=\"clear\"");

WriteLiteral(">\r\n</div>\r\n<div");

WriteLiteral(" id=\"DashboardPlace\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\'loading-32\'");

WriteLiteral("></div>\r\n</div>\r\n\r\n<div");

WriteLiteral(" id=\"EmptyMessage\"");

WriteAttribute("class", Tuple.Create(" class=\"", 4338), Tuple.Create("\"", 4405)
, Tuple.Create(Tuple.Create("", 4346), Tuple.Create("center", 4346), true)
, Tuple.Create(Tuple.Create(" ", 4352), Tuple.Create("margin-top", 4353), true)
, Tuple.Create(Tuple.Create(" ", 4363), Tuple.Create<System.Object, System.Int32>((Model.Dashboards.Any() ? "hidden" : "")
            
            #line 64 "..\..\Views\Dashboard\Index.cshtml"
, 4364), false)
);

WriteLiteral(" style=\"width:400px;\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"new-help-box\"");

WriteLiteral(" style=\"width:400px; height: 10em;display: flex;align-items: center;justify-content" +
": center;\"");

WriteLiteral(">\r\n        <i");

WriteLiteral(" class=\"fa fa-info-circle\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n        <div");

WriteLiteral(" class=\"content\"");

WriteLiteral(">\r\n");

            
            #line 70 "..\..\Views\Dashboard\Index.cshtml"
             if (membership.IsOperator)
            {

            
            #line default
            #line hidden
            
            #line 72 "..\..\Views\Dashboard\Index.cshtml"
          Write(LocalResources.Dashboard.Index.HereYouCan);

            
            #line default
            #line hidden
WriteLiteral(" <a");

WriteLiteral(" class=\"new-note cursor_pointer\"");

WriteLiteral(" href=\"javascript:openDialog()\"");

WriteLiteral(">");

            
            #line 72 "..\..\Views\Dashboard\Index.cshtml"
                                                                                                         Write(LocalResources.Dashboard.Index.Create);

            
            #line default
            #line hidden
WriteLiteral("</a> ");

            
            #line 72 "..\..\Views\Dashboard\Index.cshtml"
                                                                                                                                            Write(LocalResources.Dashboard.Index.YourOwnNotes);

            
            #line default
            #line hidden
            
            #line 73 "..\..\Views\Dashboard\Index.cshtml"
            }
            else
            {

            
            #line default
            #line hidden
            
            #line 75 "..\..\Views\Dashboard\Index.cshtml"
           Write(LocalResources.Dashboard.Index.YouDoNotHaveAnyDashboards);

            
            #line default
            #line hidden
            
            #line 76 "..\..\Views\Dashboard\Index.cshtml"
            }

            
            #line default
            #line hidden
WriteLiteral("        </div>\r\n    </div>\r\n</div>\r\n\r\n<div");

WriteLiteral(" id=\"dialog-delete-dashboard\"");

WriteLiteral(" class=\"hidden\"");

WriteAttribute("title", Tuple.Create(" title=\"", 5136), Tuple.Create("\"", 5191)
            
            #line 87 "..\..\Views\Dashboard\Index.cshtml"
, Tuple.Create(Tuple.Create("", 5144), Tuple.Create<System.Object, System.Int32>(LocalResources.Dashboard.Index.DeleteDashboard
            
            #line default
            #line hidden
, 5144), false)
);

WriteLiteral(">\r\n    <p><span");

WriteLiteral(" class=\"ui-icon ui-icon-alert\"");

WriteLiteral(" style=\"float:left; margin:0 7px 20px 0;\"");

WriteLiteral("></span>");

            
            #line 89 "..\..\Views\Dashboard\Index.cshtml"
                                                                        Write(LocalResources.Dashboard.Index.DashboardDeleteConfirm);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n</div>\r\n\r\n\r\n<div");

WriteLiteral(" id=\"dialog-new-dashboard\"");

WriteLiteral(" class=\"hidden\"");

WriteAttribute("title", Tuple.Create(" title=\"", 5403), Tuple.Create("\"", 5455)
            
            #line 94 "..\..\Views\Dashboard\Index.cshtml"
, Tuple.Create(Tuple.Create("", 5411), Tuple.Create<System.Object, System.Int32>(LocalResources.Dashboard.Index.NewDashboard
            
            #line default
            #line hidden
, 5411), false)
);

WriteLiteral(">\r\n</div>\r\n\r\n<div");

WriteLiteral(" id=\"dialog-settings\"");

WriteLiteral(" class=\"hidden\"");

WriteAttribute("title", Tuple.Create(" title=\"", 5509), Tuple.Create("\"", 5557)
            
            #line 97 "..\..\Views\Dashboard\Index.cshtml"
, Tuple.Create(Tuple.Create("", 5517), Tuple.Create<System.Object, System.Int32>(LocalResources.Dashboard.Index.Settings
            
            #line default
            #line hidden
, 5517), false)
);

WriteLiteral(">\r\n\r\n</div>\r\n\r\n<div");

WriteLiteral(" id=\"DialogConfirmRemoveDashboardItem\"");

WriteLiteral(" class=\"hidden\"");

WriteAttribute("title", Tuple.Create(" title=\"", 5630), Tuple.Create("\"", 5680)
            
            #line 100 "..\..\Views\Dashboard\Index.cshtml"
, Tuple.Create(Tuple.Create("", 5638), Tuple.Create<System.Object, System.Int32>(LocalResources.Dashboard.Index.RemoveItem
            
            #line default
            #line hidden
, 5638), false)
);

WriteLiteral(">\r\n    <div>\r\n        <span");

WriteLiteral(" class=\"ui-icon ui-icon-alert\"");

WriteLiteral(" style=\"float:left; margin:0 7px 20px 0;\"");

WriteLiteral("></span>\r\n        <p");

WriteLiteral(" style=\"margin-left: 25px;\"");

WriteLiteral(">\r\n");

WriteLiteral("            ");

            
            #line 103 "..\..\Views\Dashboard\Index.cshtml"
       Write(LocalResources.Dashboard.Index.DoYouReallyWantToRemoveTheItemFromTheDashboard);

            
            #line default
            #line hidden
WriteLiteral("\r\n        </p>\r\n    </div>\r\n</div>\r\n\r\n<div");

WriteLiteral(" id=\"dialog-add-new-widget\"");

WriteAttribute("title", Tuple.Create(" title=\"", 5988), Tuple.Create("\"", 6039)
            
            #line 108 "..\..\Views\Dashboard\Index.cshtml"
, Tuple.Create(Tuple.Create("", 5996), Tuple.Create<System.Object, System.Int32>(LocalResources.Dashboard._Layout.AddWidget
            
            #line default
            #line hidden
, 5996), false)
);

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n    <form");

WriteLiteral(" class=\"form-horizontal\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n            <label");

WriteLiteral(" class=\"col-md-3 control-label\"");

WriteLiteral(">");

            
            #line 112 "..\..\Views\Dashboard\Index.cshtml"
                                                Write(LocalResources.Dashboard._Layout.NewWidget);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n            <div");

WriteLiteral(" class=\"col-md-9\"");

WriteLiteral(">\r\n                <select");

WriteLiteral(" class=\"widget-type\"");

WriteLiteral(" id=\"WidgetType\"");

WriteLiteral(">\r\n                    <optgroup");

WriteAttribute("label", Tuple.Create(" label=\"", 6358), Tuple.Create("\"", 6407)
            
            #line 115 "..\..\Views\Dashboard\Index.cshtml"
, Tuple.Create(Tuple.Create("", 6366), Tuple.Create<System.Object, System.Int32>(LocalResources.Dashboard._Layout.Tickets
            
            #line default
            #line hidden
, 6366), false)
);

WriteLiteral(">\r\n                        <option");

WriteLiteral(" value=\"1\"");

WriteLiteral(" data-title=\"");

            
            #line 116 "..\..\Views\Dashboard\Index.cshtml"
                                                     Write(LocalResources.Dashboard._Layout.TagsDescription);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">");

            
            #line 116 "..\..\Views\Dashboard\Index.cshtml"
                                                                                                                                     Write(LocalResources.Dashboard._Layout.Tags);

            
            #line default
            #line hidden
WriteLiteral("</option>\r\n                        <option");

WriteLiteral(" value=\"2\"");

WriteLiteral(" data-title=\"");

            
            #line 117 "..\..\Views\Dashboard\Index.cshtml"
                                                     Write(LocalResources.Dashboard._Layout.NumberOfRequestDescription);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">");

            
            #line 117 "..\..\Views\Dashboard\Index.cshtml"
                                                                                                                                                     Write(LocalResources.Dashboard._Layout.NumberOfRequest);

            
            #line default
            #line hidden
WriteLiteral("</option>\r\n                        <option");

WriteLiteral(" value=\"3\"");

WriteLiteral(" data-title=\"");

            
            #line 118 "..\..\Views\Dashboard\Index.cshtml"
                                                     Write(LocalResources.Dashboard._Layout.AverageNumberOfRequestsDescription);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">");

            
            #line 118 "..\..\Views\Dashboard\Index.cshtml"
                                                                                                                                                                       Write(LocalResources.Dashboard._Layout.AverageNumberOfRequests);

            
            #line default
            #line hidden
WriteLiteral("</option>\r\n                        <option");

WriteLiteral(" value=\"4\"");

WriteLiteral(" data-title=\"");

            
            #line 119 "..\..\Views\Dashboard\Index.cshtml"
                                                     Write(LocalResources.Dashboard._Layout.PrioritiesDescription);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">");

            
            #line 119 "..\..\Views\Dashboard\Index.cshtml"
                                                                                                                                                           Write(LocalResources.Dashboard._Layout.Priorities);

            
            #line default
            #line hidden
WriteLiteral("</option>\r\n                        <option");

WriteLiteral(" value=\"5\"");

WriteLiteral(" data-title=\"");

            
            #line 120 "..\..\Views\Dashboard\Index.cshtml"
                                                     Write(LocalResources.Dashboard._Layout.SatisfactionDescription);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">");

            
            #line 120 "..\..\Views\Dashboard\Index.cshtml"
                                                                                                                                                            Write(LocalResources.Dashboard._Layout.Satisfaction);

            
            #line default
            #line hidden
WriteLiteral("</option>\r\n                        <option");

WriteLiteral(" value=\"6\"");

WriteLiteral(" data-title=\"");

            
            #line 121 "..\..\Views\Dashboard\Index.cshtml"
                                                     Write(LocalResources.Dashboard._Layout.AverageTimesDescription);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">");

            
            #line 121 "..\..\Views\Dashboard\Index.cshtml"
                                                                                                                                                                       Write(LocalResources.Dashboard._Layout.AverageTimes);

            
            #line default
            #line hidden
WriteLiteral("</option>\r\n                        <option");

WriteLiteral(" value=\"7\"");

WriteLiteral(" data-title=\"");

            
            #line 122 "..\..\Views\Dashboard\Index.cshtml"
                                                     Write(LocalResources.Dashboard._Layout.NumberOfRepliesDescription);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">");

            
            #line 122 "..\..\Views\Dashboard\Index.cshtml"
                                                                                                                                                               Write(LocalResources.Dashboard._Layout.NumberOfReplies);

            
            #line default
            #line hidden
WriteLiteral("</option>\r\n                        <option");

WriteLiteral(" value=\"8\"");

WriteLiteral(" data-title=\"");

            
            #line 123 "..\..\Views\Dashboard\Index.cshtml"
                                                     Write(LocalResources.Dashboard._Layout.AverageNumberOfRepliesDescription);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">");

            
            #line 123 "..\..\Views\Dashboard\Index.cshtml"
                                                                                                                                                                           Write(LocalResources.Dashboard._Layout.AverageNumberOfReplies);

            
            #line default
            #line hidden
WriteLiteral("</option>\r\n                        <option");

WriteLiteral(" value=\"9\"");

WriteLiteral(" data-title=\"");

            
            #line 124 "..\..\Views\Dashboard\Index.cshtml"
                                                     Write(LocalResources.Dashboard._Layout.AverageNumberOfRepliesToSolveDescription);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">");

            
            #line 124 "..\..\Views\Dashboard\Index.cshtml"
                                                                                                                                                                                      Write(LocalResources.Dashboard._Layout.AverageNumberOfRepliesToSolve);

            
            #line default
            #line hidden
WriteLiteral("</option>\r\n                        <option");

WriteLiteral(" value=\"10\"");

WriteLiteral(" data-title=\"");

            
            #line 125 "..\..\Views\Dashboard\Index.cshtml"
                                                      Write(LocalResources.Dashboard._Layout.NumberOfRequestsInServicesDescription);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">");

            
            #line 125 "..\..\Views\Dashboard\Index.cshtml"
                                                                                                                                                                           Write(LocalResources.Dashboard._Layout.NumberOfRequestsInServices);

            
            #line default
            #line hidden
WriteLiteral("</option>\r\n                        <option");

WriteLiteral(" value=\"11\"");

WriteLiteral(" data-title=\"");

            
            #line 126 "..\..\Views\Dashboard\Index.cshtml"
                                                      Write(LocalResources.Dashboard._Layout.NumberOfRequestsInStatusesDescription);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">");

            
            #line 126 "..\..\Views\Dashboard\Index.cshtml"
                                                                                                                                                                            Write(LocalResources.Dashboard._Layout.NumberOfRequestsInStatuses);

            
            #line default
            #line hidden
WriteLiteral("</option>\r\n                        <option");

WriteLiteral(" value=\"12\"");

WriteLiteral(" data-title=\"");

            
            #line 127 "..\..\Views\Dashboard\Index.cshtml"
                                                      Write(LocalResources.Dashboard._Layout.RequestsBySourcesDescription);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">");

            
            #line 127 "..\..\Views\Dashboard\Index.cshtml"
                                                                                                                                                                    Write(LocalResources.Dashboard._Layout.RequestsBySources);

            
            #line default
            #line hidden
WriteLiteral("</option>\r\n                        <option");

WriteLiteral(" value=\"13\"");

WriteLiteral(" data-title=\"");

            
            #line 128 "..\..\Views\Dashboard\Index.cshtml"
                                                      Write(LocalResources.Dashboard._Layout.RequestsBySolversDescription);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">");

            
            #line 128 "..\..\Views\Dashboard\Index.cshtml"
                                                                                                                                                                   Write(LocalResources.Dashboard._Layout.RequestsBySolvers);

            
            #line default
            #line hidden
WriteLiteral("</option>\r\n                        <option");

WriteLiteral(" value=\"14\"");

WriteLiteral(" data-title=\"");

            
            #line 129 "..\..\Views\Dashboard\Index.cshtml"
                                                      Write(LocalResources.Dashboard._Layout.NumberofRequestsForCompaniesDescription);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">");

            
            #line 129 "..\..\Views\Dashboard\Index.cshtml"
                                                                                                                                                                              Write(LocalResources.Dashboard._Layout.NumberofRequestsForCompanies);

            
            #line default
            #line hidden
WriteLiteral("</option>\r\n                        <option");

WriteLiteral(" value=\"15\"");

WriteLiteral(" data-title=\"");

            
            #line 130 "..\..\Views\Dashboard\Index.cshtml"
                                                      Write(LocalResources.Dashboard._Layout.RequestsByCompaniesDescription);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">");

            
            #line 130 "..\..\Views\Dashboard\Index.cshtml"
                                                                                                                                                                       Write(LocalResources.Dashboard._Layout.RequestsByCompanies);

            
            #line default
            #line hidden
WriteLiteral("</option>\r\n                        <option");

WriteLiteral(" value=\"16\"");

WriteLiteral(" data-title=\"");

            
            #line 131 "..\..\Views\Dashboard\Index.cshtml"
                                                      Write(LocalResources.Dashboard._Layout.SlaPerformanceDescription);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">");

            
            #line 131 "..\..\Views\Dashboard\Index.cshtml"
                                                                                                                                                                        Write(LocalResources.Dashboard._Layout.SlaPerformance);

            
            #line default
            #line hidden
WriteLiteral("</option>\r\n                        <option");

WriteLiteral(" value=\"17\"");

WriteLiteral(" data-title=\"");

            
            #line 132 "..\..\Views\Dashboard\Index.cshtml"
                                                      Write(LocalResources.Dashboard._Layout.SlaPerformanceTimeDescription);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">");

            
            #line 132 "..\..\Views\Dashboard\Index.cshtml"
                                                                                                                                                                           Write(LocalResources.Dashboard._Layout.SlaPerformanceTime);

            
            #line default
            #line hidden
WriteLiteral("</option>\r\n                        <option");

WriteLiteral(" value=\"18\"");

WriteLiteral(" data-title=\"");

            
            #line 133 "..\..\Views\Dashboard\Index.cshtml"
                                                      Write(LocalResources.Dashboard._Layout.TopCategoryItemsDescription);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">");

            
            #line 133 "..\..\Views\Dashboard\Index.cshtml"
                                                                                                                                                                     Write(LocalResources.Dashboard._Layout.TopCategoryItems);

            
            #line default
            #line hidden
WriteLiteral("</option>\r\n                        <option");

WriteLiteral(" value=\"19\"");

WriteLiteral(" data-title=\"");

            
            #line 134 "..\..\Views\Dashboard\Index.cshtml"
                                                      Write(LocalResources.Dashboard._Layout.CategoryItemsTimeDescription);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">");

            
            #line 134 "..\..\Views\Dashboard\Index.cshtml"
                                                                                                                                                                         Write(LocalResources.Dashboard._Layout.CategoryItemsTime);

            
            #line default
            #line hidden
WriteLiteral("</option>\r\n                    </optgroup>\r\n");

            
            #line 136 "..\..\Views\Dashboard\Index.cshtml"
                      
                        if (Model.CallAllowed)
                        {

            
            #line default
            #line hidden
WriteLiteral("                        <optgroup");

WriteAttribute("label", Tuple.Create(" label=\"", 10009), Tuple.Create("\"", 10056)
            
            #line 139 "..\..\Views\Dashboard\Index.cshtml"
, Tuple.Create(Tuple.Create("", 10017), Tuple.Create<System.Object, System.Int32>(LocalResources.Dashboard._Layout.Calls
            
            #line default
            #line hidden
, 10017), false)
);

WriteLiteral(">\r\n                            <option");

WriteLiteral(" value=\"20\"");

WriteLiteral(" data-title=\"");

            
            #line 140 "..\..\Views\Dashboard\Index.cshtml"
                                                          Write(LocalResources.Dashboard._Layout.NumberOfCallsTimeDescription);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">");

            
            #line 140 "..\..\Views\Dashboard\Index.cshtml"
                                                                                                                                                                      Write(LocalResources.Dashboard._Layout.NumberOfCallsTime);

            
            #line default
            #line hidden
WriteLiteral("</option>\r\n                            <option");

WriteLiteral(" value=\"21\"");

WriteLiteral(" data-title=\"");

            
            #line 141 "..\..\Views\Dashboard\Index.cshtml"
                                                          Write(LocalResources.Dashboard._Layout.NumberOfRequestsWithCallTimeDescription);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">");

            
            #line 141 "..\..\Views\Dashboard\Index.cshtml"
                                                                                                                                                                                                   Write(LocalResources.Dashboard._Layout.NumberOfRequestsWithCallTime);

            
            #line default
            #line hidden
WriteLiteral("</option>\r\n                        </optgroup>\r\n");

            
            #line 143 "..\..\Views\Dashboard\Index.cshtml"
                        }
                    

            
            #line default
            #line hidden
WriteLiteral("                    <optgroup");

WriteAttribute("label", Tuple.Create(" label=\"", 10541), Tuple.Create("\"", 10588)
            
            #line 145 "..\..\Views\Dashboard\Index.cshtml"
, Tuple.Create(Tuple.Create("", 10549), Tuple.Create<System.Object, System.Int32>(LocalResources.Dashboard._Layout.Chats
            
            #line default
            #line hidden
, 10549), false)
);

WriteLiteral(">\r\n                        <option");

WriteLiteral(" value=\"22\"");

WriteLiteral(" data-title=\"");

            
            #line 146 "..\..\Views\Dashboard\Index.cshtml"
                                                      Write(LocalResources.Dashboard._Layout.NumberOfChatsDescription);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">");

            
            #line 146 "..\..\Views\Dashboard\Index.cshtml"
                                                                                                                                                                     Write(LocalResources.Dashboard._Layout.NumberOfChats);

            
            #line default
            #line hidden
WriteLiteral("</option>\r\n                        <option");

WriteLiteral(" value=\"23\"");

WriteLiteral(" data-title=\"");

            
            #line 147 "..\..\Views\Dashboard\Index.cshtml"
                                                      Write(LocalResources.Dashboard._Layout.NumberOfChatsTimeDescription);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">");

            
            #line 147 "..\..\Views\Dashboard\Index.cshtml"
                                                                                                                                                                          Write(LocalResources.Dashboard._Layout.NumberOfChatsTime);

            
            #line default
            #line hidden
WriteLiteral("</option>\r\n                        <option");

WriteLiteral(" value=\"24\"");

WriteLiteral(" data-title=\"");

            
            #line 148 "..\..\Views\Dashboard\Index.cshtml"
                                                      Write(LocalResources.Dashboard._Layout.NumberOfChatsByOperatorDescription);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">");

            
            #line 148 "..\..\Views\Dashboard\Index.cshtml"
                                                                                                                                                                               Write(LocalResources.Dashboard._Layout.NumberOfChatsByOperator);

            
            #line default
            #line hidden
WriteLiteral("</option>\r\n                        <option");

WriteLiteral(" value=\"25\"");

WriteLiteral(" data-title=\"");

            
            #line 149 "..\..\Views\Dashboard\Index.cshtml"
                                                      Write(LocalResources.Dashboard._Layout.ChatHostWaitingTimeDescription);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">");

            
            #line 149 "..\..\Views\Dashboard\Index.cshtml"
                                                                                                                                                                          Write(LocalResources.Dashboard._Layout.ChatHostWaitingTime);

            
            #line default
            #line hidden
WriteLiteral("</option>\r\n                        <option");

WriteLiteral(" value=\"26\"");

WriteLiteral(" data-title=\"");

            
            #line 150 "..\..\Views\Dashboard\Index.cshtml"
                                                      Write(LocalResources.Dashboard._Layout.ChatLengthTimeDescription);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">");

            
            #line 150 "..\..\Views\Dashboard\Index.cshtml"
                                                                                                                                                                       Write(LocalResources.Dashboard._Layout.ChatLengthTime);

            
            #line default
            #line hidden
WriteLiteral("</option>\r\n                        <option");

WriteLiteral(" value=\"27\"");

WriteLiteral(" data-title=\"");

            
            #line 151 "..\..\Views\Dashboard\Index.cshtml"
                                                      Write(LocalResources.Dashboard._Layout.ChatConversationLengthTimeDescription);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">");

            
            #line 151 "..\..\Views\Dashboard\Index.cshtml"
                                                                                                                                                                                Write(LocalResources.Dashboard._Layout.ChatConversationLengthTime);

            
            #line default
            #line hidden
WriteLiteral("</option>\r\n                        <option");

WriteLiteral(" value=\"28\"");

WriteLiteral(" data-title=\"");

            
            #line 152 "..\..\Views\Dashboard\Index.cshtml"
                                                      Write(LocalResources.Dashboard._Layout.ChatMessagesCountTimeDescription);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">");

            
            #line 152 "..\..\Views\Dashboard\Index.cshtml"
                                                                                                                                                                                Write(LocalResources.Dashboard._Layout.ChatMessagesCountTime);

            
            #line default
            #line hidden
WriteLiteral("</option>\r\n                        <option");

WriteLiteral(" value=\"29\"");

WriteLiteral(" data-title=\"");

            
            #line 153 "..\..\Views\Dashboard\Index.cshtml"
                                                      Write(LocalResources.Dashboard._Layout.NumberOfChatOfflineFormsTimeDescription);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">");

            
            #line 153 "..\..\Views\Dashboard\Index.cshtml"
                                                                                                                                                                                           Write(LocalResources.Dashboard._Layout.NumberOfChatOfflineFormsTime);

            
            #line default
            #line hidden
WriteLiteral("</option>\r\n                        <option");

WriteLiteral(" value=\"30\"");

WriteLiteral(" data-title=\"");

            
            #line 154 "..\..\Views\Dashboard\Index.cshtml"
                                                      Write(LocalResources.Dashboard._Layout.ChatCallsCountTimeDescription);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">");

            
            #line 154 "..\..\Views\Dashboard\Index.cshtml"
                                                                                                                                                                      Write(LocalResources.Dashboard._Layout.ChatCallsCountTime);

            
            #line default
            #line hidden
WriteLiteral("</option>\r\n                        <option");

WriteLiteral(" value=\"31\"");

WriteLiteral(" data-title=\"");

            
            #line 155 "..\..\Views\Dashboard\Index.cshtml"
                                                      Write(LocalResources.Dashboard._Layout.ChatCallsLengthTimeDescription);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">");

            
            #line 155 "..\..\Views\Dashboard\Index.cshtml"
                                                                                                                                                                             Write(LocalResources.Dashboard._Layout.ChatCallsLengthTime);

            
            #line default
            #line hidden
WriteLiteral("</option>\r\n                    </optgroup>\r\n");

            
            #line 157 "..\..\Views\Dashboard\Index.cshtml"
                      
                        if (Model.ProductsAllowed)
                        {

            
            #line default
            #line hidden
WriteLiteral("                    <optgroup");

WriteLiteral(" label=\"Produkty\"");

WriteLiteral(">\r\n                        <option");

WriteLiteral(" value=\"32\"");

WriteLiteral(" data-title=\"Počet společností a uživatelů v produktu\"");

WriteLiteral(">Počet společností a uživatelů v produktu</option>\r\n                        <option");

WriteLiteral(" value=\"33\"");

WriteLiteral(" data-title=\"Počet společností a uživatelů v kategorii\"");

WriteLiteral(">Počet společností a uživatelů v kategorii</option>\r\n                        <option");

WriteLiteral(" value=\"34\"");

WriteLiteral(" data-title=\"Počet požadavků s produktem v čase\"");

WriteLiteral(">Počet požadavků s produktem v čase</option>\r\n                        <option");

WriteLiteral(" value=\"35\"");

WriteLiteral(" data-title=\"Počet požadavků s kategorii v čase\"");

WriteLiteral(">Počet požadavků s kategorii v čase</option>\r\n                        <option");

WriteLiteral(" value=\"36\"");

WriteLiteral(" data-title=\"Počet požadavků u produktu\"");

WriteLiteral(">Počet požadavků u produktu</option>\r\n                        <option");

WriteLiteral(" value=\"37\"");

WriteLiteral(" data-title=\"Počet požadavků u kategorii\"");

WriteLiteral(">Počet požadavků u kategorii</option>\r\n                    </optgroup>\r\n");

            
            #line 164 "..\..\Views\Dashboard\Index.cshtml"
                        }                    
                    

            
            #line default
            #line hidden
WriteLiteral("                </select>\r\n            </div>\r\n        </div>\r\n    </form>\r\n</div>\r" +
"\n\r\n<script>\r\n");

            
            #line 172 "..\..\Views\Dashboard\Index.cshtml"
      
    switch(Thread.CurrentThread.CurrentCulture.Name)
    {
        case "cs-CZ":

WriteLiteral("                    ");

WriteLiteral("\r\n                        Highcharts.setOptions({\r\n                            lang" +
": {\r\n                                decimalPoint: \',\',\r\n                                thous" +
"andsSep: \' \'\r\n                            }\r\n                        });\r\n                ");

WriteLiteral("\r\n");

            
            #line 186 "..\..\Views\Dashboard\Index.cshtml"
        break;
    }

            
            #line default
            #line hidden
WriteLiteral("\r\n    var isAdministrator = ");

            
            #line 188 "..\..\Views\Dashboard\Index.cshtml"
                    Write(Json.Encode(Model.LoggedUser.IsAdministrator));

            
            #line default
            #line hidden
WriteLiteral(";\r\n\r\n    $(document).ready(function () {\r\n");

            
            #line 191 "..\..\Views\Dashboard\Index.cshtml"
         if(Model.Dashboards.Any() && Model.SelectedDashboard.HasValue){

            
            #line default
            #line hidden
WriteLiteral("            ");

WriteLiteral(" \r\n                $(\"#Dashboards\").val(");

            
            #line 193 "..\..\Views\Dashboard\Index.cshtml"
                                Write(Model.SelectedDashboard);

            
            #line default
            #line hidden
WriteLiteral(").trigger(\"change\");\r\n            ");

WriteLiteral("\r\n");

            
            #line 195 "..\..\Views\Dashboard\Index.cshtml"
        }

            
            #line default
            #line hidden
WriteLiteral("    });\r\n</script>");

        }
    }
}
#pragma warning restore 1591

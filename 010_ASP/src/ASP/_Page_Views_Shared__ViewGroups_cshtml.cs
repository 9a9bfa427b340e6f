#pragma warning disable 1591

namespace ASP
{
    using RequestorWebMVC;
    #line hidden
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    
    using MvcSiteMapProvider.Web.Html;
    using MvcSiteMapProvider.Web.Html.Models;
    using Newtonsoft.Json;
    using Requestor;
    using Requestor.Application;
    using Requestor.Application.Core;
    using Requestor.Application.Interfaces;
    using Requestor.Application.Security;
    using Requestor.Application.Services;
    using Requestor.Domain.Model.Attributes;
    using Requestor.Domain.Model.Entities;
    using Requestor.Domain.Model.Enumerations;
    using RequestorLicense;
    
    #line 1 "..\..\Views\Shared\_ViewGroups.cshtml"
    
    #line default
    #line hidden
    using RequestorWebMVC.Models;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Razor", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Shared/_ViewGroups.cshtml")]
    public class _Page_Views_Shared__ViewGroups_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.ViewGroupsModel>
    {
        public _Page_Views_Shared__ViewGroups_cshtml()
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
            
            #line 5 "..\..\Views\Shared\_ViewGroups.cshtml"
  
    foreach (var vg in Model.ViewGroups) {

        
        #line default
        #line hidden
WriteLiteral("    <div");

WriteAttribute("class", Tuple.Create(" class=\"", 97), Tuple.Create("\"", 289)
        
        #line 7 "..\..\Views\Shared\_ViewGroups.cshtml"
            , Tuple.Create(Tuple.Create("", 105), Tuple.Create("js-view-group", 105), true)
        
        #line 7 "..\..\Views\Shared\_ViewGroups.cshtml"
         , Tuple.Create(Tuple.Create(" ", 118), Tuple.Create<System.Object, System.Int32>((!vg.IsMain ? "js-can-move" : "")
        
        #line default
        #line hidden
, 119), false)
        
        #line 7 "..\..\Views\Shared\_ViewGroups.cshtml"
                      ,Tuple.Create(Tuple.Create(" ", 151), Tuple.Create<System.Object, System.Int32>((Model.User != null && (vg.UserProviderKey == Model.User.UserProviderKey || (vg.AdministratorsCanEdit && Model.User.IsAdministrator)) ? "js-my-view-group" : "")
        
        #line default
        #line hidden
, 152), false)
);

WriteLiteral(" data-id=\"");

            
            #line 7 "..\..\Views\Shared\_ViewGroups.cshtml"
                                                                                                                                                                Write(vg.Id);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(" data-isloaded=\"False\"");

WriteLiteral(">\r\n");

            
            #line 8 "..\..\Views\Shared\_ViewGroups.cshtml"
                        
            
            #line default
            #line hidden
            
            #line 10 "..\..\Views\Shared\_ViewGroups.cshtml"
                         if (!vg.IsMain)
                        {

            
            #line default
            #line hidden
WriteLiteral("            <div");

WriteLiteral(" class=\"js-view-group-title cursor_pointer\"");

WriteLiteral(" data-open=\"");

            
            #line 12 "..\..\Views\Shared\_ViewGroups.cshtml"
                                                                   Write(vg.Open);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">\r\n                ");

WriteLiteral("\r\n                <div");

WriteLiteral(" class=\"view-group-title-left\"");

WriteLiteral(">\r\n                    <i");

WriteLiteral(" class=\"fa fa-ellipsis-v handle\"");

WriteLiteral("></i>\r\n                    <i");

WriteAttribute("class", Tuple.Create(" class=\"", 652), Tuple.Create("\"", 720)
            
            #line 14 "..\..\Views\Shared\_ViewGroups.cshtml"
    , Tuple.Create(Tuple.Create("", 660), Tuple.Create("fa", 660), true)
            
            #line 14 "..\..\Views\Shared\_ViewGroups.cshtml"
        , Tuple.Create(Tuple.Create(" ", 662), Tuple.Create("fa-fw", 663), true)
            
            #line 14 "..\..\Views\Shared\_ViewGroups.cshtml"
                 , Tuple.Create(Tuple.Create(" ", 668), Tuple.Create<System.Object, System.Int32>((vg.Open ? "fa-chevron-down" : "fa-chevron-right")
            
            #line default
            #line hidden
, 669), false)
);

WriteAttribute("style", Tuple.Create(" style=\"", 721), Tuple.Create("\"", 745)
, Tuple.Create(Tuple.Create("", 729), Tuple.Create("color:", 729), true)
            
            #line 14 "..\..\Views\Shared\_ViewGroups.cshtml"
                       , Tuple.Create(Tuple.Create("", 735), Tuple.Create<System.Object, System.Int32>(vg.Color
            
            #line default
            #line hidden
, 735), false)
, Tuple.Create(Tuple.Create("", 744), Tuple.Create(";", 744), true)
);

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n                    ");

WriteLiteral("\r\n                </div>\r\n                <div");

WriteLiteral(" class=\"view-group-title-text\"");

WriteLiteral(">\r\n                    <span");

WriteLiteral(" class=\"js-name\"");

WriteLiteral(">");

            
            #line 18 "..\..\Views\Shared\_ViewGroups.cshtml"
                                                     Write(vg.Name);

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n                    <span");

WriteLiteral(" class=\"js-count\"");

WriteLiteral(">");

            
            #line 19 "..\..\Views\Shared\_ViewGroups.cshtml"
                                                      Write(Enumerable.Count(vg.Views));

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n\r\n");

            
            #line 21 "..\..\Views\Shared\_ViewGroups.cshtml"
                    
                    
            
            #line default
            #line hidden
            
            #line 23 "..\..\Views\Shared\_ViewGroups.cshtml"
                     if (vg.ShareType != ViewGroupShareTypeEnum.Unshared)
                    { 

            
            #line default
            #line hidden
WriteLiteral("                        <i");

WriteLiteral(" class=\"fa fa-share-alt\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteAttribute("title", Tuple.Create(" title=\"", 1280), Tuple.Create("\"", 1327)
            
            #line 24 "..\..\Views\Shared\_ViewGroups.cshtml"
, Tuple.Create(Tuple.Create("", 1288), Tuple.Create<System.Object, System.Int32>(LocalResources._ViewGroups.SharedGroup
            
            #line default
            #line hidden
, 1288), false)
);

WriteLiteral("></i>\r\n");

            
            #line 25 "..\..\Views\Shared\_ViewGroups.cshtml"
                    }

            
            #line default
            #line hidden
WriteLiteral("                    ");

            
            #line 26 "..\..\Views\Shared\_ViewGroups.cshtml"
                     if ((Model.User != null && vg.UserProviderKey == Model.User.UserProviderKey) || (vg.AdministratorsCanEdit && Model.User != null && Model.User.IsAdministrator))
                    {

            
            #line default
            #line hidden
WriteLiteral("                        <div");

WriteLiteral(" class=\"dropdown inline\"");

WriteLiteral(">\r\n                            <a");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" data-toggle=\"dropdown\"");

WriteLiteral(" class=\"dropdown-toggle\"");

WriteLiteral("><b");

WriteLiteral(" class=\"caret\"");

WriteLiteral("></b></a>\r\n                            <ul");

WriteLiteral(" class=\"dropdown-menu\"");

WriteLiteral(">\r\n                                <li><a");

WriteAttribute("href", Tuple.Create(" href=\"", 1844), Tuple.Create("\"", 1884)
, Tuple.Create(Tuple.Create("", 1851), Tuple.Create("javascript:createNewView(", 1851), true)
            
            #line 29 "..\..\Views\Shared\_ViewGroups.cshtml"
                                                       , Tuple.Create(Tuple.Create("", 1876), Tuple.Create<System.Object, System.Int32>(vg.Id
            
            #line default
            #line hidden
, 1876), false)
, Tuple.Create(Tuple.Create("", 1882), Tuple.Create(");", 1882), true)
);

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-fw fa-plus\"");

WriteLiteral("></i> ");

            
            #line 29 "..\..\Views\Shared\_ViewGroups.cshtml"
                                                                                Write(LocalResources._ViewGroups.NewView);

            
            #line default
            #line hidden
WriteLiteral("</a></li>\r\n                                <li><a");

WriteLiteral(" class=\"jqgrid-bootstrap-table-settings\"");

WriteAttribute("href", Tuple.Create(" href=\"", 2043), Tuple.Create("\"", 2079)
, Tuple.Create(Tuple.Create("", 2050), Tuple.Create("javascript:editGroup(", 2050), true)
            
            #line 30 "..\..\Views\Shared\_ViewGroups.cshtml"
                                                                                          , Tuple.Create(Tuple.Create("", 2071), Tuple.Create<System.Object, System.Int32>(vg.Id
            
            #line default
            #line hidden
, 2071), false)
, Tuple.Create(Tuple.Create("", 2077), Tuple.Create(");", 2077), true)
);

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-fw fa-pencil\"");

WriteLiteral("></i> ");

            
            #line 30 "..\..\Views\Shared\_ViewGroups.cshtml"
                                                                                    Write(GlobalResources.Global.Edit);

            
            #line default
            #line hidden
WriteLiteral("</a></li>\r\n                                <li><a");

WriteAttribute("href", Tuple.Create(" href=\"", 2193), Tuple.Create("\"", 2234)
, Tuple.Create(Tuple.Create("", 2200), Tuple.Create("javascript:shareViewGroup(", 2200), true)
            
            #line 31 "..\..\Views\Shared\_ViewGroups.cshtml"
                                                    , Tuple.Create(Tuple.Create("", 2226), Tuple.Create<System.Object, System.Int32>(vg.Id
            
            #line default
            #line hidden
, 2226), false)
, Tuple.Create(Tuple.Create("", 2232), Tuple.Create(");", 2232), true)
);

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-fw fa-share-alt\"");

WriteLiteral("></i> ");

            
            #line 31 "..\..\Views\Shared\_ViewGroups.cshtml"
                                                                            Write(GlobalResources.Global.Share);

            
            #line default
            #line hidden
WriteLiteral("</a></li>\r\n                                <li><a");

WriteLiteral(" class=\"jqgrid-bootstrap-table-clone\"");

WriteAttribute("id", Tuple.Create(" id=\"", 2389), Tuple.Create("\"", 2421)
, Tuple.Create(Tuple.Create("", 2394), Tuple.Create("cloneViewGroupTable", 2394), true)
            
            #line 32 "..\..\Views\Shared\_ViewGroups.cshtml"
                                                                                        , Tuple.Create(Tuple.Create("", 2413), Tuple.Create<System.Object, System.Int32>(vg.Id
            
            #line default
            #line hidden
, 2413), false)
);

WriteAttribute("href", Tuple.Create(" href=\"", 2422), Tuple.Create("\"", 2462)
, Tuple.Create(Tuple.Create("", 2429), Tuple.Create("javascript:cloneViewGroup(", 2429), true)
            
            #line 32 "..\..\Views\Shared\_ViewGroups.cshtml"
                                                                                                  , Tuple.Create(Tuple.Create("", 2455), Tuple.Create<System.Object, System.Int32>(vg.Id
            
            #line default
            #line hidden
, 2455), false)
, Tuple.Create(Tuple.Create("", 2461), Tuple.Create(")", 2461), true)
);

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-fw fa-clone\"");

WriteLiteral("></i> ");

            
            #line 32 "..\..\Views\Shared\_ViewGroups.cshtml"
                                                                                                Write(GlobalResources.Global.Clone);

            
            #line default
            #line hidden
WriteLiteral("</a></li>\r\n                                <li><a");

WriteLiteral(@" class=""jqgrid-bootstrap-table-clone""");

WriteAttribute("href", Tuple.Create(" href=\"", 2613), Tuple.Create("\"", 2652)
, Tuple.Create(Tuple.Create("", 2620), Tuple.Create("javascript:hideViewGroup(", 2620), true)
            
            #line 33 "..\..\Views\Shared\_ViewGroups.cshtml"
                                                                       , Tuple.Create(Tuple.Create("", 2645), Tuple.Create<System.Object, System.Int32>(vg.Id
            
            #line default
            #line hidden
, 2645), false)
, Tuple.Create(Tuple.Create("", 2651), Tuple.Create(")", 2651), true)
);

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-fw fa-eye-slash\"");

WriteLiteral("></i> ");

            
            #line 33 "..\..\Views\Shared\_ViewGroups.cshtml"
                                                                                     Write(LocalResources._ViewGroups.Hide);

            
            #line default
            #line hidden
WriteLiteral("</a></li>\r\n                                <li><a");

WriteLiteral(@" class=""jqgrid-bootstrap-table-delete""");

WriteAttribute("href", Tuple.Create(" href=\"", 2811), Tuple.Create("\"", 2874)
, Tuple.Create(Tuple.Create("", 2818), Tuple.Create("javascript:deleteViewGroupFromManageViews(", 2818), true)
            
            #line 34 "..\..\Views\Shared\_ViewGroups.cshtml"
                                                                                               , Tuple.Create(Tuple.Create("", 2860), Tuple.Create<System.Object, System.Int32>(vg.Id
            
            #line default
            #line hidden
, 2860), false)
, Tuple.Create(Tuple.Create("", 2866), Tuple.Create(",", 2866), true)
, Tuple.Create(Tuple.Create(" ", 2867), Tuple.Create("false)", 2868), true)
);

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-fw fa-trash-o\"");

WriteLiteral("></i> ");

            
            #line 34 "..\..\Views\Shared\_ViewGroups.cshtml"
                                                                                                                            Write(GlobalResources.Global.Delete);

            
            #line default
            #line hidden
WriteLiteral("</a></li>\r\n                            </ul>\r\n                        </div>\r\n");

            
            #line 37 "..\..\Views\Shared\_ViewGroups.cshtml"
                    }

            
            #line default
            #line hidden
WriteLiteral("                </div>\r\n            </div>\r\n");

            
            #line 39 "..\..\Views\Shared\_ViewGroups.cshtml"
                        }

            
            #line default
            #line hidden
WriteLiteral("        <div");

WriteAttribute("class", Tuple.Create(" class=\"", 3110), Tuple.Create("\"", 3156)
            
            #line 40 "..\..\Views\Shared\_ViewGroups.cshtml"
    , Tuple.Create(Tuple.Create("", 3118), Tuple.Create("views-drop", 3118), true)
            
            #line 40 "..\..\Views\Shared\_ViewGroups.cshtml"
                       , Tuple.Create(Tuple.Create(" ", 3128), Tuple.Create<System.Object, System.Int32>((!vg.Open ? "" : "hidden")
            
            #line default
            #line hidden
, 3129), false)
);

WriteLiteral(">\r\n        </div>\r\n        <div");

WriteAttribute("class", Tuple.Create(" class=\"", 3188), Tuple.Create("\"", 3228)
            
            #line 42 "..\..\Views\Shared\_ViewGroups.cshtml"
   , Tuple.Create(Tuple.Create("", 3196), Tuple.Create("views", 3196), true)
            
            #line 42 "..\..\Views\Shared\_ViewGroups.cshtml"
          , Tuple.Create(Tuple.Create(" ", 3201), Tuple.Create<System.Object, System.Int32>((vg.Open ? "" : "hidden")
            
            #line default
            #line hidden
, 3202), false)
);

WriteLiteral(">\r\n");

            
            #line 43 "..\..\Views\Shared\_ViewGroups.cshtml"
            
            
            #line default
            #line hidden
            
            #line 45 "..\..\Views\Shared\_ViewGroups.cshtml"
             if (vg.IsMain)
            {

            
            #line default
            #line hidden
WriteLiteral("                <ul");

WriteLiteral(" class=\"all-Tickets\"");

WriteLiteral(">\r\n                    <li");

WriteLiteral(" id=\"AllTickets\"");

WriteLiteral(" class=\"personal-view selected\"");

WriteLiteral(" onclick=\"selectAll();\"");

WriteLiteral(">\r\n                        <span");

WriteAttribute("class", Tuple.Create(" class=\"", 3443), Tuple.Create("\"", 3523)
, Tuple.Create(Tuple.Create("", 3451), Tuple.Create("badge", 3451), true)
            
            #line 47 "..\..\Views\Shared\_ViewGroups.cshtml"
, Tuple.Create(Tuple.Create(" ", 3456), Tuple.Create<System.Object, System.Int32>((!Model.ViewId.HasValue && !Model.DraftId.HasValue) ? "" : "hidden"
            
            #line default
            #line hidden
, 3457), false)
);

WriteLiteral(">\r\n                            <span");

WriteLiteral(" class=\"tickets-count\"");

WriteLiteral("></span>\r\n                            <i");

WriteLiteral(" class=\"fas fa-sync-alt\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n                        </span>\r\n                        <div");

WriteLiteral(" class=\"personal-view-left\"");

WriteLiteral(">\r\n                            <i");

WriteLiteral(" class=\"fa fa-fw fa-ticket\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n                        </div>\r\n                        <div");

WriteLiteral(" class=\"view-name\"");

WriteLiteral(">\r\n");

WriteLiteral("                            ");

            
            #line 53 "..\..\Views\Shared\_ViewGroups.cshtml"
                       Write(LocalResources.Tickets.List.AllTickets);

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </div>\r\n\r\n                    </li>\r\n                </ul>\r\n");

            
            #line 58 "..\..\Views\Shared\_ViewGroups.cshtml"
            }

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 60 "..\..\Views\Shared\_ViewGroups.cshtml"
           Html.RenderPartial("~/Views/Shared/_PersonalViews.cshtml", vg);

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"clear\"");

WriteLiteral("></div>\r\n    </div>\r\n");

            
            #line 63 "..\..\Views\Shared\_ViewGroups.cshtml"
    }

            
            #line default
            #line hidden
}
}
}

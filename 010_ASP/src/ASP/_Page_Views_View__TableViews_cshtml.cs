namespace ASP
{
    using RequestorWebMVC;
    using LocalResources;
    using Requestor.Application.Core.Localization;
    using Requestor.Application.Core.Users;
    using Requestor.Domain.Model.Entities;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;

#line 4 "..\..\Views\_TableViews.cshtml"
    using Requestor.Application.Core;
    
    #line default
    #line hidden
    using Requestor.Application.Interfaces;
    using Requestor.Domain.Model.Enumerations;

#line 5 "..\..\Views\_TableViews.cshtml"
    
    #line default
    #line hidden
    using GlobalResources;

    #line 1 "..\..\Views\_TableViews.cshtml"
    using Requestor.Application.Core.Localization;
    
    #line default
    #line hidden
    
    #line 2 "..\..\Views\_TableViews.cshtml"
    
    #line default
    #line hidden
    
    #line 3 "..\..\Views\_TableViews.cshtml"
    using Requestor.Application.Core.Users;
    
    #line default
    #line hidden
    
    #line 6 "..\..\Views\_TableViews.cshtml"
    using Requestor.Domain.Model.Enumerations;
    
    #line default
    #line hidden
    
    #line 4 "..\..\Views\_TableViews.cshtml"
    using Requestor.Application.Core;
    
    #line default
    #line hidden
    
    #line 5 "..\..\Views\_TableViews.cshtml"
    
    #line default
    #line hidden
    
    #line 7 "..\..\Views\_TableViews.cshtml"
    
    #line default
    #line hidden
    
    #line 8 "..\..\Views\_TableViews.cshtml"
    
    #line default
    #line hidden
    
    #line 1 "..\..\Views\_TableViews.cshtml"
    using GlobalResources;
    
    #line default
    #line hidden
    
    #line 2 "..\..\Views\_TableViews.cshtml"
    
    #line default
    #line hidden
    
    #line 3 "..\..\Views\_TableViews.cshtml"
    
    #line default
    #line hidden
    
    #line 4 "..\..\Views\_TableViews.cshtml"
    
    #line default
    #line hidden
    
        [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "5.1.0.0")]
        [System.Web.WebPages.PageVirtualPathAttribute("~/Views/_TableViews.cshtml")]
        public partial class _Page_Views_View__TableViews_cshtml : System.Web.Mvc.WebViewPage<System.Collections.Generic.List<Requestor.Application.Interfaces.ViewGroupResult>>
    {
        public _Page_Views_View__TableViews_cshtml()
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

        
        #line 9 "..\..\Views\_TableViews.cshtml"
  
    string userProviderKey = MembershipR.GetUser().UserProviderKey;
    MembershipUserR user = MembershipR.GetUser();

        
        #line default
        #line hidden
WriteLiteral("\r\n<table");

WriteLiteral(" class=\"no-border full-width\"");

WriteLiteral(">\r\n    <tr>\r\n        <th></th>\r\n        <th>");

            
            #line 17 "..\..\Views\_TableViews.cshtml"
       Write(LocalResources.Views.Index.Name);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n        \r\n");

            
            #line 19 "..\..\Views\_TableViews.cshtml"
         if (user.IsOperator)
        {
            
            #line default
            #line hidden
WriteLiteral("            <th>");

            
            #line 20 "..\..\Views\_TableViews.cshtml"
           Write(LocalResources.Views.Index.Share);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n");

WriteLiteral("            <th>");

            
            #line 21 "..\..\Views\_TableViews.cshtml"
           Write(LocalResources.Views.Index.Owner);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n");

            
            #line 22 "..\..\Views\_TableViews.cshtml"
        }

        
        #line default
        #line hidden
WriteLiteral("\r\n        <th>");

            
            #line 24 "..\..\Views\_TableViews.cshtml"
       Write(GlobalResources.Global.Actions);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n    </tr>\r\n");

            
            #line 26 "..\..\Views\_TableViews.cshtml"
      
        foreach (ViewGroupResult viewGroupResult in Model)
        {
            if (!viewGroupResult.IsMain)
            {

            
            #line default
            #line hidden
WriteLiteral("            <tr");

WriteLiteral(" class=\"margin-top\"");

WriteLiteral(">\r\n                <td>\r\n                    <div");

WriteLiteral(" class=\"btn-group\"");

WriteLiteral(" data-toggle=\"buttons\"");

WriteLiteral(">\r\n                        <label");

WriteAttribute("class", Tuple.Create(" class=\"", 872), Tuple.Create("\"", 968)
, Tuple.Create(Tuple.Create("", 880), Tuple.Create("btn", 880), true)
, Tuple.Create(Tuple.Create(" ", 883), Tuple.Create("btn-secondary", 884), true)
, Tuple.Create(Tuple.Create(" ", 897), Tuple.Create("btn-xs", 898), true)
, Tuple.Create(Tuple.Create(" ", 904), Tuple.Create("js-view-group-favorite-button", 905), true)

#line 40 "..\..\Views\_TableViews.cshtml"
, Tuple.Create(Tuple.Create(" ", 934), Tuple.Create<System.Object, System.Int32>(viewGroupResult.Favorite ? "active" : "", 935), false)

#line default
#line hidden
);

WriteLiteral(" data-id=\"");

            
            #line 41 "..\..\Views\_TableViews.cshtml"
                                                                         Write(viewGroupResult.Id);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(" data-toggle=\"tooltip\"");

WriteAttribute("title", Tuple.Create(" title=\"", 1011), Tuple.Create("\"", 1058)

#line 41 "..\..\Views\_TableViews.cshtml"
 , Tuple.Create(Tuple.Create("", 1019), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets.List.ShowOrHide, 1019), false)

#line default
#line hidden
);

WriteLiteral(">\r\n                            <input");

WriteLiteral(" type=\"checkbox\"");

WriteLiteral(" autocomplete=\"off\"");

WriteLiteral(" ");

            
            #line 42 "..\..\Views\_TableViews.cshtml"
                                                                             Write(viewGroupResult.Favorite ? "checked" : "");

            
            #line default
            #line hidden
WriteLiteral("> <i");

WriteAttribute("class", Tuple.Create(" class=\"", 1170), Tuple.Create("\"", 1226)
, Tuple.Create(Tuple.Create("", 1178), Tuple.Create("fa", 1178), true)

#line 42 "..\..\Views\_TableViews.cshtml"
, Tuple.Create(Tuple.Create(" ", 1180), Tuple.Create<System.Object, System.Int32>(viewGroupResult.Favorite ? "fa-eye" : "fa-eye-slash", 1181), false)

#line default
#line hidden
);

WriteLiteral("></i>\r\n                        </label>\r\n                    </div>\r\n                </td>\r\n");

            
            #line 46 "..\..\Views\_TableViews.cshtml"
                if (user.IsOperator)
                {

            
            #line default
            #line hidden
WriteLiteral("                    <td><strong");

WriteAttribute("id", Tuple.Create(" id=\"", 1408), Tuple.Create("\"", 1440)
, Tuple.Create(Tuple.Create("", 1413), Tuple.Create("dialogGroupTitle", 1413), true)

#line 47 "..\..\Views\_TableViews.cshtml"
, Tuple.Create(Tuple.Create("", 1429), Tuple.Create<System.Object, System.Int32>(viewGroupResult.Id, 1429), false)

#line default
#line hidden
);

WriteLiteral(">");

            
            #line 47 "..\..\Views\_TableViews.cshtml"
                                                                                                                                                                                          Write(viewGroupResult.Name);

            
            #line default
            #line hidden
WriteLiteral("</strong></td>\r\n");

WriteLiteral("                    <td>");

            
            #line 48 "..\..\Views\_TableViews.cshtml"
                   Write(Languages.GetDisplayName(viewGroupResult.ShareType));

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n");

WriteLiteral("                    <td>");

            
            #line 49 "..\..\Views\_TableViews.cshtml"
                   Write(MembershipR.GetUserByUserProviderKey(viewGroupResult.UserProviderKey)?.FullName ?? "-");

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n");

            
            #line 50 "..\..\Views\_TableViews.cshtml"
                }
                else
                {

            
            #line default
            #line hidden
WriteLiteral("                    <td><strong");

WriteAttribute("id", Tuple.Create(" id=\"", 1776), Tuple.Create("\"", 1808)
, Tuple.Create(Tuple.Create("", 1781), Tuple.Create("dialogGroupTitle", 1781), true)

#line 52 "..\..\Views\_TableViews.cshtml"
, Tuple.Create(Tuple.Create("", 1797), Tuple.Create<System.Object, System.Int32>(viewGroupResult.Id, 1797), false)

#line default
#line hidden
);

WriteLiteral(">");

            
            #line 52 "..\..\Views\_TableViews.cshtml"
                                                                                                                                                                                          Write(viewGroupResult.Name);

            
            #line default
            #line hidden
WriteLiteral("</strong></td>\r\n");

            
            #line 53 "..\..\Views\_TableViews.cshtml"
                }

            
            #line default
            #line hidden
WriteLiteral("                <td>\r\n");

            
            #line 56 "..\..\Views\_TableViews.cshtml"
                    if (user != null && viewGroupResult.UserProviderKey == userProviderKey || (viewGroupResult.AdministratorsCanEdit && user != null && user.IsAdministrator))
                    {

            
            #line default
            #line hidden
WriteLiteral("                        <a");

WriteLiteral(" class=\"jqgrid-bootstrap-table-settings\"");

WriteAttribute("href", Tuple.Create(" href=\"", 2126), Tuple.Create("\"", 2165)
, Tuple.Create(Tuple.Create("", 2133), Tuple.Create("javascript:editGroup(", 2133), true)

#line 58 "..\..\Views\_TableViews.cshtml"
, Tuple.Create(Tuple.Create("", 2154), Tuple.Create<System.Object, System.Int32>(viewGroupResult.Id, 2154), false)

#line default
#line hidden
, Tuple.Create(Tuple.Create("", 2163), Tuple.Create(");", 2163), true)
);

WriteLiteral(" data-toggle=\"tooltip\"");

WriteAttribute("title", Tuple.Create(" title=\"", 2188), Tuple.Create("\"", 2224)

#line 58 "..\..\Views\_TableViews.cshtml"
                                                                                                                                                                     , Tuple.Create(Tuple.Create("", 2196), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.Edit, 2196), false)

#line default
#line hidden
);

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-pencil fa-fw\"");

WriteLiteral("></i></a>\r\n");

WriteLiteral("                        <a");

WriteLiteral(" class=\"jqgrid-bootstrap-table-clone\"");

WriteAttribute("id", Tuple.Create(" id=\"", 2329), Tuple.Create("\"", 2364)
, Tuple.Create(Tuple.Create("", 2334), Tuple.Create("cloneViewGroupTable", 2334), true)

#line 59 "..\..\Views\_TableViews.cshtml"
, Tuple.Create(Tuple.Create("", 2353), Tuple.Create<System.Object, System.Int32>(viewGroupResult.Id, 2353), false)

#line default
#line hidden
);

WriteLiteral(" data-toggle=\"tooltip\"");

WriteAttribute("href", Tuple.Create(" href=\"", 2387), Tuple.Create("\"", 2430)
, Tuple.Create(Tuple.Create("", 2394), Tuple.Create("javascript:cloneViewGroup(", 2394), true)

#line 59 "..\..\Views\_TableViews.cshtml"
, Tuple.Create(Tuple.Create("", 2420), Tuple.Create<System.Object, System.Int32>(viewGroupResult.Id, 2420), false)

#line default
#line hidden
, Tuple.Create(Tuple.Create("", 2429), Tuple.Create(")", 2429), true)
);

WriteAttribute("title", Tuple.Create(" title=\"", 2431), Tuple.Create("\"", 2468)

#line 59 "..\..\Views\_TableViews.cshtml"
                                                                                                                                                                  , Tuple.Create(Tuple.Create("", 2439), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.Clone, 2439), false)

#line default
#line hidden
);

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-clone\"");

WriteLiteral("></i></a>\r\n");

WriteLiteral("                        <a");

WriteLiteral(" class=\"jqgrid-bootstrap-table-delete\"");

WriteLiteral(" data-toggle=\"tooltip\"");

WriteAttribute("href", Tuple.Create(" href=\"", 2589), Tuple.Create("\"", 2654)
, Tuple.Create(Tuple.Create("", 2596), Tuple.Create("javascript:deleteViewGroupFromManageViews(", 2596), true)

#line 60 "..\..\Views\_TableViews.cshtml"
, Tuple.Create(Tuple.Create("", 2638), Tuple.Create<System.Object, System.Int32>(viewGroupResult.Id, 2638), false)

#line default
#line hidden
, Tuple.Create(Tuple.Create("", 2647), Tuple.Create(",", 2647), true)
, Tuple.Create(Tuple.Create(" ", 2648), Tuple.Create("true)", 2649), true)
);

WriteAttribute("title", Tuple.Create(" title=\"", 2655), Tuple.Create("\"", 2693)

#line 60 "..\..\Views\_TableViews.cshtml"
                                                                                                                                                                                                        , Tuple.Create(Tuple.Create("", 2663), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.Delete, 2663), false)

#line default
#line hidden
);

WriteLiteral(">\r\n                            <i");

WriteLiteral(" class=\"fa fa-trash-o fa-fw red\"");

WriteLiteral("></i>\r\n                        </a>\r\n");

WriteLiteral("                        <a");

WriteAttribute("href", Tuple.Create(" href=\"", 2822), Tuple.Create("\"", 2866)
, Tuple.Create(Tuple.Create("", 2829), Tuple.Create("javascript:shareViewGroup(", 2829), true)

#line 63 "..\..\Views\_TableViews.cshtml"
, Tuple.Create(Tuple.Create("", 2855), Tuple.Create<System.Object, System.Int32>(viewGroupResult.Id, 2855), false)

#line default
#line hidden
, Tuple.Create(Tuple.Create("", 2864), Tuple.Create(");", 2864), true)
);

WriteLiteral(" data-toggle=\"tooltip\"");

WriteAttribute("title", Tuple.Create(" title=\"", 2889), Tuple.Create("\"", 2926)

#line 63 "..\..\Views\_TableViews.cshtml"
                                                                                                                                                                , Tuple.Create(Tuple.Create("", 2897), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.Share, 2897), false)

#line default
#line hidden
);

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-share-alt\"");

WriteLiteral("></i></a>\r\n");

            
            #line 64 "..\..\Views\_TableViews.cshtml"
                    }

            
            #line default
            #line hidden
WriteLiteral("                </td>\r\n            </tr>\r\n");

            
            #line 68 "..\..\Views\_TableViews.cshtml"
            }

            
            #line default
            #line hidden
            
            #line 70 "..\..\Views\_TableViews.cshtml"
             foreach (var viewExtended in viewGroupResult.Views
                .OrderByDescending(or => or.View.ViewUsers.FirstOrDefault(fr => fr.UserProviderKey == user.UserProviderKey.ToLower())?.Favorite ?? true)
                .ThenBy(or => or.View.ViewUsers.FirstOrDefault(fr => fr.UserProviderKey == user.UserProviderKey.ToLower())?.Index))
            {
                var view = viewExtended.View;

            
            #line default
            #line hidden
WriteLiteral("            <tr>\r\n                <td>\r\n                    <div");

WriteLiteral(" class=\"btn-group\"");

WriteLiteral(" data-toggle=\"buttons\"");

WriteLiteral(" style=\"min-width: 60px;\"");

WriteLiteral(">\r\n                        <label");

WriteAttribute("class", Tuple.Create(" class=\"", 3560), Tuple.Create("\"", 3791)
, Tuple.Create(Tuple.Create("", 3568), Tuple.Create("btn", 3568), true)
, Tuple.Create(Tuple.Create(" ", 3571), Tuple.Create("btn-secondary", 3572), true)
, Tuple.Create(Tuple.Create(" ", 3585), Tuple.Create("btn-xs", 3586), true)
, Tuple.Create(Tuple.Create(" ", 3592), Tuple.Create("view-favorite-button", 3593), true)

#line 76 "..\..\Views\_TableViews.cshtml"
, Tuple.Create(Tuple.Create(" ", 3613), Tuple.Create<System.Object, System.Int32>((view.ViewUsers.Any(an => an.UserProviderKey == userProviderKey) ? view.ViewUsers.FirstOrDefault(fr => fr.UserProviderKey == userProviderKey).Favorite : true) ? "active" : "", 3614), false)

#line default
#line hidden
);

WriteLiteral(" data-id=\"");

            
            #line 76 "..\..\Views\_TableViews.cshtml"
                                                                                                                                                                                                                                                                                                                         Write(view.ViewId);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(" data-toggle=\"tooltip\"");

WriteAttribute("title", Tuple.Create(" title=\"", 3837), Tuple.Create("\"", 3884)

#line 76 "..\..\Views\_TableViews.cshtml"
 , Tuple.Create(Tuple.Create("", 3845), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets.List.ShowOrHide, 3845), false)

#line default
#line hidden
);

WriteLiteral(">\r\n                            <input");

WriteLiteral(" type=\"checkbox\"");

WriteLiteral(" autocomplete=\"off\"");

WriteLiteral(" ");

            
            #line 77 "..\..\Views\_TableViews.cshtml"
                                                                                                                                                                                                                                                                                                                              Write((view.ViewUsers.Any(an => an.UserProviderKey == userProviderKey) ? view.ViewUsers.FirstOrDefault(fr => fr.UserProviderKey == userProviderKey).Favorite : true) ? "checked" : "");

            
            #line default
            #line hidden
WriteLiteral("> <i");

WriteAttribute("class", Tuple.Create(" class=\"", 4140), Tuple.Create("\"", 4340)
, Tuple.Create(Tuple.Create("", 4148), Tuple.Create("fa", 4148), true)

#line 77 "..\..\Views\_TableViews.cshtml"
, Tuple.Create(Tuple.Create(" ", 4150), Tuple.Create<System.Object, System.Int32>((view.ViewUsers.Any(an => an.UserProviderKey == userProviderKey) ? view.ViewUsers.FirstOrDefault(fr => fr.UserProviderKey == userProviderKey).Favorite : true) ? "fa-eye" : "fa-eye-slash", 4151), false)

#line default
#line hidden
);

WriteLiteral("></i>\r\n                        </label>\r\n                        <label");

WriteAttribute("class", Tuple.Create(" class=\"", 4412), Tuple.Create("\"", 4675)
, Tuple.Create(Tuple.Create("", 4420), Tuple.Create("btn", 4420), true)
, Tuple.Create(Tuple.Create(" ", 4423), Tuple.Create("btn-secondary", 4424), true)
, Tuple.Create(Tuple.Create(" ", 4437), Tuple.Create("btn-xs", 4438), true)
, Tuple.Create(Tuple.Create(" ", 4444), Tuple.Create("view-desktop-button", 4445), true)

#line 78 "..\..\Views\_TableViews.cshtml"
, Tuple.Create(Tuple.Create(" ", 4464), Tuple.Create<System.Object, System.Int32>((view.DesktopViews.Any(an => an.UserProviderKey == userProviderKey) ? view.DesktopViews.FirstOrDefault(fr => fr.UserProviderKey == userProviderKey).Show : view.ViewGroup.ShowOnDesktopDefault) ? "active" : "", 4465), false)

#line default
#line hidden
);

WriteLiteral(" data-id=\"");

            
            #line 78 "..\..\Views\_TableViews.cshtml"
                                                                                                                                                                                                                                                                                                                                                                                                                                                                                          Write(view.ViewId);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(" data-toggle=\"tooltip\"");

WriteAttribute("title", Tuple.Create(" title=\"", 4721), Tuple.Create("\"", 4769)

#line 78 "..\..\Views\_TableViews.cshtml"
 , Tuple.Create(Tuple.Create("", 4729), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets.List.DesktopView, 4729), false)

#line default
#line hidden
);

WriteLiteral(">\r\n                            <input");

WriteLiteral(" type=\"checkbox\"");

WriteLiteral(" autocomplete=\"off\"");

WriteLiteral(" ");

            
            #line 79 "..\..\Views\_TableViews.cshtml"
                                                                                                                                                                                                                                                                                                                                                                                                                                                                                     Write((view.DesktopViews.Any(an => an.UserProviderKey == userProviderKey) ? view.DesktopViews.FirstOrDefault(fr => fr.UserProviderKey == userProviderKey).Show : view.ViewGroup.ShowOnDesktopDefault) ? "checked" : "");

            
            #line default
            #line hidden
WriteLiteral("> <i");

WriteLiteral(" class=\"fa fa-desktop\"");

WriteLiteral("></i>\r\n                        </label>\r\n                    </div>\r\n                </td>\r\n                <td");

WriteAttribute("id", Tuple.Create(" id=\"", 5191), Tuple.Create("\"", 5225)
, Tuple.Create(Tuple.Create("", 5196), Tuple.Create("dialogViewTitle", 5196), true)

#line 82 "..\..\Views\_TableViews.cshtml"
, Tuple.Create(Tuple.Create("", 5211), Tuple.Create<System.Object, System.Int32>(view.ViewId, 5211), false)

#line default
#line hidden
);

WriteLiteral(">");

            
            #line 82 "..\..\Views\_TableViews.cshtml"
                                                                                                                            Write(view.Title);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n");

            
            #line 83 "..\..\Views\_TableViews.cshtml"
                    if (user.IsOperator)
                    {

            
            #line default
            #line hidden
WriteLiteral("                    <td></td>\r\n");

WriteLiteral("                    <td></td>\r\n");

            
            #line 86 "..\..\Views\_TableViews.cshtml"
                    }

            
            #line default
            #line hidden
WriteLiteral("                <td>\r\n                    ");

WriteLiteral("\r\n");

            
            #line 88 "..\..\Views\_TableViews.cshtml"
                    if (view.UserProviderKey == userProviderKey || (viewGroupResult.AdministratorsCanEdit && user.IsAdministrator) || (user != null && viewGroupResult.UserProviderKey == userProviderKey))
                    {

            
            #line default
            #line hidden
WriteLiteral("                        ");

WriteLiteral("\r\n                            <a");

WriteLiteral(" class=\"jqgrid-bootstrap-table-settings\"");

WriteAttribute("href", Tuple.Create(" href=\"", 5816), Tuple.Create("\"", 5876)
, Tuple.Create(Tuple.Create("", 5823), Tuple.Create("javascript:settingsViewFromManageViews(", 5823), true)

#line 90 "..\..\Views\_TableViews.cshtml"
, Tuple.Create(Tuple.Create("", 5862), Tuple.Create<System.Object, System.Int32>(view.ViewId, 5862), false)

#line default
#line hidden
, Tuple.Create(Tuple.Create("", 5874), Tuple.Create(");", 5874), true)
);

WriteLiteral(" data-toggle=\"tooltip\"");

WriteAttribute("title", Tuple.Create(" title=\"", 5899), Tuple.Create("\"", 5935)

#line 90 "..\..\Views\_TableViews.cshtml"
                                                                                                                                                           , Tuple.Create(Tuple.Create("", 5907), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.Edit, 5907), false)

#line default
#line hidden
);

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-pencil fa-fw\"");

WriteLiteral("></i></a>\r\n                            <a");

WriteLiteral(" class=\"jqgrid-bootstrap-table-clone\"");

WriteAttribute("id", Tuple.Create(" id=\"", 6044), Tuple.Create("\"", 6077)
, Tuple.Create(Tuple.Create("", 6049), Tuple.Create("cloneViewTable", 6049), true)

#line 91 "..\..\Views\_TableViews.cshtml"
, Tuple.Create(Tuple.Create("", 6063), Tuple.Create<System.Object, System.Int32>(view.ViewId, 6063), false)

#line default
#line hidden
);

WriteLiteral(" data-toggle=\"tooltip\"");

WriteAttribute("href", Tuple.Create(" href=\"", 6100), Tuple.Create("\"", 6141)
, Tuple.Create(Tuple.Create("", 6107), Tuple.Create("javascript:cloneView(", 6107), true)

#line 91 "..\..\Views\_TableViews.cshtml"
, Tuple.Create(Tuple.Create("", 6128), Tuple.Create<System.Object, System.Int32>(view.ViewId, 6128), false)

#line default
#line hidden
, Tuple.Create(Tuple.Create("", 6140), Tuple.Create(")", 6140), true)
);

WriteAttribute("title", Tuple.Create(" title=\"", 6142), Tuple.Create("\"", 6179)

#line 91 "..\..\Views\_TableViews.cshtml"
                                                                                                                      , Tuple.Create(Tuple.Create("", 6150), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.Clone, 6150), false)

#line default
#line hidden
);

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-clone\"");

WriteLiteral("></i></a>\r\n                            <a");

WriteLiteral(" class=\"jqgrid-bootstrap-table-delete\"");

WriteLiteral(" data-toggle=\"tooltip\"");

WriteAttribute("href", Tuple.Create(" href=\"", 6304), Tuple.Create("\"", 6361)
, Tuple.Create(Tuple.Create("", 6311), Tuple.Create("javascript:deleteViewFromManageViews(", 6311), true)

#line 92 "..\..\Views\_TableViews.cshtml"
, Tuple.Create(Tuple.Create("", 6348), Tuple.Create<System.Object, System.Int32>(view.ViewId, 6348), false)

#line default
#line hidden
, Tuple.Create(Tuple.Create("", 6360), Tuple.Create(")", 6360), true)
);

WriteAttribute("title", Tuple.Create(" title=\"", 6362), Tuple.Create("\"", 6400)

#line 92 "..\..\Views\_TableViews.cshtml"
                                                                                                                          , Tuple.Create(Tuple.Create("", 6370), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.Delete, 6370), false)

#line default
#line hidden
);

WriteLiteral(">\r\n                                <i");

WriteLiteral(" class=\"fa fa-trash-o fa-fw red\"");

WriteLiteral("></i>\r\n                            </a>\r\n                        ");

WriteLiteral("\r\n");

            
            #line 95 "..\..\Views\_TableViews.cshtml"
                    }

            
            #line default
            #line hidden
WriteLiteral("                </td>\r\n            </tr>\r\n");

            
            #line 98 "..\..\Views\_TableViews.cshtml"
            }

            
            #line default
            #line hidden
            
            #line 99 "..\..\Views\_TableViews.cshtml"
        }
    

            
            #line default
            #line hidden
WriteLiteral("</table>\r\n");

        }
    }
}
#pragma warning restore 1591

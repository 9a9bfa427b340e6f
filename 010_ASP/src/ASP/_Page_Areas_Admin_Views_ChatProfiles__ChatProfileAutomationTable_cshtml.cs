namespace ASP
{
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
    using System.Web.WebPages;
    using System.Web.WebPages.Html;
    using System.Collections.Generic;
    using Requestor.Application.Core;
    using Requestor.Application.Interfaces;
    using Requestor.Application.Security;
    using Requestor.Domain.Enumerations;
    using Requestor.Domain.Repository;
    using RequestorWebMVC;
    using RequestorWebMVC.Models;
    using LocalResources;
    using MvcSiteMapProvider.Web.Html;
    using MvcSiteMapProvider.Web.Html.Models;
    using Trirand.Web.Mvc;
    using RequestorWebMVC.Areas.Admin.Models;
    
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Admin/Views/ChatProfiles/_ChatProfileAutomationTable.cshtml")]
    public class _Page_Areas_Admin_Views_ChatProfiles__ChatProfileAutomationTable_cshtml : System.Web.Mvc.WebViewPage<System.Collections.Generic.List<RequestorWebMVC.Areas.Admin.Models.ChatProfileAutomationTableModel>>
    {
        public _Page_Areas_Admin_Views_ChatProfiles__ChatProfileAutomationTable_cshtml()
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
WriteLiteral("<table");

WriteLiteral(" class=\"table table-bordered table-background-header\"");

WriteLiteral(" id=\"tableBodyOfAutomationEvent\"");

WriteLiteral(">\r\n    <thead>\r\n        <tr>\r\n            <th");

WriteLiteral(" style=\"width:10px;\"");

WriteLiteral("></th>\r\n            <th>");

            
            #line 8 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileAutomationTable.cshtml"
           Write(LocalResources.Administration.ChatProfiles._ChatProfile.Name);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n            <th>");

            
            #line 9 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileAutomationTable.cshtml"
           Write(LocalResources.Administration.ChatProfiles._ChatProfile.Enabled);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n            <th>");

            
            #line 10 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileAutomationTable.cshtml"
           Write(GlobalResources.Global.Actions);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n        </tr>\r\n    </thead>\r\n    <tbody>\r\n");

            
            #line 13 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileAutomationTable.cshtml"
        
            
            #line default
            #line hidden
            
            #line 13 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileAutomationTable.cshtml"
         if (Model.Any())
        {
            

            
            #line default
            #line hidden
            
            #line 15 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileAutomationTable.cshtml"
             foreach (var item in Model.OrderBy(or => or.Index))
            {
                

WriteLiteral("                <tr");

WriteLiteral(" data-chatautomation-id=\"");

                
                #line 17 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileAutomationTable.cshtml"
                                            Write(item.Id);

                
                #line default
                #line hidden
WriteLiteral("\"");

WriteLiteral(">\r\n                    <td><div");

WriteLiteral(" class=\"handle\"");

WriteLiteral("></div></td>\r\n                    <td>\r\n                        <a");

WriteAttribute("href", Tuple.Create(" href=\"", 815), Tuple.Create("\"", 871)
, Tuple.Create(Tuple.Create("", 822), Tuple.Create("javascript:editChatAutomation(", 822), true)
, Tuple.Create(Tuple.Create("", 852), Tuple.Create<System.Object, System.Int32>(item.Id
, 852), false)
, Tuple.Create(Tuple.Create("", 870), Tuple.Create(")", 870), true)
);

WriteLiteral(">");

                                                                                                           Write(item.Name);

WriteLiteral("</a>\r\n                    </td>\r\n                    <td");

WriteLiteral(" style=\"width:100px\"");

WriteLiteral(">\r\n");

                        
                        #line 25 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileAutomationTable.cshtml"
                       var enable = !item.IsDisabled;

                        
                        #line default
                        #line hidden
WriteLiteral("\r\n");

WriteLiteral("                        ");

                        
                        #line 27 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileAutomationTable.cshtml"
                   Write(Html.CheckBoxFor(m => enable, new { id = "ChatAutomation_" + item.Id, @class = "bootstrap-switch-mini" }));

                        
                        #line default
                        #line hidden
WriteLiteral("\r\n                    </td>\r\n                    <td");

WriteLiteral(" style=\"width:100px;\"");

WriteLiteral(">\r\n                        <a");

WriteAttribute("href", Tuple.Create(" href=\"", 1341), Tuple.Create("\"", 1398)
, Tuple.Create(Tuple.Create("", 1348), Tuple.Create("javascript:cloneChatAutomation(", 1348), true)
, Tuple.Create(Tuple.Create("", 1379), Tuple.Create<System.Object, System.Int32>(item.Id
, 1379), false)
, Tuple.Create(Tuple.Create("", 1397), Tuple.Create(")", 1397), true)
);

WriteLiteral(" class=\"jqgrid-bootstrap-table-clone\"");

WriteLiteral(" data-toggle=\'tooltip\'");

WriteAttribute("title", Tuple.Create(" title=\"", 1458), Tuple.Create("\"", 1495)
            , Tuple.Create(Tuple.Create("", 1466), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.Clone
            , 1466), false)
);

WriteLiteral(" style=\"color:#fca241\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-clone fa-lg\"");

WriteLiteral("></i></a>\r\n                        <a");

WriteAttribute("href", Tuple.Create(" href=\"", 1584), Tuple.Create("\"", 1640)
, Tuple.Create(Tuple.Create("", 1591), Tuple.Create("javascript:editChatAutomation(", 1591), true)
, Tuple.Create(Tuple.Create("", 1621), Tuple.Create<System.Object, System.Int32>(item.Id
, 1621), false)
, Tuple.Create(Tuple.Create("", 1639), Tuple.Create(")", 1639), true)
);

WriteLiteral(" class=\"jqgrid-bootstrap-table-edit\"");

WriteLiteral(" data-toggle=\'tooltip\'");

WriteAttribute("title", Tuple.Create(" title=\"", 1699), Tuple.Create("\"", 1735)
            , Tuple.Create(Tuple.Create("", 1707), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.Edit
            , 1707), false)
);

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-pencil-square-o fa-lg\"");

WriteLiteral("></i></a>\r\n                        <a");

WriteAttribute("href", Tuple.Create(" href=\"", 1812), Tuple.Create("\"", 1870)
, Tuple.Create(Tuple.Create("", 1819), Tuple.Create("javascript:deleteChatAutomation(", 1819), true)
, Tuple.Create(Tuple.Create("", 1851), Tuple.Create<System.Object, System.Int32>(item.Id
, 1851), false)
, Tuple.Create(Tuple.Create("", 1869), Tuple.Create(")", 1869), true)
);

WriteLiteral(" class=\"jqgrid-bootstrap-table-delete\"");

WriteAttribute("title", Tuple.Create(" title=\'", 1909), Tuple.Create("\'", 1947)
            , Tuple.Create(Tuple.Create("", 1917), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.Delete
            , 1917), false)
);

WriteLiteral(" data-toggle=\'tooltip\'");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-trash-o fa-lg\"");

WriteLiteral("></i></a>\r\n                    </td>\r\n                </tr>\r\n");

            
            #line 40 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileAutomationTable.cshtml"
            }
        }
        else
        {

            
            #line default
            #line hidden
WriteLiteral("            <tr>\r\n                <td");

WriteLiteral(" colspan=\"4\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

                    
                    #line 44 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileAutomationTable.cshtml"
               Write(LocalResources.Administration.ChatProfiles._ChatProfileAutomation.ThereAreNoAutomations);

                    
                    #line default
                    #line hidden
WriteLiteral("\r\n                </td>\r\n            </tr>\r\n");

            
            #line 46 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileAutomationTable.cshtml"
        }

            
            #line default
            #line hidden
WriteLiteral("    </tbody>\r\n</table>\r\n\r\n<div");

WriteLiteral(" id=\"dialog-confirm\"");

WriteLiteral(" class=\"hidden\"");

WriteAttribute("title", Tuple.Create(" title=\"", 2393), Tuple.Create("\"", 2487)
            , Tuple.Create(Tuple.Create("", 2401), Tuple.Create<System.Object, System.Int32>(LocalResources.Administration.ChatProfiles._ChatProfileAutomation.DeleteTheAutomation
            , 2401), false)
);

WriteLiteral(">\r\n    <div>\r\n        <span");

WriteLiteral(" class=\"ui-icon ui-icon-alert\"");

WriteLiteral(" style=\"float:left; margin:0 7px 20px 0;\"");

WriteLiteral("></span>\r\n        <p");

WriteLiteral(" style=\"margin-left: 25px;\"");

WriteLiteral(">\r\n");

WriteLiteral("            ");

            
            #line 54 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileAutomationTable.cshtml"
       Write(LocalResources.Administration.ChatProfiles._ChatProfileAutomation.DoYouReallyWantToDeleteTheAutomation);

            
            #line default
            #line hidden
WriteLiteral("\r\n        </p>\r\n    </div>\r\n</div>\r\n\r\n<script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(">\r\n    $(document).ready(function () {\r\n        $(\"#dialog-confirm\").dialog({\r\n    " +
"        autoOpen: false,\r\n            modal: true,\r\n            resizable: fal" +
"se,\r\n            width: \'auto\',\r\n            height: \'auto\',\r\n        });\r\n\r\n     " +
"   $(\"#tableBodyOfAutomationEvent input[type=\'checkbox\']\").bootstrapSwitch({ si" +
"ze: \"mini\" });\r\n        $(\"#tableBodyOfAutomationEvent input[type=\'checkbox\']\"" +
").on(\'switchChange.bootstrapSwitch\', function (event, state) {\r\n            var" +
" id = $(this).closest(\"tr\").data(\"chatautomation-id\");\r\n            $.post(\r\n   " +
"             RQ_URL + \"/Admin/ChatProfiles/DisableOrEnable\",\r\n                {" +
"\r\n                    id: id,\r\n                    enable: $(this).is(\":checke" +
"d\")\r\n                },\r\n                function (data) {\r\n                },\r" +
"\n                \"json\"\r\n            )\r\n                .fail(function (error)" +
" { alert(error.responseText); })\r\n                .done(function () { ReloadTabl" +
"e(); });\r\n        });\r\n\r\n        $(\"#dialog-confirm\").dialog({\r\n            buttons" +
": {\r\n                \"");

            
            #line 101 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileAutomationTable.cshtml"
                 Write(GlobalResources.Global.YesBig);

            
            #line default
            #line hidden
WriteLiteral("\": function () {\r\n                    $.post(\r\n                         RQ" +
"_URL + \"/Admin/ChatProfiles/DeleteAutomation\",\r\n                         {\r\n   " +
"                          id: deleteId,\r\n                         },\r\n         " +
"                function (data) {\r\n                         },\r\n                " +
"         \"json\"\r\n                         )\r\n                         .fail(fu" +
"nction (error) { alert(error.responseText); })\r\n                         .done(f" +
"unction () { ReloadTable(); });\r\n                    $(\"#dialog-confirm\").dialog" +
"(\"close\");\r\n                },\r\n                \"");

            
            #line 114 "..\..\Areas\Admin\Views\ChatProfiles\_ChatProfileAutomationTable.cshtml"
                 Write(GlobalResources.Global.NoBig);

            
            #line default
            #line hidden
WriteLiteral("\": function () {\r\n                    $(\"#dialog-confirm\").dialog(\"clos" +
"e\");\r\n                }\r\n            }\r\n        });\r\n\r\n        initBsTooltip()" +
";\r\n        InitSortableAutomationEventRows();\r\n    });\r\n</script>");

        }
    }
}
#pragma warning restore 1591

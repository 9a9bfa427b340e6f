namespace ASP {
    using RequestorWebMVC;
    using System;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.UI;
    using System.Web.WebPages;
    using System.Web.Security;
    using System.Web.Routing;
    using MvcSiteMapProvider;
    using GlobalResources;
    
    #line 1 "..\..\Areas\Admin\Views\CustomerGroups\Index.cshtml"
    using Trirand.Web.Mvc;
    
    #line default
    #line hidden
    
    #line 4 "..\..\Areas\Admin\Views\CustomerGroups\Index.cshtml"

    #line default
    #line hidden
    
    #line 6 "..\..\Areas\Admin\Views\CustomerGroups\Index.cshtml"

    #line default
    #line hidden
    
    #line 5 "..\..\Areas\Admin\Views\CustomerGroups\Index.cshtml"

    #line default
    #line hidden
    
    #line 1 "..\..\Areas\Admin\Views\CustomerGroups\Index.cshtml"

    #line default
    #line hidden
    
    #line 2 "..\..\Areas\Admin\Views\CustomerGroups\Index.cshtml"

    #line default
    #line hidden
    
    #line 3 "..\..\Areas\Admin\Views\CustomerGroups\Index.cshtml"
    using Requestor.Domain;

    #line default
    #line hidden
    
    #line 8 "..\..\Areas\Admin\Views\CustomerGroups\Index.cshtml"

    #line default
    #line hidden
    
    #line 11 "..\..\Areas\Admin\Views\CustomerGroups\Index.cshtml"

    #line default
    #line hidden
    
    #line 9 "..\..\Areas\Admin\Views\CustomerGroups\Index.cshtml"

    #line default
    #line hidden
    
    #line 10 "..\..\Areas\Admin\Views\CustomerGroups\Index.cshtml"
    using RequestorWebMVC.Areas.Admin.Models;

    #line default
    #line hidden
    
    #line 12 "..\..\Areas\Admin\Views\CustomerGroups\Index.cshtml"
    using Requestor.Domain.Enumerations;
    #line default
    #line hidden
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Admin/Views/CustomerGroups/Index.cshtml")]
    public partial class _Page_Areas_Admin_Views_CustomerGroups_Index_cshtml : System.Web.Mvc.WebViewPage<object>
    {
        public _Page_Areas_Admin_Views_CustomerGroups_Index_cshtml()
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

            
            #line 14 "..\..\Areas\Admin\Views\CustomerGroups\Index.cshtml"
  
    ViewBag.Title = @LocalResources.Administration.CustomerGroups.Index.Title;
    Layout = "~/Views/Shared/_Layout.cshtml";
    string ver = RequestorWebMVC.App_Start.Version._Current.VersionQueryString;

            
            #line default
            #line hidden
WriteLiteral("\r\n");

DefineSection("head", 
() => {

WriteLiteral("\r\n    <script");

WriteAttribute("src", Tuple.Create(" src=\"", 245), Tuple.Create("\"", 309)
, Tuple.Create(Tuple.Create("", 251), Tuple.Create<System.Object, System.Int32>(Href("~/Areas/Admin/Scripts/functions-CustomerGroups.js?ver="), 251), false)
, Tuple.Create(Tuple.Create("", 305), Tuple.Create<System.Object, System.Int32>(ver, 305), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script>\r\n");

}
);

WriteLiteral("<p>\r\n    <a");

WriteLiteral(" class=\"btn btn-default\"");

WriteAttribute("href", Tuple.Create(" href=\"", 383), Tuple.Create("\"", 408)
            
            #line 24 "..\..\Areas\Admin\Views\CustomerGroups\Index.cshtml"
 , Tuple.Create(Tuple.Create("", 390), Tuple.Create<System.Object, System.Int32>(Url.Action("New"), 390), false)
);

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-fw fa-plus\"");

WriteLiteral("></i> ");

            
            #line 24 "..\..\Areas\Admin\Views\CustomerGroups\Index.cshtml"
                                                  Write(LocalResources.Administration.CustomerGroups.Index.New);

            
            #line default
            #line hidden
WriteLiteral(" </a>\r\n</p>\r\n\r\n<table");

WriteLiteral(" id=\"jqGridCustomerGroups\"");

WriteLiteral("></table>\r\n<div");

WriteLiteral(" id=\"jqGridCustomerGroupsPager\"");

WriteLiteral("></div>\r\n\r\n<div");

WriteLiteral(" id=\"dialog-confirm\"");

WriteLiteral(" class=\"hidden\"");

WriteAttribute("title", Tuple.Create(" title=\"", 641), Tuple.Create("\"", 723)
, Tuple.Create(Tuple.Create("", 649), Tuple.Create<System.Object, System.Int32>(LocalResources.Administration.CustomerGroups.Index.DeleteGroupOfCustomers, 649), false)
);

WriteLiteral(">\r\n    <p><span");

WriteLiteral(" class=\"ui-icon ui-icon-alert\"");

WriteLiteral(" style=\"float:left; margin:0 7px 20px 0;\"");

WriteLiteral("></span>");

            
            #line 32 "..\..\Areas\Admin\Views\CustomerGroups\Index.cshtml"
                                                  Write(LocalResources.Administration.CustomerGroups.Index.DoYouReallyWantToDeleteTheGroupOfCustomers);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n</div>\r\n<script>\r\n    var emptyMsgCustomerGroupsDiv = $(\"<div style=\'p" +
"adding:5px;\' class=\'hidden\'><span>");

            
            #line 37 "..\..\Areas\Admin\Views\CustomerGroups\Index.cshtml"
                                   Write(Html.Raw(LocalResources.Administration.CustomerGroups.Index.ThereAreNoGroups));

            
            #line default
            #line hidden
WriteLiteral("</span></div>\");\r\n\r\n    $(document).ready(function () {\r\n        $(\"#jqGridCu" +
"stomerGroups\").jqGrid({\r\n            url: \'");

            
            #line 40 "..\..\Areas\Admin\Views\CustomerGroups\Index.cshtml"
              Write(Url.Action("CustomerGroupsData"));

            
            #line default
            #line hidden
WriteLiteral(@"',
            mtype: ""GET"",
            styleUI: 'Bootstrap',
            datatype: ""json"",
            colModel: [
                { name: 'Id', hidden: true, key: true }, //this id gets onSelectRow/All
                { label: '");

            
            #line 45 "..\..\Areas\Admin\Views\CustomerGroups\Index.cshtml"
                    Write(LocalResources.Administration.CustomerGroups.Index.Name);

            
            #line default
            #line hidden
WriteLiteral("\', name: \'Name\', formatter: customerGroupNameFormatter, width: 170, index: \'Na" +
"me\', search: true },\r\n                { label: \'");

            
            #line 46 "..\..\Areas\Admin\Views\CustomerGroups\Index.cshtml"
                    Write(LocalResources.Administration.CustomerGroups.Index.NumberOfCompanies);

            
            #line default
            #line hidden
WriteLiteral("\', name: \'NumberOfCustomers\', width: 70, index: \'NumberOfCustomers\', class: \"r" +
"ight\", search: false, sortable: false },\r\n                {\r\n                    l" +
"abel: \"");

            
            #line 49 "..\..\Areas\Admin\Views\CustomerGroups\Index.cshtml"
                       Write(GlobalResources.Global.Actions);

            
            #line default
            #line hidden
WriteLiteral(@""",
                    name: ""actions"",
                    sortable: false,
                    formatter: customerGroupActionsFormatter,
                    search: false,
                    fixed: true,
                    title: false,
                    width: 70
                }
            ],
            shrinkToFit: true,
            sortname: 'Name',
            autowidth: true,
            viewrecords: true,
            height: 'auto',
            rowNum: 20,
            scrollOffset: 0,
            rowList: [20, 30, 50],
            loadComplete: function (data) {
                initBsTooltip();
                var ts = this;
                if (ts.p.reccount === 0) {
                    $(this).hide();
                    emptyMsgCustomerGroupsDiv.show();
                } else {
                    $(this).show();
                    emptyMsgCustomerGroupsDiv.hide();
                }
            },
            pager: ""#jqGridCustomerGroupsPager""
        });

        emptyMsgCustomerGroupsDiv.insertAfter($(""#jqGridCustomerGroups"").parent());

        $('#jqGridCustomerGroups').jqGrid().setGridParam(
        {
            gridComplete: function () {
                $("".deleteLink"").click(function (e) {
                    e.preventDefault();
                    var targetUrl = $(this).attr(""href"");

                    $(""#dialog-confirm"").dialog({
                        buttons: {
                            """);

            
            #line 90 "..\..\Areas\Admin\Views\CustomerGroups\Index.cshtml"
                       Write(GlobalResources.Global.YesBig);

            
            #line default
            #line hidden
WriteLiteral("\": function () {\r\n                                window.location.href = targetUrl" +
";\r\n                            },\r\n                            \"");

            
            #line 93 "..\..\Areas\Admin\Views\CustomerGroups\Index.cshtml"
                       Write(GlobalResources.Global.NoBig);

            
            #line default
            #line hidden
WriteLiteral(@""": function () {
                                $(this).dialog(""close"");
                            }
                        }
                    });

                    $(""#dialog-confirm"").dialog(""open"");
                });
            }
        });

        $('#jqGridCustomerGroups').jqGrid('filterToolbar');
        $('#jqGridCustomerGroups').jqGrid('navGrid', ""#jqGridCustomerGroupsPager"", {
            search: false, // show search button on the toolbar
            add: false,
            edit: false,
            del: false,
            refresh: true
        });

        $(""#dialog-confirm"").dialog({
            autoOpen: false,
            modal: true,
            resizable: false
        });
    });
</script>");

        }
    }
}
#pragma warning restore 1591

namespace ASP
{
    #line 2 "..\..\Views\OperatorGroups\Index.cshtml"
    using System;
    
    #line default
    #line hidden
    using System.Linq;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.UI;
    using System.Web.WebPages;
    using Requestor;
    using RequestorWebMVC;
    using Trirand.Web.Mvc;
    
    #line 3 "..\..\Views\OperatorGroups\Index.cshtml"
    
    #line default
    #line hidden
    
    #line 1 "..\..\Views\OperatorGroups\Index.cshtml"
    using LocalResources;
    using InternalGroups = LocalResources.InternalGroups;
    using OperatorGroups = LocalResources.OperatorGroups;
    
    #line default
    #line hidden
    
    #line 5 "..\..\Views\OperatorGroups\Index.cshtml"
    
    #line default
    #line hidden
    
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Web.Http;
    using System.Web.Http.Controllers;
    using System.Web.Http.Description;
    using System.Web.Http.Filters;
    using System.Web.Http.ModelBinding;
    using System.Web.Http.ModelBinding.Binders;
    using System.Web.Http.Routing;
    using System.Web.Http.ValueProviders;
    using System.Web.Http.ValueProviders.Providers;
    
    #line 7 "..\..\Views\OperatorGroups\Index.cshtml"
    using System.Web.Security;
    
    #line default
    #line hidden
    
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/OperatorGroups/Index.cshtml")]
    public class _Page_Views_OperatorGroups_Index_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.OperatorGroupsModel>
    {
        public _Page_Views_OperatorGroups_Index_cshtml()
        {
        }
        protected global_asax ApplicationInstance
        {
            get
            {
                return (global_asax)Context.ApplicationInstance;
            }
        }
        public override void Execute()
        {
#line 8 "..\..\Views\OperatorGroups\Index.cshtml"
  

    ViewBag.Title = OperatorGroups.Index.OperatorGroups;
    var vQueryString = RequestorWebMVC.App_Start.Version._Current.VersionQueryString;

#line default
#line hidden

WriteLiteral("\r\n\r\n");

WriteLiteral("\r\n\r\n");

DefineSection("head", () => {
WriteLiteral("\r\n");
});
WriteLiteral("<div");

WriteLiteral(" class=\"right margin-bottom\"");

WriteLiteral(">\r\n    <a");

WriteAttribute("href", Tuple.Create(" href=\"", 422), Tuple.Create("\"", 493)
#line 23 "..\..\Views\OperatorGroups\Index.cshtml"
                             , Tuple.Create(Tuple.Create("", 429), Tuple.Create<System.Object, System.Int32>(Url.Action("OperatorGroups", "Services", new
        {
            operatorType = "admin"
        })
#line default
#line hidden
, 429), false)
);

WriteLiteral(" class=\"btn btn-default\"");

WriteLiteral(">\r\n        <i");

WriteLiteral(" class=\"fas fa-universal-access green\"");

WriteLiteral("></i>\r\n        <span");

WriteLiteral(" class=\"margin-right-small\"");

WriteLiteral(">");

#line 25 "..\..\Views\OperatorGroups\Index.cshtml"
                                                        Write(GlobalResources.Services.AccessToServices);

#line default
#line hidden

WriteLiteral("</span>\r\n    </a>\r\n</div>\r\n\r\n<p>\r\n    <a");

WriteLiteral(" class=\"btn btn-default\"");

WriteAttribute("href", Tuple.Create(" href=\"", 723), Tuple.Create("\"", 798)
#line 29 "..\..\Views\OperatorGroups\Index.cshtml"
                             , Tuple.Create(Tuple.Create("", 730), Tuple.Create<System.Object, System.Int32>(Url.Action("New", new { controllerName = "OperatorGroups", id = "" })
#line default
#line hidden
, 730), false)
);

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-plus\"");

WriteLiteral("></i> ");

#line 29 "..\..\Views\OperatorGroups\Index.cshtml"
                                                                                {Write(OperatorGroups.Index.CreateNew);} 

#line default
#line hidden

WriteLiteral(" </a>\r\n</p>\r\n\r\n<table");

WriteLiteral(" id=\"jqGridOperatorGroups\"");

WriteLiteral("></table>\r\n<div");

WriteLiteral(" id=\"jqGridOperatorGroupsPager\"");

WriteLiteral("></div>\r\n\r\n<div");

WriteLiteral(" id=\"dialog-confirm\"");

WriteAttribute("title", Tuple.Create(" title=\"", 1001), Tuple.Create("\"", 1065)
#line 34 "..\..\Views\OperatorGroups\Index.cshtml"
              , Tuple.Create(Tuple.Create("", 1009), Tuple.Create<System.Object, System.Int32>(OperatorGroups.Index.DeleteOperatorGroup
#line default
#line hidden
, 1009), false)
);

WriteLiteral(">\r\n    <p><span");

WriteLiteral(" class=\"ui-icon ui-icon-alert\"");

WriteLiteral(" style=\"float:left; margin:0 7px 20px 0;\"");

WriteLiteral("></span>");

#line 35 "..\..\Views\OperatorGroups\Index.cshtml"
                                                                                                {Write(OperatorGroups.Index.ThisOperatorGroupWillBeDeleted);}

#line default
#line hidden

WriteLiteral("</p>\r\n</div>\r\n\r\n<script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(">\r\n    var hasActiveDirectory = (");

#line 39 "..\..\Views\OperatorGroups\Index.cshtml"
Write(Model.hasActiveDirectory.ToString().ToLower());

#line default
#line hidden

WriteLiteral(" == true);\r\n    var selectTypes = \':");

#line 40 "..\..\Views\OperatorGroups\Index.cshtml"
                 Write(Html.Raw(GlobalResources.Global.All));

#line default
#line hidden

WriteLiteral(";AD:<i class=\"fab fa-windows\" aria-hidden=\"true\"></i> ");

#line 40 "..\..\Views\OperatorGroups\Index.cshtml"
                                                                                                   Write(InternalGroups.Index.TypeAD);

#line default
#line hidden

WriteLiteral(";RQ:");

#line 40 "..\..\Views\OperatorGroups\Index.cshtml"
                                                                                                                                      Write(Html.Raw(InternalGroups.Index.TypeRequestor));

#line default
#line hidden

WriteLiteral("\';\r\n\r\n    var emptyMsgOperatorGroupsDiv = $(\"<div style=\'padding:5px;\' class=\'hidd" +
"en\'><span>");

#line 42 "..\..\Views\OperatorGroups\Index.cshtml"
                                                             Write(Html.Raw(OperatorGroups.Index.NoOperatorGroups));

#line default
#line hidden

WriteLiteral("</span></div>\");\r\n\r\n    $(document).ready(function () {\r\n        $(\"#jqGridOp" +
"eratorGroups\").jqGrid({\r\n            url: \'");

#line 45 "..\..\Views\OperatorGroups\Index.cshtml"
             Write(Url.Action("OperatorGroupsData"));

#line default
#line hidden

WriteLiteral(@"',
            mtype: ""GET"",
            styleUI: 'Bootstrap',
            datatype: ""json"",
            autoencode: true,
            colModel: [
                { name: 'Id', hidden: true, key: true }, //this id gets onSelectRow/All
                { label: '");

#line 50 "..\..\Views\OperatorGroups\Index.cshtml"
                     Write(OperatorGroups.Index.Name);

#line default
#line hidden

WriteLiteral("\', name: \'Name\', formatter: operatorGroupNameFormatter, width: 170, index: \'Name" +
"\', search: true },\r\n                { label: \'<center>");

#line 51 "..\..\Views\OperatorGroups\Index.cshtml"
                             Write(InternalGroups.Index.Type);

#line default
#line hidden

WriteLiteral("</center>\', name: \'Type\', index: \'Type\', width: 100, formatter: formatType, sear" +
"ch: true, stype: \'select\', searchoptions: { sopt: [\'eq\'], value: selectTypes }, a" +
"lign: \"center\", hidden: !hasActiveDirectory },\r\n                { label: \'<cen" +
"ter>");

#line 52 "..\..\Views\OperatorGroups\Index.cshtml"
                                     Write(OperatorGroups.Index.Users);

#line default
#line hidden

WriteLiteral("</center>\', name: \'NumberOfUsers\', width: 70, index: \'UsersCount\', class: \"ri" +
"ght\", search: false, sortable: false, align: \"center\" },\r\n                {\r\n   " +
"                 label: \"<center>");

#line 55 "..\..\Views\OperatorGroups\Index.cshtml"
                                 Write(GlobalResources.Global.Actions);

#line default
#line hidden

WriteLiteral(@"</center>"",
                    name: ""actions"",
                    sortable: false,
                    formatter: operatorGroupActionsFormatter,
                    search: false,
                    fixed: true,
                    title: false,
                    width: 100,
                    align: ""center""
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
                    emptyMsgOperatorGroupsDiv.show();
                } else {
                    $(this).show();
                    emptyMsgOperatorGroupsDiv.hide();
                }
            },
            pager: ""#jqGridOperatorGroupsPager""
        });

        emptyMsgOperatorGroupsDiv.insertAfter($(""#jqGridOperatorGroups"").parent());

        $('#jqGridOperatorGroups').jqGrid().setGridParam(
        {
            gridComplete: function () {
                $("".deleteLink"").click(function (e) {
                    e.preventDefault();
                    var targetUrl = $(this).attr(""href"");

                    $(""#dialog-confirm"").dialog({
                        buttons: {
                            """);

#line 98 "..\..\Views\OperatorGroups\Index.cshtml"
                         Write(GlobalResources.Global.YesBig);

#line default
#line hidden

WriteLiteral("\": function () {\r\n                                window.location.href = targetUrl;\r\n" +
"                            },\r\n                            \"");

#line 101 "..\..\Views\OperatorGroups\Index.cshtml"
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

        $('#jqGridOperatorGroups').jqGrid('filterToolbar');
        $('#jqGridOperatorGroups').jqGrid('navGrid', ""#jqGridOperatorGroupsPager"", {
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

        $("".deleteLink"").click(function (e) {
            e.preventDefault();
            var targetUrl = $(this).attr(""href"");

            $(""#dialog-confirm"").dialog({
                buttons: {
                    """);

#line 135 "..\..\Views\OperatorGroups\Index.cshtml"
                 Write(GlobalResources.Global.YesBig);

#line default
#line hidden

WriteLiteral("\": function () {\r\n                        window.location.href = targetUrl;\r\n    " +
"                },\r\n                    \"");

#line 138 "..\..\Views\OperatorGroups\Index.cshtml"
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

    });

    function operatorGroupActionsFormatter(cellValue, options, rowObject) {
        var actionHtml = ""<a class='jqgrid-bootstrap-table-edit' data-toggle='tooltip' title='");

#line 147 "..\..\Views\OperatorGroups\Index.cshtml"
                                                                                        Write(GlobalResources.Services.AccessToServices);

#line default
#line hidden

WriteLiteral("\' href=\'\" + RQ_URL + \"/OperatorGroups/OperatorGroupServices/\" + rowObject.Id" +
" + \"\'><i class=\'fas fa-universal-access green\'></i></a>&nbsp;&nbsp;<a data-tog" +
"gle=\'tooltip\' title=\'\" + Localization_Edit + \"\' href=\'\" + RQ_URL + \"/OperatorGroups" +
"/Edit/\" + rowObject.Id + \"\' class=\'jqgrid-bootstrap-table-edit\' ><i class=\\\"fa fa" +
"-pencil-square-o fa-lg\\\"></i></a>\";\r\n        if (rowObject.Type == \'RQ\') actionHt" +
"ml += \"&nbsp;&nbsp;<a class=\'deleteLink jqgrid-bootstrap-table-delete\' data-toggl" +
"e=\'tooltip\' title=\'\" + Localization_Delete + \"\' href=\'\" + RQ_URL + \"/OperatorGroups" +
"/Delete/\" + rowObject.Id + \"\' ><i class=\\\"fa fa-trash-o fa-lg\\\"></i></a>\";\r\n        " +
@"return actionHtml;
    }

    function operatorGroupNameFormatter(cellValue, options, rowObject) {
        var enc = function (s) { return String(s == null ? '' : s).replace(/&/g, '&amp;').replace(/</g, '&lt;').replace(/>/g, '&gt;').replace(/""/g, '&quot;').replace(/'/g, '&#39;'); };
        var nameLinkHtml = '';
        if (rowObject.Type == 'AD') nameLinkHtml = ""<i class='fab fa-windows fa-fw' "";
        else if (rowObject.Type == 'RQ') nameLinkHtml = ""<i class='fas fa-users fa-fw' "";
        nameLinkHtml += ""style='color: "" + enc(rowObject.Color) + ""'></i> <a href='");

#line 161 "..\..\Views\OperatorGroups\Index.cshtml"
                                                                                 Write(Url.Action("Edit"));

#line default
#line hidden

WriteLiteral(@"/"" + enc(rowObject.Id) + ""' >""+enc(cellValue)+""</a>"";
        return nameLinkHtml;
    }

    function formatType(cellValue, options, rowObject) {
        var html = '';
        if (cellValue == 'AD') html = '<i class=""fab fa-windows"" aria-hidden=""true""></i> <a href=""' + RQ_URL + '/Admin/AdUserGroups/AdUserGroupDetail/' + rowObject.AdUserGroupId + '""> ");

#line 166 "..\..\Views\OperatorGroups\Index.cshtml"
                                                                                                                                                                                                                                                                                                                                                                                                                                            Write(Html.Raw(InternalGroups.Index.TypeAD));

#line default
#line hidden

WriteLiteral("\';\r\n        else if (cellValue == \'RQ\') html = \'");

#line 167 "..\..\Views\OperatorGroups\Index.cshtml"
                                     Write(Html.Raw(InternalGroups.Index.TypeRequestor));

#line default
#line hidden

WriteLiteral("\';\r\n        return html;\r\n    }\r\n</script>");
        }
    }
}
#pragma warning restore 1591

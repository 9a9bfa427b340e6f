#pragma warning disable 1591

namespace ASP
{
    using RequestorWebMVC.Models.Extensions;
    using MvcSiteMapProvider;
    using MvcSiteMapProvider.Web.Html;
    using MvcSiteMapProvider.Web.Html.Models;
    using System;
    using System.Data.SqlClient;
    using System.IO;
    using System.Linq;
    using System.Security.Principal;
    using System.Web;
    using System.Web.Http;
    using System.Web.Management;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Profile;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.WebPages;
    using Trirand.Web.Mvc;
    
    #line 2 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
    using System.Web.Helpers;
    
    #line default
    #line hidden
    
    #line 3 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
    using System.Web.Mvc;
    
    #line default
    #line hidden
    
    #line 4 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
    using System.Web.Mvc.Ajax;
    
    #line default
    #line hidden
    
    #line 5 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
    using System.Web.Mvc.Html;
    
    #line default
    #line hidden
    
    #line 6 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
    using System.Web.Routing;
    
    #line default
    #line hidden
    
    #line 1 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
    using LocalResources.Administration;
    using AdUserGroups = LocalResources.Administration.AdUserGroups;
    
    #line default
    #line hidden
    
    #line 2 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
    
    #line default
    #line hidden
    
    #line 3 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
    
    #line default
    #line hidden
    
    #line 4 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
    
    #line default
    #line hidden
    
    #line 5 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
    using Requestor.Domain.Model.Enumerations;
    
    #line default
    #line hidden
    
    #line 6 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
    
    #line default
    #line hidden
    
    #line 7 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
    using RequestorWebMVC;
    
    #line default
    #line hidden
    using System;
    using System.Linq;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using Trirand.Web.Mvc;
    
    #line 8 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
    using RequestorWebMVC.Areas.Admin.Models;

#line default
#line hidden
    using RequestorWebMVC.Models;
    
    #line 9 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
    using RequestorWebMVC;
    
    #line default
    #line hidden
    
    #line 10 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
    using RequestorWebMVC.Models;
    
    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Admin/Views/AdUserGroups/_AdUserGroupsList.cshtml")]
    public class _Page_Areas_Admin_Views_AdUserGroups__AdUserGroupsList_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Areas.Admin.Models.AdUserGroupsListModel>
    {
        public _Page_Areas_Admin_Views_AdUserGroups__AdUserGroupsList_cshtml()
        {
        }
        protected RequestorWebMVC.global_asax ApplicationInstance
        {
            get
            {
                return ((RequestorWebMVC.global_asax)(Context.ApplicationInstance));
            }
        }
        public override void Execute()
        {
WriteLiteral("\r\n");

            
            #line 11 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
Write(Html.HiddenFor(m => m.GroupId, new { id = "hiddenGroupId" }));
            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n<table");

WriteLiteral(" id=\"jqGridAdUserGroups\"");

WriteLiteral("></table>\r\n<div");

WriteLiteral(" id=\"jqGridAdUserGroupsPager\"");

WriteLiteral("></div>\r\n\r\n<div");

WriteLiteral(" id=\"dialogSetupAdUserGroupType\"");

WriteLiteral(" class=\"hidden\"");

WriteAttribute("title", Tuple.Create(" title=\"", 312), Tuple.Create("\"", 401)
, Tuple.Create(Tuple.Create("", 320), Tuple.Create<System.Object, System.Int32>(AdUserGroups.Index.DialogSetupAdUserGroupTypeTitle
, 320), false)
);

WriteLiteral(">\r\n    <form");

WriteLiteral(" class=\"form-horizontal\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n            <div");

WriteLiteral(" class=\"col-md-offset-1 col-sm-11 radio\"");

WriteLiteral(">\r\n                <label>");

            
            #line 36 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
                  Write(Html.RadioButton("AdUserGrouType", "0", true, new { id = "RbTypeNotSpecified" }));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 36 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
                                                                                                                           Write(AdUserGroups.Index.TypeNotSpecified);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n                <div");

WriteLiteral(" class=\"help-block\"");

WriteLiteral(">\r\n                    <i");

WriteLiteral(" class=\"fa fa-info-circle\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i> ");

            
            #line 38 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
                                                                                Write(AdUserGroups.Index.TypeNotSpecifiedInfo);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </div>\r\n            </div>\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n            <div");

WriteLiteral(" class=\"col-md-offset-1 col-sm-11 radio\"");

WriteLiteral(">\r\n                <label>");

            
            #line 43 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
                  Write(Html.RadioButton("AdUserGrouType", "1", new { id = "RbTypeOperator" }));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 43 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
                                                                                                  Write(AdUserGroups.Index.TypeOperatorGroup);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n                <div");

WriteLiteral(" class=\"help-block\"");

WriteLiteral(">\r\n                    <i");

WriteLiteral(" class=\"fa fa-info-circle\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i> ");

            
            #line 45 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
                                                                                Write(AdUserGroups.Index.TypeOperatorGroupInfo);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </div>\r\n            </div>\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n            <div");

WriteLiteral(" class=\"col-md-offset-1 col-sm-11 radio\"");

WriteLiteral(">\r\n                <label>");

            
            #line 50 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
                  Write(Html.RadioButton("AdUserGrouType", "2", new { id = "RbTypeInternal" }));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 50 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
                                                                                                  Write(AdUserGroups.Index.TypeInternalGroup);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n                <div");

WriteLiteral(" class=\"help-block\"");

WriteLiteral(">\r\n                    <i");

WriteLiteral(" class=\"fa fa-info-circle\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i> ");

            
            #line 52 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
                                                                                Write(AdUserGroups.Index.TypeInternalGroupInfo);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </div>\r\n            </div>\r\n        </div>\r\n    </form>\r\n</div>\r\n\r\n<div");

WriteLiteral(" id=\"dialogSetupAdUserGroupTypeSuccess\"");

WriteLiteral(" class=\"hidden\"");

WriteAttribute("title", Tuple.Create(" title=\"", 2069), Tuple.Create("\"", 2158)
, Tuple.Create(Tuple.Create("", 2077), Tuple.Create<System.Object, System.Int32>(AdUserGroups.Index.DialogSetupAdUserGroupTypeTitle
, 2077), false)
);

WriteLiteral(">\r\n    <form");

WriteLiteral(" class=\"form-horizontal\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n            <label");

WriteLiteral(" class=\"col-md-1 control-label\"");

WriteLiteral(">\r\n                <span");

WriteLiteral(" class=\"valid-success\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-check-circle-o fa-2x\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i></span>\r\n            </label>\r\n            <div");

WriteLiteral(" class=\"col-md-11\"");

WriteLiteral(">\r\n                <p");

WriteLiteral(" class=\"form-control-static\"");

WriteLiteral("><span");

WriteLiteral(" class=\"valid-success\"");

WriteLiteral(">");

            
            #line 78 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
                                                                                                     Write(AdUserGroups.Index.TypeChangedSuccess);

            
            #line default
            #line hidden
WriteLiteral("</span></p>\r\n            </div>\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n            <div");

WriteLiteral(" class=\"col-md-offset-1 col-sm-11 form-control-static\"");

WriteLiteral(">\r\n                <i");

WriteLiteral(" class=\'fad fa-users-class\'");

WriteLiteral(" aria-hidden=\'true\'");

WriteLiteral("></i> <span");

WriteLiteral(" id=\"lbType\"");

WriteLiteral("></span>\r\n            </div>\r\n        </div>\r\n        <div");

WriteLiteral(" id=\"divErrors\"");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n            <div");

WriteLiteral(" class=\"col-md-offset-1 col-sm-11 form-control-static\"");

WriteLiteral(">\r\n                <span");

WriteLiteral(" id=\"spanErrors\"");

WriteLiteral(" class=\"valid-error\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-exclamation-triangle\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i> ");

            
            #line 90 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
                                                                                        Write(AdUserGroups.AdUserGroupDetail.ErrorsCountInfo);

            
            #line default
            #line hidden
WriteLiteral(" <span");

WriteLiteral(" id=\"lbErrorsCount\"");

WriteLiteral("></span></span>\r\n                <span");

WriteLiteral(" id=\"spanOk\"");

WriteLiteral(" class=\"valid-success\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-check-square\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i> ");

            
            #line 91 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
                                                                               Write(AdUserGroups.AdUserGroupDetail.ErrorsCountInfo);

            
            #line default
            #line hidden
WriteLiteral(" 0</span>\r\n            </div>\r\n        </div>\r\n    </form>\r\n</div>\r\n\r\n<script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(">\r\n\r\n    $(document).ready(function () {\r\n        var selectTypes = \":");

            
            #line 97 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
                      Write(Html.Raw(GlobalResources.Global.All));

            
            #line default
            #line hidden
WriteLiteral(";");

            
            #line 97 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
                                                             Write((int)Requestor.Domain.Model.Enumerations.AdUserGroupTypeEnum.NotSpecified);

            
            #line default
            #line hidden
WriteLiteral(":");

            
            #line 97 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
                                                                                                                       Write(Html.Raw(AdUserGroups.Index.TypeNotSpecified));

            
            #line default
            #line hidden
WriteLiteral(";");

            
            #line 97 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
                                                                                                                                                       Write((int)Requestor.Domain.Model.Enumerations.AdUserGroupTypeEnum.OperatorGroup);

            
            #line default
            #line hidden
WriteLiteral(":");

            
            #line 97 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
                                                                                                                                                                                                    Write(Html.Raw(AdUserGroups.Index.TypeOperatorGroup));

            
            #line default
            #line hidden
WriteLiteral(";");

            
            #line 97 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
                                                                                                                                                                                                                                                 Write((int)Requestor.Domain.Model.Enumerations.AdUserGroupTypeEnum.InternalGroup);

            
            #line default
            #line hidden
WriteLiteral(":");

            
            #line 97 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
                                                                                                                                                                                                                                                                                                                Write(Html.Raw(AdUserGroups.Index.TypeInternalGroup));

            
            #line default
            #line hidden
WriteLiteral("\";\r\n        var emptyDataDiv = $(\"<div style=\'padding:5px;\' class=\'hidden\'><span>");

            
            #line 98 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
                                                                                        Write(Html.Raw(GlobalResources.Global.NotFound));

            
            #line default
            #line hidden
WriteLiteral("</span></div>\");\r\n\r\n        $(\"#jqGridAdUserGroups\").jqGrid({\r\n            url: \'");

            
            #line 100 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
             Write(Url.Action("AdUserGroupsData", new { id = Model.GroupId }));

            
            #line default
            #line hidden
WriteLiteral(@"',
            mtype: ""GET"",
            styleUI: 'Bootstrap',
            datatype: ""json"",
            colModel: [
              { label: '<center>");

            
            #line 103 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
                                                                             Write(AdUserGroups.Index.Title);

            
            #line default
            #line hidden
WriteLiteral("</center>\', name: \'Name\', index: \'Name\', width: 80, formatter: formatLinkToDetail," +
" search: true },\r\n              { label: \'<center>");

            
            #line 104 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
                                                                               Write(AdUserGroups.Index.Domain);

            
            #line default
            #line hidden
WriteLiteral(@"</center>', name: 'Domain', index: 'Domain', width: 80, search: true, align: ""center"" },
              { label: '<center><i class=""fad fa-users-class"" aria-hidden=""true""></i> ");

            
            #line 105 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
                                                                                Write(AdUserGroups.Index.Type);

            
            #line default
            #line hidden
WriteLiteral("</center>\', name: \'Type\', index: \'Type\', width: 30, formatter: formatType, search:" +
" true, stype: \'select\', searchoptions: { sopt: [\'eq\'], value: selectTypes }, al" +
"ign: \"center\" },\r\n              { label: \'<center>");

            
            #line 106 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
                                                                               Write(AdUserGroups.Index.UsersCount);

            
            #line default
            #line hidden
WriteLiteral("</center>\', name: \'UsersCount\', index: \'UsersCount\', width: 30, formatter: fo" +
"rmatLinkToDetail, search: false, align: \"center\" },\r\n              { label:" +
" \'<center>");

            
            #line 107 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
                                                                                Write(AdUserGroups.Index.NestedGroupsCount);

            
            #line default
            #line hidden
WriteLiteral("</center>\', name: \'NestedGroupsCount\', index: \'NestedGroupsCount\', width: 30, for" +
"matter: formatLinkToDetail, search: false, align: \"center\" },\r\n              { " +
"label: \'<center>");

            
            #line 108 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
                                                                                Write(AdUserGroups.Index.ErrorsCount);

            
            #line default
            #line hidden
WriteLiteral("</center>\', name: \'ErrorsCount\', index: \'ErrorsCount\', width: 30, formatter: for" +
"matError, search: false, align: \"center\" },\r\n              { label: \'<center>");

            
            #line 109 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
                                                                                Write(GlobalResources.Global.Actions);

            
            #line default
            #line hidden
WriteLiteral("</center>\', name: \"actions\", width: 60, fixed: true, formatter: formatActions, sea" +
"rch: false, sortable: false, title: false, align: \"center\" },\r\n            ],\r\n" +
"            shrinkToFit: true,\r\n            sortname: \'Name\',\r\n            a" +
"utowidth: true,\r\n            height: \'auto\',\r\n            rowNum: 20,\r\n       " +
"     scrollOffset: 0,\r\n            rowList: [10, 20, 50, 100, 200],\r\n           " +
" viewrecords: true,\r\n            loadComplete: function (data) {\r\n" +
"                var ts = this;\r\n                if (ts.p.reccount === 0) {\r\n" +
"                    $(this).hide();\r\n                    emptyDataDiv.show();\r\n" +
"                } else {\r\n                    $(this).show();\r\n" +
"                    emptyDataDiv.hide();\r\n                }\r\n            },\r\n" +
"            pager: \"#jqGridAdUserGroupsPager\",\r\n            //loadonce: true, //local\r\n" +
"        });\r\n\r\n        emptyDataDiv.insertAfter($(\"#jqGridAdUserGroups\").parent());\r\n\r\n" +
"        $(\"#jqGridAdUserGroups\").jqGrid(\'filterToolbar\');\r\n\r\n" +
"        function formatLinkToDetail(cellValue, options, rowObject){\r\n" +
"            var html = \"<a href=\'\" + RQ_URL + \"/Admin/AdUserGroups/AdUserGroupDetail/\" + rowObject.Id + \"\'>\" + $(\'<div/>\').text(cellValue).html() + \"</a>\";\r\n" +
"            return html;\r\n        }\r\n\r\n\r\n\r\n" +
"        function formatActions(cellValue, options, rowObject) {\r\n" +
"            var actionHtml = \"<a data-toggle=\'tooltip\' class=\'setupAdUserGroupTypeLink black\' title=\'");

            
            #line 151 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
                                                                                                      Write(AdUserGroups.Index.SetType);

            
            #line default
            #line hidden
WriteLiteral("' data-id='\" + rowObject.Id + \"' data-type='\" + rowObject.Type + \"' href='\" + RQ_U" +
"RL + \"/Admin/AdUserGroups/AdUserGroupDetail/\" + rowObject.Id + \"'><i class=\'fad f" +
"a-users-class\' aria-hidden=\'true\'></i></a>&nbsp;&nbsp;\";\r\n            actionHtml " +
"+= \"<a data-toggle=\'tooltip\' title=\'");

            
            #line 152 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
                                                                 Write(GlobalResources.Global.Detail);

            
            #line default
            #line hidden
WriteLiteral("\' class=\'preview\' href=\'\" + RQ_URL + \"/Admin/AdUserGroups/AdUserGroupDetail/\" + " +
"rowObject.Id + \"\'><i class=\'fa fa-search\' aria-hidden=\'true\'></i></a>\";\r\n        " +
"    return actionHtml;\r\n        }\r\n\r\n        function formatType(cellValue, opt" +
"ions, rowObject) {\r\n            var actionHtml = \'<span title=\"");

            
            #line 157 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
                                             Write(AdUserGroupTypeEnum.NotSpecified.GetDisplayName());

            
            #line default
            #line hidden
WriteLiteral("\"><i class=\"fa fa-question-circle\" aria-hidden=\"true\"></i></span>\';\r\n            s" +
"witch (cellValue)\r\n            {\r\n                case ");

            
            #line 159 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
                Write((int)Requestor.Domain.Model.Enumerations.AdUserGroupTypeEnum.OperatorGroup);

            
            #line default
            #line hidden
WriteLiteral(":\r\n                    actionHtml = \'<span title=\"");

            
            #line 160 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
                                             Write(AdUserGroupTypeEnum.OperatorGroup.GetDisplayName());

            
            #line default
            #line hidden
WriteLiteral("\"><i class=\"fad fa-user-headset\" aria-hidden=\"true\"></i></span>\';\r\n                  " +
"  break;\r\n                case ");

            
            #line 162 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
                Write((int)Requestor.Domain.Model.Enumerations.AdUserGroupTypeEnum.InternalGroup);

            
            #line default
            #line hidden
WriteLiteral(":\r\n                    actionHtml = \'<span title=\"");

            
            #line 163 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
                                             Write(AdUserGroupTypeEnum.InternalGroup.GetDisplayName());

            
            #line default
            #line hidden
WriteLiteral("\"><i class=\"fa fa-user\" aria-hidden=\"true\"></i></span>\';\r\n                    b" +
"reak;\r\n            }\r\n\r\n            return actionHtml;\r\n        }\r\n\r\n        fu" +
"nction formatError(cellValue, options, rowObject) {\r\n            var html = " +
"\'<span class=\"valid-success\">\' + cellValue + \'</span>\';\r\n            if (cel" +
"lValue > 0) html = \'<span class=\"valid-error\">\' + cellValue + \'</span>\';\r\n   " +
"         return html;\r\n        }\r\n\r\n        $(\'#jqGridAdUserGroups\').on(\"click" +
"\", \".setupAdUserGroupTypeLink\", function (e) {\r\n            e.preventDefault" +
"();\r\n\r\n            var id = $(this).data(\'id\');\r\n            var type = $(thi" +
"s).data(\'type\');\r\n\r\n            switch (type) {\r\n                case ");

            
            #line 183 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
                Write((int)Requestor.Domain.Model.Enumerations.AdUserGroupTypeEnum.NotSpecified);

            
            #line default
            #line hidden
WriteLiteral(":\r\n                    $(\'#RbTypeNotSpecified\').prop(\'checked\', true);\r\n              " +
"      break;\r\n                case ");

            
            #line 186 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
                Write((int)Requestor.Domain.Model.Enumerations.AdUserGroupTypeEnum.OperatorGroup);

            
            #line default
            #line hidden
WriteLiteral(":\r\n                    $(\'#RbTypeOperator\').prop(\'checked\', true);\r\n               " +
"     break;\r\n                case ");

            
            #line 189 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
                Write((int)Requestor.Domain.Model.Enumerations.AdUserGroupTypeEnum.InternalGroup);

            
            #line default
            #line hidden
WriteLiteral(":\r\n                    $(\'#RbTypeInternal\').prop(\'checked\', true);\r\n              " +
"      break;\r\n            }\r\n\r\n            $(\"#dialogSetupAdUserGroupType\").dialo" +
"g({\r\n                buttons: [\r\n                    {\r\n                  " +
"      text: \"");

            
            #line 195 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
                         Write(Html.Raw(AdUserGroups.Index.Setup));

            
            #line default
            #line hidden
WriteLiteral("\",\r\n                        click: function () {\r\n                            v" +
"ar selectedType = $(\"input[name=\'AdUserGrouType\']:checked\").val();\r\n\r\n      " +
"                      $(this).dialog(\"close\");\r\n                            O" +
"nAjaxBegin(Localization_Saving);\r\n\r\n                            $.post(\r\n        " +
"                        RQ_URL + \'/Admin/AdUserGroups/SetupAdUserGroupType\'," +
"\r\n                                {\r\n                                    id: " +
"id,\r\n                                    type: selectedType\r\n                 " +
"               },\r\n                                function (data) {\r\n        " +
"                        },\r\n                                \"json\"\r\n            " +
"                )\r\n                                .fail(function (error) { alert" +
"(error.responseText); })\r\n                                .done(function (resul" +
"t) {\r\n                                    if (!result.success) {\r\n              " +
"                          alert(\"");

            
            #line 214 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
                                                        Write(Html.Raw(AdUserGroups.Index.SetTypeError));

            
            #line default
            #line hidden
WriteLiteral("\");\r\n                                    }\r\n" +
"                                    else {\r\n" +
"                                        ShowAdUserGroupTypeSetupSuccess(id, result.groupType, result.groupTypeName, result.errorsCount);\r\n" +
"                                    }\r\n                                })\r\n" +
"                                .always(function () { OnAjaxComplete(); })\r\n" +
"                        }\r\n                    },\r\n                    {\r\n" +
"                        text: \"");

            
            #line 222 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
                         Write(GlobalResources.Global.Cancel);

            
            #line default
            #line hidden
WriteLiteral("\",\r\n                        click: function () {\r\n                            $(this" +
").dialog(\"close\");\r\n                        }\r\n                    }\r\n         " +
"       ]\r\n            });\r\n\r\n            $(\"#dialogSetupAdUserGroupType\").dial" +
"og(\"open\");\r\n        });\r\n\r\n        function ShowAdUserGroupTypeSetupSuccess(gr" +
"oupId, groupType, groupTypeName, errorsCount) {\r\n            $(\'#lbType\').tex" +
"t(groupTypeName);\r\n            if (groupType == 0) $(\'#divErrors\').hide();\r\n   " +
"         else {\r\n                $(\'#divErrors\').show();\r\n                if" +
" (errorsCount == 0) {\r\n                    $(\'#spanErrors\').hide();\r\n           " +
"         $(\'#spanOk\').show();\r\n                }\r\n                else {\r\n        " +
"            $(\'#spanErrors\').show();\r\n                    $(\'#spanOk\').hide();" +
"\r\n                    $(\'#lbErrorsCount\').text(errorsCount);\r\n                }\r" +
"\n            }\r\n\r\n            $(\"#dialogSetupAdUserGroupTypeSuccess\").dialog({" +
"\r\n                    buttons: [\r\n                        {\r\n                 " +
"           text: \"");

            
            #line 260 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
                             Write(Html.Raw(AdUserGroups.Index.CloseAndShowGroup));

            
            #line default
            #line hidden
WriteLiteral("\",\r\n                            click: function () {\r\n                         " +
"       window.location.href = RQ_URL + \"/Admin/AdUserGroups/AdUserGroupDetail" +
"/\" + groupId;\r\n                            }\r\n                        },\r\n     " +
"                   {\r\n                            text: \"");

            
            #line 265 "..\..\Areas\Admin\Views\AdUserGroups\_AdUserGroupsList.cshtml"
                             Write(Html.Raw(GlobalResources.Global.Close));

            
            #line default
            #line hidden
WriteLiteral("\",\r\n                            click: function () {\r\n                         " +
"       window.location.reload();                                \r\n               " +
"             }\r\n                        }\r\n                    ]\r\n               " +
" });\r\n\r\n            $(\"#dialogSetupAdUserGroupTypeSuccess\").dialog(\"open\");\r" +
"\n        }\r\n\r\n        $(\"#dialogSetupAdUserGroupType\").dialog({\r\n            autoO" +
"pen: false,\r\n            modal: true,\r\n            resizable: false,\r\n      " +
"      width: 600,\r\n        });\r\n\r\n        $(\"#dialogSetupAdUserGroupTypeSucces" +
"s\").dialog({\r\n            autoOpen: false,\r\n            modal: true,\r\n         " +
"   resizable: false,\r\n            closeOnEscape: false,\r\n            dialog" +
"Class: \'no-close\',\r\n            width: 500,\r\n        });\r\n    });\r\n</script>");

        }
    }
}
#pragma warning restore 1591

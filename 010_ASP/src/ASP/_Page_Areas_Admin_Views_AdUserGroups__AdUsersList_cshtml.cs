/*
 * Renders the user list for one AD user group in the admin area. It writes two hidden inputs
 * holding the group id and the role-info flag, an empty table with a pager, and a script that
 * turns them into a jqGrid filled by GET requests to the UsersData action. Server values are
 * written into the script as it is emitted: localized filter options, the flag, the data URL and
 * the column labels. RoleOrder drives both the role filter options and the cases in formatRole, so
 * the two list the same roles in the same order. The client formatters HTML-encode cell text and
 * URL-encode the provider key before putting them into links.
 */
using System.Web.Mvc.Html;
using Requestor.Application.Core.Localization;
using Requestor.Application.Core.Roles;

namespace ASP {
    public class _Page_Areas_Admin_Views_AdUserGroups__AdUsersList_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Areas.Admin.Models.AdUserGroupsListModel> {
        /// <summary>
        /// The order here sets the order of the role filter dropdown entries and of the generated
        /// switch cases in formatRole.
        /// </summary>
        private static readonly RolesEnum[] RoleOrder = { RolesEnum.EndUser, RolesEnum.SmartUser, RolesEnum.Operator, RolesEnum.SuperOperator, RolesEnum.Administrator };

        public _Page_Areas_Admin_Views_AdUserGroups__AdUsersList_cshtml() {
        }
        /// <summary>
        /// The cast throws InvalidCastException if the running application object is not
        /// global_asax.
        /// </summary>
        protected RequestorWebMVC.global_asax ApplicationInstance {
            get {
                return ((RequestorWebMVC.global_asax)(this.Context.ApplicationInstance));
            }
        }
        public override void Execute() {
WriteLiteral("\r\n");

Write(Html.HiddenFor(m => m.GroupId, new { id = "hiddenGroupId" }));

WriteLiteral("\r\n");

Write(Html.HiddenFor(m => m.ShowRoleInfo, new { id = "hiddenShowRoleInfo" }));

WriteLiteral("\r\n\r\n<table");

WriteLiteral(" id=\"jqGridUsers\"");

WriteLiteral("></table>\r\n<div");

WriteLiteral(" id=\"jqGridUsersPager\"");

WriteLiteral("></div>\r\n\r\n<script");

WriteLiteral(" type=\"text/javascript\"");

// selectRoles is a jqGrid select value string of value:label pairs joined by ';'. The first pair
// has an empty value, meaning no filter, and -1 selects users without a role.
WriteLiteral(">\r\n\r\n    $(document).ready(function () {\r\n\r\n        var selectRoles = \":");

            
            #line 37 "..\..\Areas\Admin\Views\AdUserGroups\_AdUsersList.cshtml"
                                                                                               Write(GlobalResources.Global.All);

            
            #line default
            #line hidden
WriteLiteral(@";-1:");

Write(ModelResources.Administration.UsersJqGridModel.WithoutRole);

// Each role adds ";<int>:<abbrev>", so a role whose value is 3 and abbreviation is X adds ";3:X".
foreach (var role in RoleOrder)
{
    WriteLiteral(";");
    Write((int)role);
    WriteLiteral(":");
    Write(RolesR.RoleEnum2Abbrev(role));
}

// The ERROR and OK values must match the exact strings that formatRoleState compares against, or
// the filter and the icons disagree.
WriteLiteral("\";\r\n        var selectRoleStates = \":");

// Html.Raw emits the resource text unencoded, while plain Write HTML-encodes its argument.
Write(Html.Raw(GlobalResources.Global.All));

WriteLiteral(";ERROR:");

Write(Html.Raw(LocalResources.Administration.AdUserGroups.AdUserGroupDetail.RoleError));

WriteLiteral(";OK:");

Write(Html.Raw(LocalResources.Administration.AdUserGroups.AdUserGroupDetail.RoleOk));

WriteLiteral("\";\r\n        var showRoleInfo = ");

// Written as a bare JavaScript boolean literal so that hidden: !showRoleInfo evaluates correctly.
Write(Model.ShowRoleInfo ? "true" : "false");

WriteLiteral(";\r\n\r\n        $(\"#jqGridUsers\").jqGrid({\r\n            url: \'");

            
            #line 28 "..\..\Areas\Admin\Views\AdUserGroups\_AdUsersList.cshtml"
             // The route value puts the group id into the URL, and jqGrid appends its own paging,
             // sorting and filter parameters to each GET.
             Write(Url.Action("UsersData", new { id = Model.GroupId }));

            
            #line default
            #line hidden
WriteLiteral("',\r\n            mtype: \"GET\",\r\n            styleUI: 'Bootstrap',\r\n            datatype: \"json\",\r\n            colModel: [\r\n" +
"              { label: ' ', name: 'Avatar', formatter: formatAvatar, width: 55, fixed: true, search: false, sortable: false},\r\n" +
"              { label: '<center>");

            
            #line 33 "..\..\Areas\Admin\Views\AdUserGroups\_AdUsersList.cshtml"
                         Write(LocalResources.Administration.AdUserGroups.AdUserGroupDetail.UserName);

            
            #line default
            #line hidden
WriteLiteral("</center>', name: \'UserName\', index: \'UserName\', formatter: formatUserName, width:" +
" 100, search: true },\r\n              { label: \'<center>");

            
            #line 34 "..\..\Areas\Admin\Views\AdUserGroups\_AdUsersList.cshtml"
             Write(LocalResources.Administration.AdUserGroups.AdUserGroupDetail.Name);

            
            #line default
            #line hidden
WriteLiteral("</center>', name: \'FullName\', index: \'FullName\', formatter: formatText, width: 100, search: true },\r\n      " +
"        { label: \'<center>");

            
            #line 35 "..\..\Areas\Admin\Views\AdUserGroups\_AdUsersList.cshtml"
                     Write(LocalResources.Administration.AdUserGroups.AdUserGroupDetail.Email);

            
            #line default
            #line hidden
WriteLiteral("</center>\', name: \'Email\', index: \'Email\', formatter: formatText, width: 100, search: true },\r\n        " +
"      { label: \'<center>");

Write(LocalResources.Administration.AdUserGroups.AdUserGroupDetail.RoleState);

// The RoleState column is hidden when ShowRoleInfo is false, and its toolbar filter is a select
// that allows only equality against selectRoleStates.
WriteLiteral("</center>', name: 'RoleState', index: 'RoleState', width: 60, formatter: formatRoleState, search: true, sortable: false, " +
"stype: 'select', searchoptions: { sopt: ['eq'], value: selectRoleStates }, align: \"center\", hidden: !showRoleInfo },\r\n" +
"              { label: '<center>");

            
            #line 36 "..\..\Areas\Admin\Views\AdUserGroups\_AdUsersList.cshtml"
                     Write(LocalResources.Administration.AdUserGroups.AdUserGroupDetail.Role);

            
            #line default
            #line hidden
// The index 'Role' is the name jqGrid uses for this column in requests, while cell values come
// from the HighestRoleInt field.
WriteLiteral("</center>', name: 'HighestRoleInt', index: 'Role', width: 75, formatter: formatRole, search: true, sortable: false, " +
"stype: 'select', searchoptions: { sopt: ['eq'], value: selectRoles } },\r\n" +
"              { label: '<center>");

            
            #line 38 "..\..\Areas\Admin\Views\AdUserGroups\_AdUsersList.cshtml"
                     Write(GlobalResources.Global.Actions);

            
            #line default
            #line hidden
// encodeKey also replaces apostrophes, because encodeURIComponent leaves them unencoded and the
// hrefs it feeds are single-quoted. filterToolbar must run after the grid is created, since it
// attaches to that grid.
WriteLiteral("</center>', name: \"actions\", width: 60, fixed: true, formatter: formatActions, search: false, sortable: false, title: false, align: \"center\" },\r\n" +
"            ],\r\n" +
"            shrinkToFit: true,\r\n" +
"            sortname: 'UserName',\r\n" +
"            autowidth: true,\r\n" +
"            height: 'auto',\r\n" +
"            rowNum: 20,\r\n" +
"            scrollOffset: 0,\r\n" +
"            rowList: [10, 20, 50, 100, 200],\r\n" +
"            viewrecords: true,\r\n" +
"            pager: \"#jqGridUsersPager\",\r\n" +
"            //loadonce: true, //local\r\n" +
"        });\r\n" +
"\r\n" +
"        $(\"#jqGridUsers\").jqGrid('filterToolbar');\r\n" +
"    });\r\n" +
"\r\n" +
"    function formatAvatar(cellValue, options, rowObject){\r\n" +
"        return cellValue;\r\n" +
"    }\r\n" +
"\r\n" +
"    function encodeText(value) {\r\n" +
"        return value == null ? '' : $('<div/>').text(String(value)).html();\r\n" +
"    }\r\n" +
"\r\n" +
"    function encodeKey(value) {\r\n" +
"        return encodeURIComponent(value == null ? '' : String(value)).replace(/'/g, '%27');\r\n" +
"    }\r\n" +
"\r\n" +
"    function formatText(cellValue, options, rowObject) {\r\n" +
"        return encodeText(cellValue);\r\n" +
"    }\r\n" +
"\r\n" +
"    function formatUserName(cellValue, options, rowObject) {\r\n" +
"        var actionHtml = \"<a href='\" + RQ_URL + \"/Account/User/\" + encodeKey(rowObject.UserProviderKey) + \"'>\" + encodeText(cellValue) + \"</a>\";\r\n" +
"        return actionHtml;\r\n" +
"    }\r\n" +
"\r\n" +
"    function formatActions(cellValue, options, rowObject) {\r\n" +
"        var actionHtml = \"<a data-toggle='tooltip' title='");

// The Edit text is HTML-encoded by Write before it lands inside the single-quoted title attribute.
Write(GlobalResources.Global.Edit);

WriteLiteral("' href='\" + RQ_URL + \"/Account/User/\" + encodeKey(rowObject.UserProviderKey) + \"' class='jqgrid-bootstrap-table-edit' ><i class=\\\"fa fa-pencil-square-o fa-lg\\\"></i></a>\";\r\n" +
"        return actionHtml;\r\n" +
"    }\r\n" +
"\r\n" +
"    function formatRoleState(cellValue, options, rowObject) {\r\n" +
"        var actionHtml = \"\";\r\n" +
"        if (cellValue == \"OK\") actionHtml = \"<span class='valid-success'><i class='fa fa-check-square' aria-hidden='true'></i></span>\";\r\n" +
"        else if (cellValue == \"ERROR\") actionHtml = \"<span class='valid-error'><i class='fa fa-exclamation-triangle' aria-hidden='true'></i></span>\";\r\n" +
"        return actionHtml ;\r\n" +
"    }\r\n" +
"\r\n" +
"    function formatRole(cellValue, options, rowObject) {\r\n" +
"        switch (rowObject.HighestRoleInt)\r\n" +
"        {\r\n" +
"            case ");

// Each pass writes "<int>: return '<span ...>';" and then a trailing "case ", which the literal
// after the loop completes with "null:". With an empty RoleOrder, only "case null:" would remain.
// The switch compares strictly, so HighestRoleInt must arrive as a number to match a case.
foreach (var role in RoleOrder)
{
    Write((int)role);
    WriteLiteral(":\r\n                return '<span title=\"");
    // The title shows the localized role name as a tooltip over the abbreviation.
    Write(Languages.GetText(role));
    WriteLiteral("\">");
    Write(RolesR.RoleEnum2Abbrev(role));
    WriteLiteral("</span>';\r\n\r\n            case ");
}

// A null HighestRoleInt renders as '-'.
WriteLiteral("null:\r\n                return '-';\r\n        }\r\n    }\r\n</script>\r\n");

        }
    }
}
#pragma warning restore 1591

/*
 * Renders the page where pending self-registrations are reviewed. It holds a jqGrid of users
 * waiting for approval, a toolbar of bulk actions, hidden confirmation dialogs and the inline
 * script that drives them. Execute writes markup and localized resource strings in output order.
 * The script loads grid rows by POST from the ApproveData action, keeps checked row ids in
 * selectedIds across page loads, and enables the toolbar only while that list is non-empty. Each
 * approve, reject or delete goes through a confirmation dialog that acts on the shared ids array,
 * posts it as JSON and, when the server reports success, clears selectedIds and reloads the grid.
 */
#pragma warning disable 1591
namespace ASP {
    using RequestorWebMVC;
    #line 1 "..\..\Views\Account\Approve.cshtml"
    using System;
    
    #line default
    #line hidden
    
    #line 2 "..\..\Views\Account\Approve.cshtml"
    using System.Data.Entity;
    
    #line default
    #line hidden
    using System.Linq;
    
    #line 3 "..\..\Views\Account\Approve.cshtml"
    
    #line default
    #line hidden
    using System.Net.Http;
    
    #line 4 "..\..\Views\Account\Approve.cshtml"
    using System.Web;
    
    #line default
    #line hidden
    using System.Web.Helpers;
    
    #line 5 "..\..\Views\Account\Approve.cshtml"
    using System.Web.Security;
    
    #line default
    #line hidden
    
    #line 6 "..\..\Views\Account\Approve.cshtml"
    using System.Web.UI;
    
    #line default
    #line hidden
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.WebPages;
    using Trirand.Web.Mvc;
    using Newtonsoft.Json;
    using Requestor.IoC;
    
    #line 8 "..\..\Views\Account\Approve.cshtml"
    using Requestor;
    
    #line default
    #line hidden
    
    #line 9 "..\..\Views\Account\Approve.cshtml"
    using System.Security.Cryptography;
    
    #line default
    #line hidden
    
    #line 10 "..\..\Views\Account\Approve.cshtml"
    
    #line default
    #line hidden
    
    #line 11 "..\..\Views\Account\Approve.cshtml"
    
    #line default
    #line hidden
    using Requestor.Domain.Enumerations;
    
    #line 12 "..\..\Views\Account\Approve.cshtml"
    
    #line default
    #line hidden
    
    #line 13 "..\..\Views\Account\Approve.cshtml"
    
    #line default
    #line hidden
    
    #line 14 "..\..\Views\Account\Approve.cshtml"
    using GlobalResources;
    
    #line default
    #line hidden
    
    #line 15 "..\..\Views\Account\Approve.cshtml"
    using LocalResources;
    
    #line default
    #line hidden
    
    #line 16 "..\..\Views\Account\Approve.cshtml"
    using ModelResources;
    
    #line default
    #line hidden
    using Requestor.Application.Core.Config;
    using Requestor.Application.Interfaces;
    using Requestor.Application.Security;
    using Requestor.Domain.Model;
    using RequestorWebMVC.Models;
    
    #line 416 "..\..\Views\Account\Approve.cshtml"
    using System.Security.Policy;
    
    #line default
    #line hidden
    
    /// <summary>
    /// A view whose model type is UsersWaitingForApprovalJqGrid; the code below never reads Model,
    /// because the grid fetches its rows over AJAX after the page has loaded.
    /// </summary>
    public class _Page_Views_Account_Approve_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.UsersWaitingForApprovalJqGrid> {
#line 245 "..\..\Views\Account\Approve.cshtml"
 
    /// <summary>
    /// Exposes the running HttpApplication as global_asax through a direct cast, which throws
    /// InvalidCastException if the application object is of another type.
    /// </summary>
    protected global_asax ApplicationInstance
    {
        get
        {
            return (global_asax)Context.ApplicationInstance;
        }
    }


    /// <summary>
    /// Writes the whole page in one pass, so the sequence of calls below is the sequence of the
    /// output, and moving a call moves its markup. WriteLiteral emits text unchanged, while Write
    /// HTML-encodes values that are not already HTML strings. That is why the resource texts are
    /// passed to Write.
    /// </summary>
    public override void Execute()
    {
        

#line default
#line hidden
        WriteLiteral("\r\n");
        
        #line 413 "..\..\Views\Account\Approve.cshtml"
  
    // The title comes from the localized Approve resources and is stored in ViewBag, where code
    // rendering later in the same request can read it.
    ViewBag.Title = LocalResources.Account.Approve.ApproveTitle;

#line default
#line hidden
        WriteLiteral("\r\n");
        // Supplies a "head" section whose only content is a line break, so the section is defined
        // without adding anything to the head.
        DefineSection("head", () => {
            WriteLiteral("\r\n");
        }
        );
        // The three toolbar buttons are rendered disabled. setToolbarAvailability in the script
        // enables them only once selectedIds holds at least one id, and it finds them through the
        // toolbarActions container; the click handlers find them by their ids.
        WriteLiteral("\r\n<div");
        WriteLiteral(" id=\"toolbarActions\"");
        WriteLiteral(" class=\"margin-bottom\"");
        WriteLiteral(">\r\n    <button");
        WriteLiteral(" id=\"btMultipleApprove\"");
        WriteLiteral(" class=\"btn btn-default\"");
        WriteLiteral(" type=\"button\"");
        WriteLiteral(" disabled><i");
        WriteLiteral(" class=\"fa fa-thumbs-up\"");
        WriteLiteral(" aria-hidden=\"true\"");
        WriteLiteral("></i> ");
        
        #line 419 "..\..\Views\Account\Approve.cshtml"
                                                                                            // Write encodes the localized label, so markup
                                                                                            // characters in the resource text show as text next
                                                                                            // to the icon.
                                                                                            Write(LocalResources.Account.Approve.ApproveMarked);

#line default
#line hidden
        WriteLiteral("</button>\r\n    <button");
        WriteLiteral(" id=\"btMultipleReject\"");
        WriteLiteral(" class=\"btn btn-default\"");
        WriteLiteral(" type=\"button\"");
        WriteLiteral(" disabled><i");
        WriteLiteral(" class=\"fa fa-thumbs-down\"");
        WriteLiteral(" aria-hidden=\"true\"");
        WriteLiteral("></i> ");
        
        #line 420 "..\..\Views\Account\Approve.cshtml"
                                                                                            Write(LocalResources.Account.Approve.RejectMarked);

#line default
#line hidden
        WriteLiteral("</button>\r\n    <button");
        WriteLiteral(" id=\"btMultipleDelete\"");
        WriteLiteral(" class=\"btn btn-default\"");
        WriteLiteral(" type=\"button\"");
        WriteLiteral(" disabled><i");
        WriteLiteral(" class=\"fa fa-trash\"");
        WriteLiteral(" aria-hidden=\"true\"");
        WriteLiteral("></i> ");
        
        #line 421 "..\..\Views\Account\Approve.cshtml"
                                                                                           Write(LocalResources.Account.Approve.DeleteMarked);

#line default
#line hidden
        WriteLiteral("</button>\r\n</div>\r\n\r\n<div");
        WriteLiteral(" id=\"dialog-confirm-reject\"");
        // The title value goes through WriteAttribute with its literal flag set to false, so the
        // localized text is encoded before it lands between the quotes. The div carries the hidden
        // class and is shown only as a jQuery UI dialog when a single row's reject link is
        // clicked.
        WriteAttribute("title", Tuple.Create(" title=\"", 852), Tuple.Create("\"", 902)
        , Tuple.Create(Tuple.Create("", 860), Tuple.Create<System.Object, System.Int32>(LocalResources.Account.Approve.RejectUser
        , 860), false)
);
        WriteLiteral(" class=\"hidden\"");
        WriteLiteral(">\r\n    <p>\r\n");
        WriteLiteral("        ");
        
        #line 426 "..\..\Views\Account\Approve.cshtml"
   Write(LocalResources.Account.Approve.DoYouReallyWantToRejectUser);

#line default
#line hidden
        // Confirmation for deleting a single request; it shares one dialog setup with
        // dialog-confirm-deletes further down.
        WriteLiteral("\r\n    </p>\r\n</div>\r\n\r\n<div");
        WriteLiteral(" id=\"dialog-confirm-delete\"");
        WriteAttribute("title", Tuple.Create(" title=\"", 1050), Tuple.Create("\"", 1103)
        , Tuple.Create(Tuple.Create("", 1058), Tuple.Create<System.Object, System.Int32>(LocalResources.Account.Approve.DeleteRequest
        , 1058), false)
);
        WriteLiteral(" class=\"hidden\"");
        WriteLiteral(">\r\n    <p>\r\n");
        WriteLiteral("        ");
        
        #line 435 "..\..\Views\Account\Approve.cshtml"
   Write(LocalResources.Account.Approve.DoYouReallyWantToDeleteRequest);

#line default
#line hidden
        WriteLiteral("\r\n    </p>\r\n</div>\r\n\r\n<div");
        // Only bulk approval gets a confirmation dialog; approving a single row is a plain link to
        // the RegisterUser action built in formatActions.
        WriteLiteral(" id=\"dialog-confirm-approves\"");
        WriteAttribute("title", Tuple.Create(" title=\"", 1256), Tuple.Create("\"", 1308)
        , Tuple.Create(Tuple.Create("", 1264), Tuple.Create<System.Object, System.Int32>(LocalResources.Account.Approve.ApproveUsers
        , 1264), false)
);
        WriteLiteral(" class=\"hidden\"");
        WriteLiteral(">\r\n    <p>\r\n");
        WriteLiteral("        ");
        
        #line 443 "..\..\Views\Account\Approve.cshtml"
   Write(LocalResources.Account.Approve.DoYouReallyWantToApproveUsers);

#line default
#line hidden
        WriteLiteral("\r\n    </p>\r\n    <p>\r\n");
        WriteLiteral("        ");
        
        #line 446 "..\..\Views\Account\Approve.cshtml"
   Write(LocalResources.Account.Approve.EmailInvitationsWillBeSent);

#line default
#line hidden
        WriteLiteral("\r\n    </p>\r\n</div>\r\n\r\n<div");
        // Bulk reject confirmation; its Yes button runs the same handler as the single reject
        // dialog, calling approveOrReject with approve set to false.
        WriteLiteral(" id=\"dialog-confirm-rejects\"");
        WriteAttribute("title", Tuple.Create(" title=\"", 1546), Tuple.Create("\"", 1597)
        , Tuple.Create(Tuple.Create("", 1554), Tuple.Create<System.Object, System.Int32>(LocalResources.Account.Approve.RejectUsers
        , 1554), false)
);
        WriteLiteral(" class=\"hidden\"");
        WriteLiteral(">\r\n    <p>\r\n");
        WriteLiteral("        ");
        
        #line 454 "..\..\Views\Account\Approve.cshtml"
   Write(LocalResources.Account.Approve.DoYouReallyWantToRejectUsers);

#line default
#line hidden
        WriteLiteral("\r\n    </p>\r\n</div>\r\n\r\n<div");
        // Bulk delete confirmation, opened by the btMultipleDelete button.
        WriteLiteral(" id=\"dialog-confirm-deletes\"");
        WriteAttribute("title", Tuple.Create(" title=\"", 1747), Tuple.Create("\"", 1801)
        , Tuple.Create(Tuple.Create("", 1755), Tuple.Create<System.Object, System.Int32>(LocalResources.Account.Approve.DeleteRequests
        , 1755), false)
);
        WriteLiteral(" class=\"hidden\"");
        WriteLiteral(">\r\n    <p>\r\n");
        WriteLiteral("        ");
        
        #line 463 "..\..\Views\Account\Approve.cshtml"
   Write(LocalResources.Account.Approve.DoYouReallyWantToDeleteRequests);

#line default
#line hidden
        WriteLiteral("\r\n    </p>\r\n</div>\r\n\r\n\r\n<div");
        // Non-modal preview dialog; showPreviewDialog loads content into the inner div, and the
        // minimum size leaves room for the loading indicator before the response arrives.
        WriteLiteral(" id=\"dialog-preview\"");
        WriteAttribute("title", Tuple.Create(" title=\"", 1948), Tuple.Create("\"", 1987)
        , Tuple.Create(Tuple.Create("", 1956), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.Preview
        , 1956), false)
);
        WriteLiteral(" class=\"hidden\"");
        WriteLiteral(">\r\n    <div");
        WriteLiteral(" id=\"dialog-preview-content\"");
        WriteLiteral(" style=\"min-width: 600px; min-height: 200px;\"");
        WriteLiteral("></div>\r\n</div>\r\n\r\n");
        // Mount points for the grid and its pager; jqGrid builds its rows and paging controls
        // inside these two elements, matched by the ids used in the script.
        WriteLiteral("\r\n\r\n<table");
        WriteLiteral(" id=\"jqGridUsers\"");
        WriteLiteral("></table>\r\n<div");
        WriteLiteral(" id=\"jqGridUsersPager\"");
        WriteLiteral("></div>\r\n\r\n<script");
        WriteLiteral(" type=\"text/javascript\"");
        // Page-level script state: selectedIds holds every checked row id, kept across grid pages
        // and reloads, and ids holds the ids the next confirmed dialog will act on. Everything
        // inside the ready handler runs once the DOM is built, so the grid and dialogs can find
        // their elements.
        WriteLiteral(">\r\n    var pages = [];\r\n    var selectedIds = [];\r\n    var ids = [];\r\n\r\n    jQuery(document).ready(function () {\r\n\r\n        $(\"#jqGridUsers\").jqGrid({\r\n            url: \'");
        
        #line 482 "..\..\Views\Account\Approve.cshtml"
             // Url.Action with only an action name resolves to ApproveData on the controller that
             // rendered this page. The grid posts its paging and sorting parameters there and
             // expects JSON back.
             Write(Url.Action("ApproveData"));

#line default
#line hidden
        WriteLiteral("\',\r\n            mtype: \"POST\",\r\n            styleUI: \'Bootstrap\',\r\n            datatype: \"json\",\r\n            colModel: [\r\n              { name: \'Id\', index: \"Id\", hidden: true, key: true },\r\n              { label: \"");
        
        #line 488 "..\..\Views\Account\Approve.cshtml"
                   // The column shows the DateAdded field but sorts by the index DateAddUTC, the
                   // same name as sortname below, so the server receives DateAddUTC as the sort
                   // column. formatDateTime turns the value into locale text with moment's short
                   // date plus time with seconds.
                   Write(ModelResources.UsersWaitingForApprovalJqGrid.DateAdded);

#line default
#line hidden
        WriteLiteral("\", name: \'DateAdded\', index: \'DateAddUTC\', formatter: formatDateTime, width: 170, " +
"fixed: true },\r\n");
        
        #line 489 "..\..\Views\Account\Approve.cshtml"
                 // Read from the loaded configuration while rendering: only when SQL logon is by
                 // user name is a UserName column written into colModel; otherwise the array goes
                 // straight from DateAdded to FirstName. The emitted object ends with a comma so
                 // the next column follows correctly in the array syntax.
                 if (RequestorConfig.loadedConfig.AuthentificationModules.Sql.LogOnType == RequestorConfig.AuthentificationModulesConfig.SqlLoginTypeEnum.Username)
                {

#line default
#line hidden
        WriteLiteral(" ");
        WriteLiteral("{ label: \"");
        
        #line 490 "..\..\Views\Account\Approve.cshtml"
                                   Write(ModelResources.Administration.UsersJqGridModel.UserName);

#line default
#line hidden
        WriteLiteral("\", name: \'UserName\', width: 150 }, ");
        WriteLiteral(" ");
        
        #line 490 "..\..\Views\Account\Approve.cshtml"
                                                                                                    
                }

#line default
#line hidden
        // The FirstName, LastName and Email columns follow; the Email cell is built by
        // formatEmail.
        WriteLiteral("              { label: \"");
        
        #line 492 "..\..\Views\Account\Approve.cshtml"
                   Write(ModelResources.Administration.UsersJqGridModel.FirstName);

#line default
#line hidden
        WriteLiteral("\", name: \'FirstName\', width: 180 },\r\n              { label: \"");
        
        #line 493 "..\..\Views\Account\Approve.cshtml"
                   Write(ModelResources.Administration.UsersJqGridModel.LastName);

#line default
#line hidden
        WriteLiteral("\", name: \'LastName\', width: 180 },\r\n              { label: \"");
        
        #line 494 "..\..\Views\Account\Approve.cshtml"
                   Write(ModelResources.Administration.UsersJqGridModel.Email);

#line default
#line hidden
        // formatEmail, like the other formatters, is a function declaration inside the ready
        // handler. It is hoisted, so it is already defined when this options object is built above
        // its declaration.
        WriteLiteral("\", name: \'Email\', width: 180, formatter: formatEmail },\r\n              { label:" +
" \"");
        
        #line 495 "..\..\Views\Account\Approve.cshtml"
                   // The actions column has a fixed width, cannot be sorted and shows no cell
                   // tooltip; formatActions fills it with the approve, reject, preview and delete
                   // links.
                   Write(GlobalResources.Global.Actions);

#line default
#line hidden
        // Rows start sorted by DateAddUTC ascending, 20 per page. onSelectRow and onSelectAll pass
        // each row to selectRowEvent, which adds an id once when it is checked and removes it when
        // it is unchecked. For example, checking rows 5 and 9, then unchecking 5, leaves [9].
        // After each load, loadComplete re-checks rows listed in selectedIds, passing false so
        // onSelectRow stays silent, then refreshes the toolbar. formatEmail encodes the address
        // into a mailto link, returns an empty string for null, and appends a warning icon when
        // EmailConfirmed is falsy.
        WriteLiteral("\", name: \"actions\", width: 110, fixed: true, formatter: formatActions, sortable:" +
" false, title: false },\r\n            ],\r\n            shrinkToFit: true,\r\n            sor" +
"tname: \'DateAddUTC\',\r\n            sortorder: \'asc\',\r\n            autowidth: true,\r\n  " +
"          height: \'auto\',\r\n            rowNum: 20,\r\n            scrollOffset: 0,\r\n   " +
"         rowList: [10, 20, 50, 100, 200],\r\n            viewrecords: true,\r\n            autoencode: true,\r\n            mul" +
"tiselect: true,\r\n            multiboxonly: true,\r\n            pager: \"#jqGridUsersPager" +
"\",\r\n            onSelectRow: function (id, isSelected) {\r\n                selectRowEven" +
"t(id, isSelected);\r\n                //alert(selectedIds.join(\', \'));\r\n            },\r" +
"\n            onSelectAll: function (ids, isSelected) {\r\n                for (i = 0; i" +
" < ids.length; i++) {\r\n                    selectRowEvent(ids[i], isSelected)\r\n         " +
"       }\r\n                //alert(selectedIds.join(\', \'));\r\n            },\r\n         " +
"   loadComplete: function () {\r\n                for (var i = 0; i < selectedIds.length; i" +
"++) {\r\n                    $(this).jqGrid(\'setSelection\', selectedIds[i], false);\r\n     " +
"           }\r\n\r\n                setToolbarAvailability();\r\n            }\r\n        })" +
";\r\n\r\n        function formatDateTime(cellValue, options, rowObject) {\r\n            var" +
" dateTime = moment(cellValue);\r\n            return dateTime.format(\'l LTS\');\r\n        }" +
"\r\n\r\n        function formatEmail(cellValue, options, rowObject) {\r\n            var htm" +
"l = \"\";\r\n\r\n            if (cellValue != null) {\r\n                html = \'<a href=\"mailto" +
":\' + $.jgrid.htmlEncode(cellValue) + \'\">\' + $.jgrid.htmlEncode(cellValue) + \'</a>\';\r\n\r\n                if (!rowObject.EmailC" +
"onfirmed) {\r\n                    html += \' <i class=\"fa fa-exclamation-triangle\" aria-" +
"hidden=\"true\" title=\"");
        
        #line 555 "..\..\Views\Account\Approve.cshtml"
                                                                                                               Write(Html.Raw(GlobalResources.Global.UnverifiedEmail));

#line default
#line hidden
        WriteLiteral("\" style=\"color: gray;\"></i>\';\r\n                }\r\n            }\r\n\r\n       " +
"     return html;\r\n        }\r\n\r\n\r\n        function formatActions(cellValue, options" +
", rowObject) {\r\n            var actionHtml = \"<a class=\'jqgrid-bootstrap-table-edit\' dat" +
"a-toggle=\'tooltip\' title=\'");
        
        #line 564 "..\..\Views\Account\Approve.cshtml"
                                                                                                   // formatActions returns one HTML string per row.
                                                                                                   // Only the approve link navigates: its href is the
                                                                                                   // server-rendered RegisterUser URL with the row id
                                                                                                   // appended, so a row with Id 42 links to that URL
                                                                                                   // plus ?approveId=42. The reject, preview and delete
                                                                                                   // links point nowhere; the delegated click handlers
                                                                                                   // further down find them by class.
                                                                                                   Write(LocalResources.Account.Approve.ApproveUser);

#line default
#line hidden
        WriteLiteral("\' href=\'");
        
        #line 564 "..\..\Views\Account\Approve.cshtml"
                                                                                                                                              // The base URL is resolved once on the server; the
                                                                                                                                              // query string is joined to it in the browser for
                                                                                                                                              // each row.
                                                                                                                                              Write(Url.Action("RegisterUser", "Account"));

#line default
#line hidden
        WriteLiteral("?approveId=\" + rowObject.Id + \"\'><i class=\\\"fa fa-thumbs-up fa-lg\\\"></i></a>" +
"\";\r\n            actionHtml += \"&nbsp;&nbsp;<a class=\'reject jqgrid-bootstrap-table-delete\'" +
" data-toggle=\'tooltip\' title=\'");
        
        #line 565 "..\..\Views\Account\Approve.cshtml"
                                                                                                                                                                                     Write(LocalResources.Account.Approve.RejectUser);

#line default
#line hidden
        WriteLiteral("\' href=\'javascript:void(0);\'><i class=\\\"fa fa-thumbs-down fa-lg\\\"></i></a>\";\r\n" +
"            actionHtml += \"&nbsp;&nbsp;<a class=\'preview\' data-toggle=\'tooltip\' title=" +
"\'");
        
        #line 566 "..\..\Views\Account\Approve.cshtml"
                                                                                                                                                 Write(GlobalResources.Global.Preview);

#line default
#line hidden
        WriteLiteral("\' href=\'javascript:void(0);\'><i class=\\\"fa fa-search fa-lg\\\"></i></a>\";\r\n     " +
"       actionHtml += \"&nbsp;&nbsp;<a class=\'delete jqgrid-bootstrap-table-delete\' data" +
"-toggle=\'tooltip\' title=\'");
        
        #line 567 "..\..\Views\Account\Approve.cshtml"
                                                                                                                                                                                   Write(GlobalResources.Global.Delete);

#line default
#line hidden
        // Preview dialog: created closed, not modal, resizable, and with automatic width so it can
        // size itself to the loaded content; its single button only closes it.
        WriteLiteral("\' href=\'javascript:void(0);\'\\\"><i class=\\\"fa fa-trash-o fa-lg\\\"></i></a>\";\r\n\r" +
"\n            return actionHtml;\r\n        }\r\n\r\n        $(\"#dialog-preview\").dialog({\r\n   " +
"         autoOpen: false,\r\n            modal: false,\r\n            resizable: true,\r\n  " +
"          width: \"auto\",\r\n            buttons: {\r\n                \"");
        
        #line 578 "..\..\Views\Account\Approve.cshtml"
                   Write(Html.Raw(GlobalResources.Global.Close));

#line default
#line hidden
        // Bulk approve confirmation. Yes calls approveOrReject with the current ids and true and
        // then closes the dialog; No only closes it.
        WriteLiteral("\": function () {\r\n                    $(this).dialog(\"close\");\r\n    " +
"            }\r\n            }\r\n        });\r\n\r\n        $(\"#dialog-confirm-approves\").d" +
"ialog({\r\n            autoOpen: false,\r\n            modal: true,\r\n            r" +
"esizable: false,\r\n            width: \"500px\",\r\n            buttons: {\r\n              " +
"  \"");
        
        #line 589 "..\..\Views\Account\Approve.cshtml"
                       Write(GlobalResources.Global.YesBig);

#line default
#line hidden
        WriteLiteral("\": function () {\r\n                    approveOrReject(ids, true);\r\n          " +
"          $(this).dialog(\"close\");\r\n                },\r\n                \"");
        
        #line 592 "..\..\Views\Account\Approve.cshtml"
                       Write(GlobalResources.Global.NoBig);

#line default
#line hidden
        // Single and bulk reject share one setup, so either dialog's Yes rejects whatever the ids
        // array holds at that moment.
        WriteLiteral("\": function () {\r\n                    $(this).dialog(\"close\");\r\n    " +
"            }\r\n            }\r\n        });\r\n\r\n        $(\"#dialog-confirm-reject, #dialo" +
"g-confirm-rejects\").dialog({\r\n            autoOpen: false,\r\n            modal: tr" +
"ue,\r\n            resizable: false,\r\n            width: \"400px\",\r\n            butt" +
"ons: {\r\n                \"");
        
        #line 604 "..\..\Views\Account\Approve.cshtml"
                       Write(GlobalResources.Global.YesBig);

#line default
#line hidden
        WriteLiteral("\": function () {\r\n                    approveOrReject(ids, false);\r\n     " +
"               $(this).dialog(\"close\");\r\n                },\r\n                \"");
        
        #line 607 "..\..\Views\Account\Approve.cshtml"
                       Write(GlobalResources.Global.NoBig);

#line default
#line hidden
        // Single and bulk delete also share one setup; Yes passes the current ids to
        // deleteApprovalItems.
        WriteLiteral("\": function () {\r\n                    $(this).dialog(\"close\");\r\n    " +
"            }\r\n            }\r\n        });\r\n\r\n        $(\"#dialog-confirm-delete, #dialo" +
"g-confirm-deletes\").dialog({\r\n            autoOpen: false,\r\n            modal: t" +
"rue,\r\n            resizable: false,\r\n            width: \"400px\",\r\n            but" +
"tons: {\r\n                \"");
        
        #line 619 "..\..\Views\Account\Approve.cshtml"
                       Write(GlobalResources.Global.YesBig);

#line default
#line hidden
        WriteLiteral("\": function () {\r\n                    deleteApprovalItems(ids);\r\n          " +
"          $(this).dialog(\"close\");\r\n                },\r\n                \"");
        
        #line 622 "..\..\Views\Account\Approve.cshtml"
                       Write(GlobalResources.Global.NoBig);

#line default
#line hidden
        // Row-link handlers are delegated on the table so they keep working after reloads replace
        // the rows; each reads the tr id, which jqGrid takes from the key column Id. Single-row
        // actions set ids to a one-element array, while toolbar buttons assign selectedIds itself.
        // showPreviewDialog empties the content, shows a spinner, opens the dialog and POSTs the
        // id; when the load succeeds it closes and reopens the dialog to recenter it. Both request
        // helpers post JSON and pair OnAjaxBegin with OnAjaxComplete through always. On success
        // they clear selectedIds and reload the grid; otherwise they call ShowError.
        WriteLiteral("\": function () {\r\n                    $(this).dialog(\"close\");\r\n    " +
"            }\r\n            }\r\n        });\r\n\r\n        $(\"#jqGridUsers\").on(\"click\", " +
"\"a.reject\", function () {\r\n            var id = $(this).closest(\'tr.jqgrow\').attr(\"" +
"id\");\r\n            ids = [id];\r\n            //console.log(ids.toSource());\r\n   " +
"         $(\"#dialog-confirm-reject\").dialog(\'open\');\r\n        });\r\n\r\n        $(\"#jqGr" +
"idUsers\").on(\"click\", \"a.delete\", function () {\r\n            var id = $(this).closes" +
"t(\'tr.jqgrow\').attr(\"id\");\r\n            ids = [id];\r\n            $(\"#dialog-confirm-d" +
"elete\").dialog(\'open\');\r\n        });\r\n\r\n        $(\"#jqGridUsers\").on(\"click\", \"a.p" +
"review\", function () {\r\n            var id = $(this).closest(\'tr.jqgrow\').attr(\"id\");" +
"\r\n            showPreviewDialog(id);\r\n        });\r\n\r\n        $(\'#btMultipleApprove\'" +
").click(function () {\r\n            ids = selectedIds;\r\n            $(\"#dialog-confirm-a" +
"pproves\").dialog(\'open\');\r\n        });\r\n\r\n        $(\'#btMultipleReject\').click(func" +
"tion () {\r\n            ids = selectedIds;\r\n            $(\"#dialog-confirm-rejects\")." +
"dialog(\'open\');\r\n        });\r\n\r\n        $(\'#btMultipleDelete\').click(function () {\r\n" +
"            ids = selectedIds;\r\n            $(\"#dialog-confirm-deletes\").dialog(\'open" +
"\');\r\n        });\r\n\r\n\r\n    }); //end document ready\r\n\r\n    function showPreviewDialog(" +
"id) {\r\n        $(\"#dialog-preview-content\").empty();\r\n        $(\"#dialog-preview-conte" +
"nt\").addClass(\'loading-32\');\r\n        $(\"#dialog-preview\").dialog(\'open\');\r\n\r\n      " +
"  $(\"#dialog-preview-content\").load(RQ_URL + \"/Account/SelfRegistrationPreviewPartia" +
"l\", { id: id }, function (response, status, xhr) {\r\n            $(\"#dialog-preview-conte" +
"nt\").removeClass(\'loading-32\');\r\n\r\n            if (status != \"error\") {\r\n            " +
"    $(\"#dialog-preview\").dialog(\'close\');\r\n                $(\"#dialog-preview\").dialog" +
"(\'open\'); //recenter\r\n            }\r\n            else {\r\n                alert(xhr.stat" +
"us + \" \" + xhr.statusText);\r\n            }\r\n        });\r\n    }\r\n\r\n    function delet" +
"eApprovalItems(ids) {\r\n        OnAjaxBegin();\r\n\r\n        $.ajax" +
"({\r\n            url: RQ_URL + \"/Account/DeleteApprovalItems\",\r\n            type: \"POS" +
"T\",\r\n            data: JSON.stringify({\r\n                ids: ids\r\n            })," +
"\r\n            dataType: \"json\",\r\n            contentType: \"application/json; charset=u" +
"tf-8\",\r\n            success: function (data, textStatus, jqXHR) {\r\n                if (d" +
"ata.success) {\r\n                    ids = [];\r\n                    selectedIds = [];\r\n  " +
"                  $(\'#jqGridUsers\').trigger(\"reloadGrid\");\r\n                } else {\r\n      " +
"              ShowError(data.message);\r\n                }\r\n            },\r\n            er" +
"ror: function (error) { alert(error.responseText); },\r\n        }).always(function () {\r\n   " +
"         OnAjaxComplete();\r\n        });\r\n    }\r\n\r\n    function approveOrReject(ids, app" +
"rove) {\r\n        OnAjaxBegin();\r\n\r\n        $.ajax({\r\n            url: RQ_URL + \"/A" +
"ccount/ApproveOrReject\",\r\n            type: \"POST\",\r\n            data: JSON.stringif" +
"y({\r\n                ids: ids,\r\n                approve: approve,\r\n            })," +
"\r\n            dataType: \"json\",\r\n            contentType: \"application/json; charset=u" +
"tf-8\",\r\n            success: function (data, textStatus, jqXHR) {\r\n                if (d" +
"ata.success) {\r\n                    ids = [];\r\n                    selectedIds = [];\r\n  " +
"                  $(\'#jqGridUsers\').trigger(\"reloadGrid\");\r\n                } else {\r\n      " +
"              ShowError(data.message);\r\n                }\r\n            },\r\n            er" +
"ror: function (error) { alert(error.responseText); },\r\n        }).always(function () {\r\n   " +
"         OnAjaxComplete();\r\n        });\r\n    }\r\n\r\n    function deleteDataMultipleActio" +
"n() {\r\n        deleteApprovalItems(selectedIds);\r\n    }\r\n\r\n    function approveOrReje" +
"ctMultipleAction(approve) {\r\n        approveOrReject(selectedIds, approve);\r\n    }\r\n\r\n  " +
"  function selectRowEvent(id, isSelected) {\r\n        if (isSelected) {\r\n            /" +
"/item selected, add index to array\r\n            if (selectedIds.indexOf(id) == -1) {\r\n" +
"                selectedIds.push(id);\r\n            }\r\n        }\r\n        else {\r\n    " +
"        //item deselected, remove from array\r\n            var index = selectedIds.in" +
"dexOf(id)\r\n\r\n            if (index != -1) {\r\n                selectedIds.splice(index, " +
"1);\r\n            }\r\n        }\r\n\r\n        setToolbarAvailability();\r\n    }\r\n\r\n    func" +
"tion setToolbarAvailability()\r\n    {\r\n        var selectedAny = selectedIds.length >" +
" 0;\r\n        $(\'#toolbarActions button\').prop(\'disabled\', !selectedAny);\r\n\r\n        //c" +
"onsole.log(selectedIds.toSource());\r\n    }\r\n</script>\r\n");
    }
}
}
#pragma warning restore 1591

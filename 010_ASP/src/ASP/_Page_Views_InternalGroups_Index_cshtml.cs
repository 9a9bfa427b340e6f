/*
 * Renders the internal groups list page as HTML and script in one pass of Execute, writing markup,
 * localized text and URLs in document order. The browser-side grid fetches its rows as JSON by GET
 * from the InternalGroupData action. Its column formatters build each row's name link, type label
 * and action links from the row's Id, Type, Color and AdUserGroupId fields. Delete links carry the
 * deleteLink class, which a body-level click handler intercepts to open a confirmation dialog.
 * Only on confirmation does the hidden deleteForm get the clicked link's URL as its action and go
 * out as a POST with the anti-forgery token.
 */
#pragma warning disable 1591

namespace ASP
{
    using System;
    using System.Linq;
    using System.IO;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    
    #line 1 "..\..\Views\InternalGroups\Index.cshtml"
    using Requestor.Application.Security;
    
    #line default
    #line hidden
    
    #line 2 "..\..\Views\InternalGroups\Index.cshtml"
    using RequestorWebMVC;
    
    #line default
    #line hidden
    using RequestorWebMVC.Controllers;
    
    #line 3 "..\..\Views\InternalGroups\Index.cshtml"
    
    #line default
    #line hidden
    
    #line 4 "..\..\Views\InternalGroups\Index.cshtml"
    using RequestorWebMVC.Models;
    
    #line default
    #line hidden
    
    #line 5 "..\..\Views\InternalGroups\Index.cshtml"
    
    #line default
    #line hidden
    
    #line 6 "..\..\Views\InternalGroups\Index.cshtml"
    using System.Linq;
    
    #line default
    #line hidden
    
    #line 7 "..\..\Views\InternalGroups\Index.cshtml"
    
    #line default
    #line hidden
    
    #line 8 "..\..\Views\InternalGroups\Index.cshtml"
    
    #line default
    #line hidden
    using MvcSiteMapProvider.Web.Html.Models;
    using Trirand.Web.Mvc;
    
    /// <summary>
    /// Renders the internal groups list page: a jqGrid fed as JSON from InternalGroupData, plus a
    /// jQuery UI dialog that confirms every delete before a hidden form posts it with its token.
    /// </summary>
    public class _Page_Views_InternalGroups_Index_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.InternalGroupsModel>
    {
        public _Page_Views_InternalGroups_Index_cshtml()
        {
        }
        /// <summary>
        /// Casts the application object of the current request to global_asax; an application
        /// object of any other type makes the cast throw InvalidCastException.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Writes the page strictly top to bottom, so the order of the Write and WriteLiteral calls
        /// is the order of the markup; scripts that look elements up by id must either come after
        /// them or wait for document ready.
        /// </summary>
        public override void Execute()
        {
            
            #line 10 "..\..\Views\InternalGroups\Index.cshtml"
  
    // Puts the localized page title in ViewBag, where code rendering around this view can read it.
    ViewBag.Title = LocalResources.InternalGroups.Index.InternalGroups;

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");

// Defines the head section with only a line break, so a layout that renders this section receives
// no extra markup from this page.
DefineSection("head", () => {

WriteLiteral("\r\n");

});

WriteLiteral("\r\n<p>\r\n    <a");

WriteLiteral(" class=\"btn btn-default\"");

// Points the create button at the New action of InternalGroups; the empty area value keeps the URL
// outside any area even when the current request is inside one.
WriteAttribute("href", Tuple.Create(" href=\"", 193), Tuple.Create("\"", 268)
, Tuple.Create(Tuple.Create("", 200), Tuple.Create<System.Object, System.Int32>(Url.Action("New", new { controller = "InternalGroups", area = "" })
, 200), false)
);

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-plus\"");

WriteLiteral("></i> ");

            
            #line 14 "..\..\Views\InternalGroups\Index.cshtml"
                    Write(LocalResources.InternalGroups.Index.CreateNew);

            
            #line default
            #line hidden
WriteLiteral(" </a>\r\n</p>\r\n\r\n<table");

WriteLiteral(" id=\"jqGrid\"");

WriteLiteral("></table>\r\n<div");

WriteLiteral(" id=\"jqGridPager\"");

WriteLiteral("></div>\r\n\r\n<script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(">\r\n    var hasActiveDirectory = (");

            
            #line 20 "..\..\Views\InternalGroups\Index.cshtml"
                         // Turns the model flag into a JavaScript literal: Boolean.ToString gives
                         // True or False, and ToLower makes it true or false, so the script reads
                         // hasActiveDirectory = (true == true) or (false == true).
                         Write(Model.hasActiveDirectory.ToString().ToLower());

            
            #line default
            #line hidden
WriteLiteral(" == true);\r\n    var selectTypes = ':");

            
            #line 21 "..\..\Views\InternalGroups\Index.cshtml"
                  // Starts the Type filter options in jqGrid's value:label;value:label format,
                  // with an empty value before the first colon as the All choice and AD and RQ
                  // after it, so picking All clears the filter; the labels go out through
                  // Html.Raw, unencoded, because they contain icon markup.
                  Write(Html.Raw(GlobalResources.Global.All));

            
            #line default
            #line hidden
WriteLiteral(";AD:<i class=\"fab fa-windows\" aria-hidden=\"true\"></i> ");

            
            #line 21 "..\..\Views\InternalGroups\Index.cshtml"
                                                                                                    Write(Html.Raw(LocalResources.InternalGroups.Index.TypeAD));

            
            #line default
            #line hidden
WriteLiteral(";RQ:");

            
            #line 21 "..\..\Views\InternalGroups\Index.cshtml"
                                                                                                                                                Write(Html.Raw(LocalResources.InternalGroups.Index.TypeRequestor));

            
            #line default
            #line hidden
// Builds the no-groups message as a div hidden by its class; the ready handler inserts it after
// the grid's parent element.
WriteLiteral("\';\r\n    \r\n    emptyMsgInternalGroupsDiv = $(\"<div style=\'padding:5px;\' class=\'hidden\'><sp" +
"an>");

            
            #line 23 "..\..\Views\InternalGroups\Index.cshtml"
                                                                                                       Write(LocalResources.InternalGroups.Index.ThereIsNoInternalGroups);

            
            #line default
            #line hidden
WriteLiteral("</span></div>\");\r\n    $(document).ready(function () {\r\n\r\n        $(\"#jqGrid\").jqGrid(" +
"{\r\n            url: \'");

            
            #line 26 "..\..\Views\InternalGroups\Index.cshtml"
             // The grid loads its data by GET from the InternalGroupData action of the current
             // controller and expects JSON; autoencode makes jqGrid HTML-encode cell values before
             // display.
             Write(Url.Action("InternalGroupData"));

            
            #line default
            #line hidden
WriteLiteral("\',\r\n            mtype: \"GET\",\r\n            styleUI: \'Bootstrap\',\r\n            datatyp" +
"e: \"json\",\r\n            autoencode: true,\r\n            colModel: [\r\n                { label:" +
" \'");

            
            #line 30 "..\..\Views\InternalGroups\Index.cshtml"
                     Write(LocalResources.InternalGroups.Index.Name);

            
            #line default
            #line hidden
// editFormatter is declared further down the script, but function declarations are hoisted, so it
// already exists when colModel is built.
WriteLiteral("\', name: \'Name\', width: 170, formatter: editFormatter, search: true },\r\n         " +
"       { label: \'<center>");

            
            #line 31 "..\..\Views\InternalGroups\Index.cshtml"
                                  Write(LocalResources.InternalGroups.Index.Type);

            
            #line default
            #line hidden
// Hides the Type column when Active Directory is off; its search box is a select that uses the eq
// operator with selectTypes as its options.
WriteLiteral("</center>\', name: \'Type\', index: \'Type\', width: 100, formatter: formatType, search:" +
" true, stype: \'select\', searchoptions: { sopt: [\'eq\'], value: selectTypes }, alig" +
"n: \"center\", hidden: !hasActiveDirectory },\r\n                { label: \'<center>");

            
            #line 32 "..\..\Views\InternalGroups\Index.cshtml"
                                  Write(LocalResources.InternalGroups.Index.Users);

            
            #line default
            #line hidden
WriteLiteral("</center>\', name: \'UsersCount\', width: 70, search: false, sortable: false, align" +
": \"center\" },\r\n                {\r\n                    label: \"<center>");

            
            #line 34 "..\..\Views\InternalGroups\Index.cshtml"
                           Write(GlobalResources.Global.Actions);

            
            #line default
            #line hidden
// Sorts by Name and shows 20 rows a page, with 20, 30 or 50 selectable. initBsTooltip runs again
// after every load because each load replaces the row elements and their tooltips. The filter
// toolbar adds inputs for the searchable columns, and the pager keeps only its refresh button.
WriteLiteral("</center>\",\r\n                    name: \"actions\",\r\n                    sortabl" +
"e: false,\r\n                    fixed: true,\r\n                    width: 100,\r\n        " +
"            search: false,\r\n                    formatter: myActions,\r\n                " +
"    align: \"center\"\r\n                },\r\n            ],\r\n            sortname: \'Name" +
"\',\r\n            autowidth: true,\r\n            height: \'auto\',\r\n            rowNum: 20" +
",\r\n            scrollOffset: 0,\r\n            rowList: [20, 30, 50],\r\n            loadC" +
"omplete: function (data) {\r\n                initBsTooltip();\r\n            },\r\n        " +
"    pager: \"#jqGridPager\",\r\n        });\r\n        emptyMsgInternalGroupsDiv.insertAfter" +
"($(\"#jqGrid\").parent());\r\n\r\n        $(\'#jqGrid\').jqGrid(\'filterToolbar\');\r\n        $(" +
"\'#jqGrid\').jqGrid(\'navGrid\', \"#jqGridPager\", {\r\n            search: false, // show sear" +
"ch button on the toolbar\r\n            add: false,\r\n            edit: false,\r\n            " +
"del: false,\r\n            refresh: true\r\n        });\r\n    });\r\n\r\n    function editFo" +
"rmatter(cellValue, options, rowObject) {\r\n        var nameLinkHtml = \'\';\r\n        " +
"if (rowObject.Type == \'AD\') nameLinkHtml = \"<i class=\'fab fa-windows fa-fw\' \";\r\n" +
"        else if (rowObject.Type == \'RQ\') nameLinkHtml = \"<i class=\'fas fa-users fa-f" +
"w\' \";\r\n        nameLinkHtml += \"style=\'color: \" + encodeHtml(rowObject.Color) + \"\'></i> <a href=\'" +
"");

            
            #line 61 "..\..\Views\InternalGroups\Index.cshtml"
                                                                      // editFormatter picks an icon from the row's Type
                                                                      // (Windows for AD, users for RQ, none otherwise) and
                                                                      // colours it with the escaped Color value, then
                                                                      // links the escaped name to the Edit action URL with
                                                                      // the row Id appended; for Id 7 the href is that URL
                                                                      // followed by /7.
                                                                      Write(Url.Action("Edit"));

            
            #line default
            #line hidden
// encodeHtml replaces & first, so the entities added by the later replacements are not escaped
// again; a<b & "c" becomes a&lt;b &amp; &quot;c&quot;.
WriteLiteral("/\" + rowObject.Id + \"\' >\"+encodeHtml(cellValue)+\"</a>\";\r\n        return nameLinkHtml;\r\n    " +
"}\r\n\r\n    function encodeHtml(value) {\r\n        return String(value).replace(/&/g, \'&amp;\')" +
".replace(/</g, \'&lt;\').replace(/>/g, \'&gt;\').replace(/\"/g, \'&quot;\').replace(/\'/g, \'&#39;\');\r\n    " +
"}\r\n\r\n    function myActions(cellValue, options, rowObject) {\r\n        var actionHtml" +
" = \"<a data-toggle=\'tooltip\' title=\'");

            
            #line 65 "..\..\Views\InternalGroups\Index.cshtml"
                                             Write(GlobalResources.Global.Edit);

            
            #line default
            #line hidden
WriteLiteral("\' href=\'");

            
            #line 65 "..\..\Views\InternalGroups\Index.cshtml"
                                                                            Write(Url.Action("Edit"));

            
            #line default
            #line hidden
// Every row gets an edit link, but only RQ rows get a delete link, built from the page values
// RQ_URL and Localization_Delete; its deleteLink class is what the confirmation handler at the end
// of the page listens for.
WriteLiteral("/\" + rowObject.Id + \"\' class=\'jqgrid-bootstrap-table-edit\' ><i class=\\\"fa fa-pen" +
"cil-square-o fa-lg\\\"></i></a>\";\r\n        if (rowObject.Type == \'RQ\') actionHtml +=" +
" \"&nbsp;&nbsp;<a class=\'deleteLink jqgrid-bootstrap-table-delete\' data-toggle=\'tool" +
"tip\' title=\'\" + Localization_Delete + \"\' href=\'\" + RQ_URL + \"/InternalGroups/Delete/\"" +
" + rowObject.Id + \"\' ><i class=\\\"fa fa-trash-o fa-lg\\\"></i></a>\";\r\n        re" +
"turn actionHtml;\r\n    }\r\n\r\n    function formatBool(cellValue, options, rowObject) " +
"{\r\n        var boolHtml = cellValue == false ? \"");

            
            #line 69 "..\..\Views\InternalGroups\Index.cshtml"
                                                // formatBool compares loosely, so false, 0, "" and
                                                // "0" all show the localized No, and any other value
                                                // shows Yes.
                                                Write(LocalResources.InternalGroups.Index.No);

            
            #line default
            #line hidden
WriteLiteral("\" : \"");

            
            #line 69 "..\..\Views\InternalGroups\Index.cshtml"
                                                                         Write(LocalResources.InternalGroups.Index.Yes);

            
            #line default
            #line hidden
// formatType shows an AD row as the Windows icon plus a link to that group's AdUserGroupDetail
// page under RQ_URL, an RQ row as the plain Requestor label, and any other type as an empty cell.
WriteLiteral("\";\r\n        return boolHtml;\r\n    }\r\n\r\n    function formatType(cellValue, opt" +
"ions, rowObject) {\r\n        var html = \'\';\r\n        if (cellValue == \'AD\') html =" +
" \'<i class=\"fab fa-windows\" aria-hidden=\"true\"></i> <a href=\"\' + RQ_URL + \'/Admin/" +
"AdUserGroups/AdUserGroupDetail/\' + rowObject.AdUserGroupId + \'\"> ");

            
            #line 72 "..\..\Views\InternalGroups\Index.cshtml"
                                                                                                                                                                                                                                                                                                Write(Html.Raw(LocalResources.InternalGroups.Index.TypeAD));

            
            #line default
            #line hidden
WriteLiteral("\';\r\n        else if (cellValue == \'RQ\') html = \'");

            
            #line 73 "..\..\Views\InternalGroups\Index.cshtml"
                                        Write(Html.Raw(LocalResources.InternalGroups.Index.TypeRequestor));

            
            #line default
            #line hidden
WriteLiteral("\';\r\n        return html;\r\n    }\r\n\r\n</script>\r\n\r\n<div");

WriteLiteral(" id=\"dialog-confirm\"");

// The dialog's title attribute carries the localized, HTML-encoded delete heading, which jQuery UI
// takes as the dialog title.
WriteAttribute("title", Tuple.Create(" title=\"", 4680), Tuple.Create("\"", 4744)
, Tuple.Create(Tuple.Create("", 4688), Tuple.Create<System.Object, System.Int32>(LocalResources.InternalGroups.Index.DeleteInternalGroup
, 4688), false)
);

WriteLiteral(">\r\n    <p><span");

WriteLiteral(" class=\"ui-icon ui-icon-alert\"");

WriteLiteral(" style=\"float:left; margin:0 7px 20px 0;\"");

WriteLiteral("></span>");

            
            #line 80 "..\..\Views\InternalGroups\Index.cshtml"
                                                                                    Write(LocalResources.InternalGroups.Index.ThisInternalGroupWillBeDeleted);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n</div>\r\n\r\n");

 // Renders an empty POST form that holds only the anti-forgery token, and disposing the using
 // block writes its closing tag. Its Delete action is only a default, because the confirm button
 // replaces the action with the clicked link's URL before submitting.
 using (Html.BeginForm("Delete", "InternalGroups", FormMethod.Post, new { id = "deleteForm" }))
{
Write(Html.AntiForgeryToken());
}

WriteLiteral("\r\n<script");

WriteLiteral(" type=\"text/javascript\"");

// Creates the dialog once, closed, at document ready. The click handler is delegated from body
// because grid rows and their delete links are rebuilt on each load, and preventDefault stops the
// link from navigating by GET. The buttons are reset on every click so that the Yes closure
// captures this click's targetUrl.
WriteLiteral(">\r\n    $(document).ready(function () {\r\n        $(\"#dialog-confirm\").dialog({" +
"\r\n            autoOpen: false,\r\n            modal: true,\r\n            resizable: false\r" +
"\n        });\r\n\r\n        $(\"body\").on(\"click\",\".deleteLink\", function (e) {\r\n          " +
"  e.preventDefault();\r\n            var targetUrl = $(this).attr(\"href\");\r\n\r\n         " +
"   $(\"#dialog-confirm\").dialog({\r\n                buttons: {\r\n                    \"");

            
            #line 99 "..\..\Views\InternalGroups\Index.cshtml"
                           Write(GlobalResources.Global.YesBig);

            
            #line default
            #line hidden
// Confirming posts the hidden form, with its token, to the delete URL; only declining or closing
// the dialog leaves the page unchanged.
WriteLiteral("\": function () {\r\n                        $(\"#deleteForm\").attr(\"action\", targetUrl).submit();\r\n      " +
"              },\r\n                    \"");

            
            #line 101 "..\..\Views\InternalGroups\Index.cshtml"
                     Write(GlobalResources.Global.NoBig);

            
            #line default
            #line hidden
// The No button only closes the dialog; the dialog reopens with fresh buttons on the next click of
// any delete link.
WriteLiteral("\": function () {\r\n                        $(this).dialog(\"close\");\r\n              " +
"      }\r\n                }\r\n            });\r\n\r\n            $(\"#dialog-confirm\").dia" +
"log(\"open\");\r\n        });\r\n\r\n    });\r\n</script>");

        }
    }
}
#pragma warning restore 1591

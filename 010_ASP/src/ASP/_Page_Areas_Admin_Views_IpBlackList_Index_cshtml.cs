/*
 * Renders the admin page for an IP block list: a toggle that switches blocking on or off, an info
 * box showing the visitor's current IP address, a form for adding a from–to address range, and a
 * jqGrid that lists the stored ranges with single and bulk delete. Execute writes the HTML and an
 * inline script in document order, with TurnOn, CurrentIpAddress and the two range bounds coming
 * from the typed model. In the browser, the grid fetches rows as JSON from IpBlackListData, and
 * each toggle change is posted to SaveCheckbox. Deletes pass through a confirmation dialog before
 * going to DeleteRanges (bulk, AJAX POST) or DeleteRange/{Id} (page navigation).
 */
namespace ASP
{
    using System;
    using System.IO;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages.Instrumentation;
    using MvcSiteMapProvider.Web.Html;
    using MvcSiteMapProvider.Web.Html.Models;
    using RequestorWebMVC;
    using RequestorWebMVC.Areas.Admin.Models;
    
    #line 2 "..\..\Views\IpBlackList\Index.cshtml"
    using System.Web.Mvc.Html;
    
    #line default
    #line hidden
    using Trirand.Web.Mvc;
    
    #line 4 "..\..\Views\IpBlackList\Index.cshtml"
    
    #line default
    #line hidden
    
    #line 3 "..\..\Views\IpBlackList\Index.cshtml"
    
    #line default
    #line hidden
    using System;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages.Instrumentation;
    using System.IO;
    using System.Web.UI.HtmlControls;
    using MvcSiteMapProvider.Web.Html;
    using MvcSiteMapProvider.Web.Html.Models;
    using Microsoft.CSharp.RuntimeBinder;
    /// <summary>
    /// Razor view typed to IpBlackListModel; the WebViewPage base supplies Model, Html, Url,
    /// ViewBag and the Write/WriteLiteral output methods used throughout Execute.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class _Page_Areas_Admin_Views_IpBlackList_Index_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Areas.Admin.Models.IpBlackListModel>
    {
public _Page_Areas_Admin_Views_IpBlackList_Index_cshtml()
        {
        }
        /// <summary>
        /// Casts the running HttpApplication to global_asax; the cast throws InvalidCastException
        /// if the application instance is of any other type.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
/// <summary>
/// Called by the view engine to render the page; every Write and WriteLiteral appends to the
/// response in sequence, so moving a call moves its output in the HTML and script.
/// </summary>
public override void Execute()
{

    
    #line 1 "..\..\Views\IpBlackList\Index.cshtml"
  
    // ViewBag is shared with the layout page set on the next line, so the localized title is
    // available there.
    ViewBag.Title = LocalResources.Administration.IpBlackList.Index.PageTitle;
    Layout = "~/Views/Shared/_Layout.cshtml";

    var uiVersion = RequestorWebMVC.App_Start.Version._Current.VersionQueryString;


    
    #line default
    #line hidden
WriteLiteral("\r\n");

DefineSection("head", () => {

WriteLiteral("\r\n");

});

WriteLiteral("\r\n");




    
    #line 15 "..\..\Views\IpBlackList\Index.cshtml"
  
    // The using block disposes the form helper at its end, which writes the closing form tag; the
    // toggle, help box, range inputs and grid markup below therefore all sit inside one form
    // posting to Admin/IpBlackList/Index.
    using (Html.BeginForm("Index", "IpBlackList", new { area = "Admin" }, FormMethod.Post, new { @class = "form-horizontal" }))
    {

    
    #line default
    #line hidden
WriteLiteral("    <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"checkbox\"");

WriteLiteral(" style=\"padding-left: 15px;\"");

WriteLiteral(">\r\n");

WriteLiteral("            ");

            
            #line 18 "..\..\Views\IpBlackList\Index.cshtml"
       // Underscores in the anonymous object's property names become hyphens in the output
       // (data_on becomes data-on), giving the bootstrapToggle call in the script its size, labels
       // and colours; CheckBoxFor also emits a hidden "false" input, so an unchecked box still
       // posts a value.
       Write(Html.CheckBoxFor(m => m.TurnOn, new { @class = "js-approved", data_width = "150", data_onstyle = "success", data_on = LocalResources.Administration.IpBlackList.Index.TurnOn, data_off = LocalResources.Administration.IpBlackList.Index.TufnOff, data_offstyle = "danger" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n    </div>\r\n");

WriteLiteral("    <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(" style=\"padding-left: 15px;\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"new-help-box left\"");

WriteLiteral(">\r\n");

WriteLiteral("            ");

            
            #line 21 "..\..\Views\IpBlackList\Index.cshtml"
       // Carries the current address back to the server with every form post, while the help text
       // below shows the same value to the user.
       Write(Html.HiddenFor(m => m.CurrentIpAddress));

            
            #line default
            #line hidden
WriteLiteral("\r\n            <i");

WriteLiteral(" class=\"fa fa-info-circle\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n            <div");

WriteLiteral(" class=\"content\"");

WriteLiteral(">\r\n");

WriteLiteral("                ");

                
            #line 23 "..\..\Views\IpBlackList\Index.cshtml"
           Write(LocalResources.Administration.IpBlackList.Index.InfoTextPart1);

                
            #line default
            #line hidden
WriteLiteral("  <b>");

            
            #line 23 "..\..\Views\IpBlackList\Index.cshtml"
                                                                               // Write HTML-encodes the address before emitting it,
                                                                               // unlike the Html.Raw call used further down for the
                                                                               // not-found message.
                                                                               Write(Model.CurrentIpAddress);

            
            #line default
            #line hidden
WriteLiteral("</b>. ");

            
            #line 23 "..\..\Views\IpBlackList\Index.cshtml"
                                                                                                            Write(LocalResources.Administration.IpBlackList.Index.InfoTextPart2);

            
            #line default
            #line hidden
WriteLiteral("\r\n            </div>\r\n        </div>\r\n    </div>\r\n");

WriteLiteral("    <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(" style=\"padding-left: 15px;\"");

WriteLiteral(">\r\n        <label>");

        
        #line 26 "..\..\Views\IpBlackList\Index.cshtml"
         Write(LocalResources.Administration.IpBlackList.Index.IpRange);

        
        #line default
        #line hidden
WriteLiteral("</label>\r\n");

WriteLiteral("        ");

        
        #line 27 "..\..\Views\IpBlackList\Index.cshtml"
   // The two text boxes bind AddressRangeFrom and AddressRangeTo, and the submit button after them
   // posts both to Index to add a range.
   Write(Html.TextBoxFor(model => model.AddressRangeFrom, new { @class = "form-control inline", style = "width:310px;", placeholder = LocalResources.Administration.IpBlackList.Index.RangeFrom }));

        
        #line default
        #line hidden
WriteLiteral("\r\n        <label> &ndash; </label>\r\n");

WriteLiteral("        ");

        
        #line 29 "..\..\Views\IpBlackList\Index.cshtml"
   Write(Html.TextBoxFor(model => model.AddressRangeTo, new { @class = "form-control inline", style = "width:310px;", placeholder = LocalResources.Administration.IpBlackList.Index.RangeTo }));

        
        #line default
        #line hidden
WriteLiteral("\r\n        <button");

WriteLiteral(" type=\"submit\"");

WriteLiteral(" class=\"btn btn-default\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-fw fa-plus\"");

WriteLiteral("></i> ");

        
        #line 30 "..\..\Views\IpBlackList\Index.cshtml"
                                                                                                                                                                                                Write(GlobalResources.Global.Add);

        
        #line default
        #line hidden
WriteLiteral("</button>        \r\n        <button");

WriteLiteral(" type=\"button\"");

// type="button" keeps this button from submitting the form; the script's .delete-ranges click
// handler acts on it instead, and only when at least one grid row is selected.
WriteLiteral(" class=\"btn btn-default delete-ranges\"");

WriteLiteral(" style=\"float:right; margin-right:15px;\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-trash-o\"");

WriteLiteral(" style=\"color: red;\"");

WriteLiteral("></i> ");

        
        #line 31 "..\..\Views\IpBlackList\Index.cshtml"
                                                                                                                                                                                                                                                                                                                                                   Write(GlobalResources.Global.Delete);

        
        #line default
        #line hidden
WriteLiteral("</button>\r\n    </div>\r\n");

// The table and pager ids are the hooks the script passes to jqGrid, filterToolbar and navGrid;
// renaming either means changing every selector in the script.
WriteLiteral("    <table");

WriteLiteral(" id=\"jqGridIpBlackList\"");

WriteLiteral("></table>\r\n");

WriteLiteral("    <div");

WriteLiteral(" id=\"jqGridIpBlackListPager\"");

WriteLiteral("></div>    \r\n");

    
    #line 35 "..\..\Views\IpBlackList\Index.cshtml"
    }

    
    #line default
    #line hidden
WriteLiteral("\r\n<div");

WriteLiteral(" id=\"dialog-ip-delete-confirm\"");

WriteLiteral(" class=\"hidden\"");

// Emits title="…" holding the localized single-delete title, HTML-encoded as an attribute value;
// the jQuery UI dialog built on this div uses that attribute as its heading.
WriteAttribute("title", Tuple.Create(" title=\"", 2372), Tuple.Create("\"", 2442)
, Tuple.Create(Tuple.Create("", 2380), Tuple.Create<System.Object, System.Int32>(LocalResources.Administration.IpBlackList.Index.DeleteIpTitle
, 2380), false)
);

WriteLiteral(">\r\n    <p><span");

WriteLiteral(" class=\"ui-icon ui-icon-alert\"");

WriteLiteral(" style=\"float:left; margin:0 7px 20px 0;\"");

WriteLiteral("></span>");

        
        #line 37 "..\..\Views\IpBlackList\Index.cshtml"
                                     Write(LocalResources.Administration.IpBlackList.Index.DeleteIpInfo);

        
        #line default
        #line hidden
WriteLiteral(" &quot;<span");

// Left empty here; the grid's delete-link click handler fills it with the range text from the
// link's data-ipaddress before opening the dialog.
WriteLiteral(" id=\"lbIpToDelete\"");

WriteLiteral("></span>&quot; ?</p>\r\n</div>\r\n\r\n<div");

WriteLiteral(" id=\"dialog-ips-delete-confirm\"");

WriteLiteral(" class=\"hidden\"");

WriteAttribute("title", Tuple.Create(" title=\"", 2710), Tuple.Create("\"", 2781)
, Tuple.Create(Tuple.Create("", 2718), Tuple.Create<System.Object, System.Int32>(LocalResources.Administration.IpBlackList.Index.DeleteIpsTitle
, 2718), false)
);

WriteLiteral(">\r\n    <p><span");

WriteLiteral(" class=\"ui-icon ui-icon-alert\"");

WriteLiteral(" style=\"float:left; margin:0 7px 20px 0;\"");

WriteLiteral("></span>");

        
        #line 40 "..\..\Views\IpBlackList\Index.cshtml"
                                      Write(LocalResources.Administration.IpBlackList.Index.DeleteIpsInfo);

        
        #line default
        #line hidden
WriteLiteral("</p>\r\n</div>\r\n\r\n<script");

WriteLiteral(" type=\"text/javascript\"");

// Message element for an empty result, created hidden; loadComplete shows it and hides the grid
// when a load returns zero records, and reverses that otherwise.
WriteLiteral(">\r\n    var emptyMsgIpBlackListDiv = $(\"<div style=\'padding:5px;\' class=\'hidden\'><spa" +
"n>");

            
            #line 44 "..\..\Views\IpBlackList\Index.cshtml"
                             // Html.Raw writes the resource without encoding, so any markup in the
                             // not-found text is rendered as HTML inside the message.
                             Write(Html.Raw(GlobalResources.Global.NotFound));

            
            #line default
            #line hidden
WriteLiteral("</span></div>\");\r\n\r\n    $(document).ready(function () {\r\n        $(\'.js-approved\')." +
"bootstrapToggle();\r\n\r\n        $(\"#jqGridIpBlackList\").jqGrid({\r\n            url: \'");

            
            #line 48 "..\..\Views\IpBlackList\Index.cshtml"
             // Url.Action resolves IpBlackListData against the current controller and area, so the
             // grid GETs its JSON rows from the same controller that serves this page.
             Write(Url.Action("IpBlackListData"));

            
            #line default
            #line hidden
// Id is a hidden key column, so grid row ids are record Ids; with multiselect on, selarrrow
// returns those Ids, and the bulk delete sends them as selectedIds. Paging starts at 20 rows,
// sorted by AddressRangeFrom.
WriteLiteral(@"',
            mtype: ""GET"",
            styleUI: 'Bootstrap',
            datatype: ""json"",
            colModel: [
                { name: 'Id', hidden: true, key: true },
                { label: '");

            
            #line 52 "..\..\Views\IpBlackList\Index.cshtml"
                     Write(LocalResources.Administration.IpBlackList.Index.IpFrom);

            
            #line default
            #line hidden
// Both address columns have search: true, so the filterToolbar added after grid creation shows a
// filter box for each; the actions column opts out.
WriteLiteral("\', name: \'AddressRangeFrom\', width: 170, index: \'AddressRangeFrom\', search: true " +
"},\r\n                { label: \'");

            
            #line 53 "..\..\Views\IpBlackList\Index.cshtml"
                     Write(LocalResources.Administration.IpBlackList.Index.IpTo);

            
            #line default
            #line hidden
WriteLiteral("\', name: \'AddressRangeTo\', width: 170, index: \'AddressRangeTo\', search: true },\r\n " +
"               {\r\n                    label: \"<center>");

            
            #line 55 "..\..\Views\IpBlackList\Index.cshtml"
                              Write(GlobalResources.Global.Actions);

            
            #line default
            #line hidden
// loadComplete runs after each load, including reloads after deletes, so the grid/message
// visibility always matches the latest row count.
WriteLiteral(@"</center>"",
                    name: ""actions"",
                    align: ""center"",
                    sortable: false,
                    formatter: myActions,
                    search: false,
                    fixed: true,
                    title: false,
                    width: 70
                }
            ],
            multiselect: true,
            shrinkToFit: true,
            sortname: 'AddressRangeFrom',
            autowidth: true,
            viewrecords: true,
            height: 'auto',
            rowNum: 20,
            scrollOffset: 0,
            rowList: [20, 30, 50, 100, 500, 1000],
            loadComplete: function (data) {
                var ts = this;
                if (ts.p.reccount === 0) {
                    $(this).hide();
                    emptyMsgIpBlackListDiv.show();
                } else {
                    $(this).show();
                    emptyMsgIpBlackListDiv.hide();
                }
            },
            pager: ""#jqGridIpBlackListPager""
        });

        emptyMsgIpBlackListDiv.insertAfter($(""#jqGridIpBlackList"").parent());

        $('#jqGridIpBlackList').jqGrid('filterToolbar');
        $('#jqGridIpBlackList').jqGrid('navGrid', ""#jqGridIpBlackListPager"", {
            search: false, // show search button on the toolbar
            add: false,
            edit: false,
            del: false,
            refresh: true
        });

        $("".delete-ranges"").click(function () {
            var selectedIds = $(""#jqGridIpBlackList"").jqGrid('getGridParam', 'selarrrow');

            if (selectedIds.length > 0) {
                ShowDeleteIpsConfirmDialog(selectedIds);                
            }
        });
    });

    function ShowDeleteIpsConfirmDialog(selectedIds) {
        $(""#dialog-ips-delete-confirm"").dialog({
            buttons: [
                {
                    text: """);

            
            #line 108 "..\..\Views\IpBlackList\Index.cshtml"
                      // OnAjaxBegin is called before the request and OnAjaxComplete in its
                      // complete callback, which fires once the request ends whether it succeeded
                      // or failed; that callback also reloads the grid and closes the dialog.
                      Write(GlobalResources.Global.OK);

            
            #line default
            #line hidden
WriteLiteral("\",\r\n                    click: function () {\r\n\r\n                        OnAjaxBeg" +
"in();\r\n                        $.ajax({\r\n                            url: RQ_URL" +
" + \'/Admin/IpBlackList/DeleteRanges\',\r\n                            data: {\r\n         " +
"                       selectedIds: selectedIds,\r\n                            },\r\n " +
"                           type: \"POST\",\r\n                            error: func" +
"tion (error) { alert(error.responseText); },\r\n                            complete:" +
" function () {\r\n                                OnAjaxComplete();\r\n               " +
"                 ShowSuccess(\"");

            
            #line 120 "..\..\Views\IpBlackList\Index.cshtml"
                                        Write(GlobalResources.Global.SuccessfullyDeleted);

            
            #line default
            #line hidden
WriteLiteral(@""")
                                $('#jqGridIpBlackList').trigger(""reloadGrid"");
                                $(""#dialog-ips-delete-confirm"").dialog(""close"");
                            }
                        });                       
                    },
                    class: ""btn-danger""
                },
                {
                    text: """);

            
            #line 128 "..\..\Views\IpBlackList\Index.cshtml"
                      // Cancel only closes the bulk dialog; the grid selection is left as it was.
                      Write(GlobalResources.Global.Cancel);

            
            #line default
            #line hidden
// The single-delete dialog is built closed and modal; its buttons are assigned later, each time a
// delete link is clicked.
WriteLiteral(@""",
                    click: function () {
                        $(""#dialog-ips-delete-confirm"").dialog(""close"");
                    }
                }
            ]
        });

        $(""#dialog-ips-delete-confirm"").dialog(""open"");
    }

    $(""#dialog-ip-delete-confirm"").dialog({
        autoOpen: false,
        modal: true,
        resizable: false,
        width: 'auto',
    });

    $('.js-approved').on('change', function () {
        var state = $(this).prop('checked');
        SaveCheckbox(state);
    })

    function SaveCheckbox(value) {
        $.post(
            RQ_URL + '/Admin/IpBlackList/SaveCheckbox',
            {
                value: value
            }
        )
            .fail(function (error) { alert(error.responseText); });
    }

    function myActions(cellValue, options, rowObject) {
        var ipAddress = htmlEncode(rowObject.AddressRangeFrom);
        if (rowObject.AddressRangeTo != null) ipAddress += "" - "" + htmlEncode(rowObject.AddressRangeTo);
        if (rowObject.AddressRangeFrom)
            var actionHtml = ""<a class='deleteLink jqgrid-bootstrap-table-delete' data-toggle='tooltip' data-ipaddress='"" + ipAddress + ""' title='"" + Localization_Delete + ""' href='"" + RQ_URL + ""/Admin/IpBlackList/DeleteRange/"" + rowObject.Id + ""' ><i class=\""fa fa-trash-o fa-lg\""></i></a>"";
        return actionHtml;
    }

    $('#jqGridIpBlackList').on(""click"", "".deleteLink"", function (e) {
        e.preventDefault();

        var targetUrl = $(this).attr(""href"");

        $('#lbIpToDelete').text($(this).data('ipaddress'));

        $(""#dialog-ip-delete-confirm"").dialog({
            buttons: [
                {
                    text: """);

            
            #line 194 "..\..\Views\IpBlackList\Index.cshtml"
                      // OK navigates the whole page to the stored DeleteRange URL as a GET, so the
                      // delete leaves the page instead of running as an AJAX call and grid reload.
                      Write(GlobalResources.Global.OK);

            
            #line default
            #line hidden
WriteLiteral(@""",
                    click: function () {
                            window.location.href = targetUrl;                                           
                    },
                    class: ""btn-danger""
                },
                {
                    text: """);

            
            #line 200 "..\..\Views\IpBlackList\Index.cshtml"
                      // Cancel closes the dialog; the same dialog element is reconfigured on each
                      // click, so each open acts on the link that was clicked last.
                      Write(GlobalResources.Global.Cancel);

            
            #line default
            #line hidden
WriteLiteral(@""",
                    click: function () {
                        $(""#dialog-ip-delete-confirm"").dialog(""close"");
                    }
                }                
            ]            
        });

        $(""#dialog-ip-delete-confirm"").dialog(""open"");
    });

    $(""#dialog-ip-delete-confirm"").dialog({
        autoOpen: false,
        modal: true,
        resizable: false,
        width: 'auto',
    });
</script>
");

}
    }
}
#pragma warning restore 1591

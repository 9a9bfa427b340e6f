/*
 * Renders the admin page for the email blacklist: an add button, an empty jqGrid table with its
 * pager, three hidden dialog containers and an inline script that connects them. The grid loads
 * its rows by POSTing to the EmailBlackListData action. The script creates, updates and deletes
 * items by posting to EmailBlackList endpoints under RQ_URL, and reloads the grid after each
 * success. The create dialog gets its form once, when the page is rendered, while the edit dialog
 * fetches its content on each edit click. Server values such as resource texts, enum integers and
 * localized enum names are written into the script so the client formatters agree with the domain
 * enums.
 */
namespace ASP {
    using System;
    using RequestorWebMVC;
    using System.Web.Mvc;
    using System.Web.Mvc.Html;
    

    /// <summary>
    /// Strongly typed view over EmailBlackListModel; Execute streams the whole page in one pass.
    /// </summary>
    public class _Page_Areas_Admin_Views_EmailBlackList_Index_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Areas.Admin.Models.EmailBlackListModel> {
        public _Page_Areas_Admin_Views_EmailBlackList_Index_cshtml() {
        }
        /// <summary>
        /// Casts the running HttpContext application to global_asax; an application object of any
        /// other type makes this cast throw InvalidCastException.
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Output order is exactly call order, and many Write calls splice values into the middle
        /// of a JavaScript literal, so moving or dropping one call breaks the surrounding script
        /// text, not just the markup.
        /// </summary>
        public override void Execute() {
            
WriteLiteral("\r\n\r\n");


// Supplies a "head" section whose content is only a line break.
DefineSection("head", () => {

WriteLiteral("\r\n");


});

WriteLiteral("\r\n");


            
            #line 3 "..\..\Areas\Admin\Views\EmailBlackList\Index.cshtml"
  
    // Stored in ViewBag, where anything rendering later in the same request can read it.
    ViewBag.Title = "Blacklist";


#line default
#line hidden

WriteLiteral("\r\n\r\n<div");

WriteLiteral(" class=\"margin-bottom\"");

WriteLiteral("> \r\n    <a");

// This id is the selector the script's click handler uses to clear the value box and open the
// create dialog.
WriteLiteral(" id=\"btNewEmailBlackListItem\"");

WriteLiteral(" class=\"btn btn-default\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-plus\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i> ");


                                                         // Write HTML-encodes the resource string before
                                                         // output.
                                                         Write(GlobalResources.Global.Add);

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n</div>\r\n\r\n<table");

// The table id and the pager div id below must match the selectors in the script: jqGrid binds to
// the table, and its pager option points at the div.
WriteLiteral(" id=\"jqGridEmailBlackList\"");

WriteLiteral("></table>\r\n<div");

WriteLiteral(" id=\"jqGridEmailBlackListPager\"");

WriteLiteral("></div>\r\n\r\n<div");

// Stays hidden through its class until the delete handler turns it into a jQuery UI dialog.
WriteLiteral(" id=\"dialog-email-black-list-item-delete-confirm\"");

WriteLiteral(" class=\"hidden\"");

WriteLiteral(" title=\"Smazat položku\"");

WriteLiteral(">\r\n    <p><span");

WriteLiteral(" class=\"ui-icon ui-icon-alert\"");

WriteLiteral(" style=\"float:left; margin:0 7px 20px 0;\"");

WriteLiteral("></span>Opravdu si přejede vybranou položku odstranit?</p>\r\n</div>\r\n\r\n<div");

WriteLiteral(" id=\"dialog-newEmailBlackListItem\"");

WriteLiteral(" class=\"hidden\"");

WriteLiteral(" title=\"Nová položka\"");

WriteLiteral(">\r\n");


            
            #line 27 "..\..\Areas\Admin\Views\EmailBlackList\Index.cshtml"
// Renders the item form into the create dialog with a fresh model whose Action is BlockEmail, so
// that radio button starts checked and the other fields keep the model's defaults.
Html.RenderPartial("_EmailBlackListItem", new RequestorWebMVC.Models.Administration.EmailBlackListItemModel() { Action = Requestor.Domain.Model.Enumerations.EmailBlackListActionEnum.BlockEmail });

            
            #line default
            #line hidden
WriteLiteral("\r\n</div>\r\n\r\n<div");

// Left empty here; the edit click handler fills it by loading markup from the server for the
// chosen row.
WriteLiteral(" id=\"dialog-editEmailBlackListItem\"");

WriteLiteral(" class=\"hidden\"");

WriteLiteral(" title=\"Upravit položku\"");

WriteLiteral(">    \r\n</div>\r\n\r\n\r\n<script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(">\r\n    $(document).ready(function () {\r\n        $(\"#jqGridEmailBlackList\").jqGrid({" +
"\r\n            url: \'");


     // Url.Action resolves the EmailBlackListData action of the current controller; the grid posts
     // paging, sort and filter parameters there and parses the reply as JSON.
     Write(Url.Action("EmailBlackListData"));

            
            #line default
            #line hidden
// Id is the key column, so jqGrid uses each item's Id as its row element id, which the edit and
// delete handlers read back through closest('tr.jqgrow'). Paging starts at 20 rows sorted by Value
// ascending.
WriteLiteral(@"',
            mtype: ""POST"",
            styleUI: 'Bootstrap',
            datatype: ""json"",
            colModel: [
              { name: 'Id', key: true, hidden: true },
              { label: ""Hodnota"", name: 'Value', width: 400, search: true, sortable: true, formatter: formatEmail },
              { label: ""Typ"", name: 'Type', width: 150, search: false, sortable: true, formatter: formatEmailBlackListItemTypeEnum },
              { label: ""Reakce"", name: 'Action', width: 150, search: false, sortable: true, formatter: formatEmailBlackListActionEnum },
              { label: """);


                       Write(GlobalResources.Global.Actions);

            
            #line default
            #line hidden
// The actions column is fixed-width and excluded from search and sort. The filter toolbar's
// defaultSearch "cn" sends a contains match for the Value column, which is the only searchable
// column.
WriteLiteral(@""", name: ""actions"", width: 60, fixed: true, formatter: formatActions, search: false, sortable: false, title: false },
            ],
            shrinkToFit: true,
            sortname: 'Value',
            sortorder: ""asc"",
            autowidth: true,
            height: 'auto',
            rowNum: 20,
            scrollOffset: 0,
            rowList: [10, 20, 50, 100, 200],
            viewrecords: true,
            pager: ""#jqGridEmailBlackListPager"",
            loadError : function(xhr,st,err) { 
                alert(""Type: "" +st+ ""; Response: "" + xhr.status + "" "" + xhr.statusText);
            }
        });

        $(""#jqGridEmailBlackList"").filterToolbar({
            autoSearch: true,
            stringResult: true, //musi byt bud toto, nebo searchOperators, jinak se neposle vlastnost filters
            searchOnEnter: true,
            defaultSearch: ""cn"",
            //searchOperators: true,
        });

        $('#jqGridEmailBlackList').on(""click"", "".deleteLink"", function (e) {
            e.preventDefault();
            var id = $(this).closest('tr.jqgrow').attr(""id"");

            $(""#dialog-email-black-list-item-delete-confirm"").dialog({
                autoOpen: true,
                buttons: {
                    """);


                // Yes handler: posts the row id to DeleteEmailBlackListItem. On Success it closes
                // the dialog, shows the message and reloads the grid. On Success false it shows
                // the error and leaves the dialog open. A failed request closes the dialog and
                // alerts the response text.
                Write(GlobalResources.Global.YesBig);

            
            #line default
            #line hidden
WriteLiteral(@""": function () {
                        $.post(
                            RQ_URL + '/Admin/EmailBlackList/DeleteEmailBlackListItem',
                            { id: id },
                            function (data) {
                                if (data.Success) {
                                    $(""#dialog-email-black-list-item-delete-confirm"").dialog(""close""); 
                                    ShowSuccess(data.Message);
                                    $(""#jqGridEmailBlackList"").trigger('reloadGrid');                             
                                }
                                else
                                    ShowError(data.Message);
                            },
                            ""json""
                        )
                        .fail(function (error) { $(""#dialog-email-black-list-item-delete-confirm"").dialog(""close""); alert(error.responseText); })
                        .done(function () { 
                        });
                    },
                    """);


        // No handler closes the confirmation without any request.
        Write(GlobalResources.Global.NoBig);

            
            #line default
            #line hidden
WriteLiteral(@""": function () {
                        $(this).dialog(""close"");
                    }
                }
            });
        });

        $('#btNewEmailBlackListItem').click(function () {
            $('#dialog-newEmailBlackListItem .tbEmailBlackListItemValue').val('');
            $('#dialog-newEmailBlackListItem').dialog('open');
        });

        $('#dialog-newEmailBlackListItem').dialog({
            autoOpen: false,
            width: 400,
            buttons: {
                """);


           // Create handler: hides any earlier error, then posts the serialized form inside the
           // create dialog. On Success false the message goes into the partial's
           // lbEmailBlackListItemError element, and the dialog stays open for correction.
           Write(GlobalResources.Global.Create);

            
            #line default
            #line hidden
WriteLiteral(@""": function () {
                    $('#dialog-newEmailBlackListItem .lbEmailBlackListItemError').hide();

                    $.post(
                        RQ_URL + '/Admin/EmailBlackList/CreateEmailBlackListItem',
                        $('#dialog-newEmailBlackListItem form').serialize(),
                        function (data) {
                            if (data.Success) {
                                $('#dialog-newEmailBlackListItem').dialog(""close"");
                                ShowSuccess(data.Message);
                                $(""#jqGridEmailBlackList"").trigger('reloadGrid');
                            }
                            else {
                                $('#dialog-newEmailBlackListItem .lbEmailBlackListItemError').text(data.Message);
                                $('#dialog-newEmailBlackListItem .lbEmailBlackListItemError').show();
                            }
                        },
                        ""json""
                    )
                    .fail(function (error) { alert(error.responseText); })
                    .done(function () { });
                },
                """);


           // Cancel only closes the dialog. The add button later clears just the value box, so the
           // last chosen radio option carries over.
           Write(GlobalResources.Global.Cancel);

            
            #line default
            #line hidden
WriteLiteral(@""": function () {
                    $(this).dialog(""close"");
                }
            }
        });

        var emailBlackListItemTypeEnum_EmailAddressInt = ");


                                                   // Emits the EmailAddress enum's integer as a
                                                   // JavaScript number, so formatEmail's comparison
                                                   // holds only if the grid data sends Type as that
                                                   // same integer.
                                                   Write((int)Requestor.Domain.Model.Enumerations.EmailBlackListItemTypeEnum.EmailAddress);

            
            #line default
            #line hidden
// formatEmail shows email-address rows as a mailto link, with the value HTML-encoded in both the
// href and the text. Every other type is shown as encoded text only.
WriteLiteral(";  \r\n\r\n        function formatEmail(cellValue, options, rowObject) {\r\n            if (r" +
"owObject.Type == emailBlackListItemTypeEnum_EmailAddressInt)\r\n                r" +
"eturn \'<a href=\"mailto:\' + $.jgrid.htmlEncode(cellValue) + \'\">\' + $.jgrid.htmlEncode(cellValue) + \'</a>\';\r\n            e" +
"lse\r\n                return $.jgrid.htmlEncode(cellValue);\r\n        }\r\n\r\n        function formatEmail" +
"BlackListItemTypeEnum(cellValue, options, rowObject) {\r\n            switch (c" +
"ellValue)\r\n            {\r\n                case 1:\r\n                    re" +
"turn \'");


            
            #line 104 "..\..\Areas\Admin\Views\EmailBlackList\Index.cshtml"
                       // The case labels 1 and 2 are fixed numbers in the script, not taken from
                       // the enum, so they must equal the numeric values of EmailAddress and
                       // EmailDomain. Any other value matches no case and the function returns
                       // undefined.
                       Write(Requestor.Application.Core.Localization.Languages.GetText(Requestor.Domain.Model.Enumerations.EmailBlackListItemTypeEnum.EmailAddress));

            
            #line default
            #line hidden
WriteLiteral("\';\r\n                case 2:\r\n                    return \'");


            
            #line 106 "..\..\Areas\Admin\Views\EmailBlackList\Index.cshtml"
                       Write(Requestor.Application.Core.Localization.Languages.GetText(Requestor.Domain.Model.Enumerations.EmailBlackListItemTypeEnum.EmailDomain));

            
            #line default
            #line hidden
WriteLiteral(@"';
            }
        }

        function formatEmailBlackListActionEnum(cellValue, options, rowObject) {
            switch (cellValue) {
                case 1:
                    return '");


            
            #line 112 "..\..\Areas\Admin\Views\EmailBlackList\Index.cshtml"
                       // The same fixed mapping applies to actions: 1 and 2 must be the numeric
                       // values of BlockEmail and MarkTicketAsSpam.
                       Write(Requestor.Application.Core.Localization.Languages.GetText(Requestor.Domain.Model.Enumerations.EmailBlackListActionEnum.BlockEmail));

            
            #line default
            #line hidden
WriteLiteral("\';\r\n                case 2:\r\n                    return \'");


            
            #line 114 "..\..\Areas\Admin\Views\EmailBlackList\Index.cshtml"
                       Write(Requestor.Application.Core.Localization.Languages.GetText(Requestor.Domain.Model.Enumerations.EmailBlackListActionEnum.MarkTicketAsSpam));

            
            #line default
            #line hidden
WriteLiteral(@"';
            }
        }

        function formatActions(cellValue, options, rowObject) {
            var actionHtml = ""<a data-toggle='tooltip' title='");


                                                            // Builds two icon links per row; their editLink and
                                                            // deleteLink classes are what the grid's delegated
                                                            // click handlers match, so those handlers also cover
                                                            // rows added after a reload.
                                                            Write(GlobalResources.Global.Edit);

            
            #line default
            #line hidden
WriteLiteral(@"' class='editLink jqgrid-bootstrap-table-edit' href='javascript:void(0);'><i class=\""fa fa-pencil-square-o fa-lg fa-fw\""></i></a>"";
            actionHtml += ""<a class='deleteLink jqgrid-bootstrap-table-delete' data-toggle='tooltip' title='");


                                                                                                                Write(GlobalResources.Global.Delete);

            
            #line default
            #line hidden
// Edit click handler: empties the dialog, adds the loading-32 class, opens it, then loads
// EmailBlackListItemPartial/{row id} into it.
WriteLiteral(@"' href='javascript:void(0);'><i class=\""fa fa-trash-o fa-lg fa-fw\""></i></a>"";
            return actionHtml;
        }

        $('#jqGridEmailBlackList').on(""click"", "".editLink"", function (e) {
            e.preventDefault();
            var id = $(this).closest('tr.jqgrow').attr(""id"");
            $('#dialog-editEmailBlackListItem').empty();
            $('#dialog-editEmailBlackListItem').addClass('loading-32');
            $('#dialog-editEmailBlackListItem').dialog('open');
            $('#dialog-editEmailBlackListItem').load(RQ_URL + '/Admin/EmailBlackList/EmailBlackListItemPartial/' + id, function () {  });
        });

        $('#dialog-editEmailBlackListItem').dialog({
            autoOpen: false,
            width: 400,
            buttons: {
                """);


           // Save handler: posts the serialized form loaded into the edit dialog to
           // UpdateEmailBlackListItem, with the same success and error handling as Create.
           Write(GlobalResources.Global.Save);

            
            #line default
            #line hidden
WriteLiteral(@""": function () {
                    $('#dialog-editEmailBlackListItem .lbEmailBlackListItemError').hide();

                    $.post(
                        RQ_URL + '/Admin/EmailBlackList/UpdateEmailBlackListItem',
                        $('#dialog-editEmailBlackListItem form').serialize(),
                        function (data) {
                            if (data.Success) {
                                $('#dialog-editEmailBlackListItem').dialog(""close"");
                                ShowSuccess(data.Message);
                                $(""#jqGridEmailBlackList"").trigger('reloadGrid');
                            }
                            else {
                                $('#dialog-editEmailBlackListItem .lbEmailBlackListItemError').text(data.Message);
                                $('#dialog-editEmailBlackListItem .lbEmailBlackListItemError').show();
                            }
                        },
                        ""json""
                    )
                    .fail(function (error) { alert(error.responseText); })
                    .done(function () { });
                },
                """);


           // Cancel closes the edit dialog and leaves the loaded form in place until the next edit
           // click empties it.
           Write(GlobalResources.Global.Cancel);

            
            #line default
            #line hidden
// Closes the document-ready handler, so all the bindings above run only after the DOM is parsed.
WriteLiteral("\": function () {\r\n                    $(this).dialog(\"close\");\r\n        " +
"        }\r\n            }\r\n        });\r\n\r\n\r\n    });\r\n</script>");


        }
    }
}

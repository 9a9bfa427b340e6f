/*
 * Renders a user's e-mail signature manager as HTML with embedded script. The page writes, in
 * order, a hidden user id, an "add" button, the current signature list, a hidden edit dialog, a
 * hidden delete-confirmation dialog and a script block. The script turns the edit dialog into a
 * jQuery UI modal with a TinyMCE editor and a select2 mailbox picker. It also posts saves and
 * deletes to Account endpoints and refreshes the list afterwards. Browser-side state lives in DOM
 * fields: hiddenUserId names the owner and hiddenId names the signature being edited, with -1 for
 * a new one.
 */
#pragma warning disable 1591

namespace ASP
{
    using RequestorWebMVC;
    using System;
    
    #line 2 "..\..\Views\Account\_UserSignatures.cshtml"
    
    #line default
    #line hidden
    
    #line 3 "..\..\Views\Account\_UserSignatures.cshtml"
    using System.Net.Http;
    
    #line default
    #line hidden
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Http;
    using System.Web.Security;
    
    #line 4 "..\..\Views\Account\_UserSignatures.cshtml"
    using System.Web.UI;
    
    #line default
    #line hidden
    
    #line 1 "..\..\Views\Account\_UserSignatures.cshtml"
    using LocalResources;
    
    #line default
    #line hidden
    using MvcSiteMapProvider;
    using Requestor;
    using Requestor.Application.Core;
    using Requestor.Application.Interfaces;
    using Requestor.Application.Security;
    using Requestor.Application.Services;
    using Requestor.Domain.Enumerations;
    using Requestor.Domain.Model;
    using Requestor.Domain.Repository;
    using Requestor.IoC;
    using RequestorWebMVC.Controllers;
    using RequestorWebMVC.Models;
    using Trirand.Web.Mvc;
    
    #line 393 "..\..\Views\Account\_UserSignatures.cshtml"
     
    
    #line default
    #line hidden
    using System;
    
    
    
    
    using System.Web;
    
    using System.Web.Helpers;
    
    using System.Web.Mvc;
    
    using System.Web.Mvc.Ajax;
    
    using System.Web.Mvc.Html;
    
    using System.Web.Routing;
    
    using System.Web.WebPages;
    
    
    /// <summary>
    /// Typed view over UserSignaturesModel. Of the model it reads only UserProviderKey,
    /// UserSignatures and ServiceMailboxes, and it writes the page body once per request through
    /// Execute.
    /// </summary>
    public class _Page_Views_Account__UserSignatures_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.UserSignaturesModel>
    {
        public _Page_Views_Account__UserSignatures_cshtml()
        {
        }
        /// <summary>
        /// Casts the request's HttpApplication to global_asax, so an application of any other type
        /// raises InvalidCastException when this property is read.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Emits the markup strictly top to bottom, and that order is relied on. The script's
        /// top-level change handler for #cbAutomaticUse binds as soon as the script runs, so the
        /// checkbox must already be written above it. The dialogs and the editor are only wired up
        /// on document ready.
        /// </summary>
        public override void Execute()
        {
WriteLiteral("\r\n");
 
var vq = RequestorWebMVC.App_Start.Version._Current.VersionQueryString;

WriteLiteral("\r\n\r\n");

WriteLiteral("<input");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" id=\"hiddenUserId\"");

// Stores the model's UserProviderKey for later script use: the save post sends it as UserId, and
// reloadUserSignatures sends it as id. The false flag marks the value as non-literal, so it is
// written HTML-encoded.
WriteAttribute("value", Tuple.Create(" value=\"", 212), Tuple.Create("\"", 242)
, Tuple.Create(Tuple.Create("", 220), Tuple.Create<System.Object, System.Int32>(Model.UserProviderKey
, 220), false)
);

WriteLiteral(" />\r\n\r\n");

WriteLiteral("<div");

WriteLiteral(" class=\"margin-bottom\"");

WriteLiteral(">\r\n    <button");

WriteLiteral(" id=\"newUserSignatureDetail\"");

// AddNewUserSignature clears every dialog field and sets hiddenId to -1 before opening the dialog,
// so a new entry never inherits values from a previous edit.
WriteLiteral(" onclick=\"AddNewUserSignature();\"");

WriteLiteral(" class=\"btn btn-default\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-plus\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i> ");

Write(LocalResources.Account._UserSignatures.AddNew);

WriteLiteral("</button>\r\n</div>\r\n\r\n");

WriteLiteral("<div");

WriteLiteral(" id=\"TableUserSignatures\"");

WriteLiteral(">\r\n");

WriteLiteral("    ");

// The list partial is placed inside #TableUserSignatures because reloadUserSignatures replaces
// this div's contents after each save or delete. Renaming the id would stop the list from
// refreshing.
Write(Html.Partial("_UserSignaturesList", Model.UserSignatures));

WriteLiteral("\r\n</div>\r\n\r\n\r\n");

WriteLiteral("<div");

// Starts hidden and is later made a modal dialog with autoOpen false, so it only appears through
// AddNewUserSignature or a successful EditUserSignature load.
WriteLiteral(" id=\"dialog-userSignature\"");

WriteLiteral(" class=\"hidden\"");

WriteLiteral(" style=\"min-width: 800px;\"");

WriteAttribute("title", Tuple.Create(" title=\"", 668), Tuple.Create("\"", 728)
, Tuple.Create(Tuple.Create("", 676), Tuple.Create<System.Object, System.Int32>(LocalResources.Account._UserSignatures.NewSignature
, 676), false)
);

WriteLiteral(">    \r\n    <input");

WriteLiteral(" type=\"hidden\"");

// Holds the id of the signature being edited, and -1 when adding. Save posts it as Id, so a stale
// value would overwrite the wrong record.
WriteLiteral(" id=\"hiddenId\"");

WriteLiteral(" />\r\n\r\n    <form>        \r\n        <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n            <label");

WriteLiteral(" class=\"control-label\"");

WriteLiteral(">");

Write(LocalResources.Account._UserSignatures.Title);

WriteLiteral("</label>\r\n            <div>\r\n                <input");

WriteLiteral(" id=\"tbUserSignatureName\"");

WriteLiteral(" type=\"text\"");

WriteLiteral(" class=\"required form-control\"");

WriteLiteral(">\r\n                <div");

WriteLiteral(" id=\"divUserSignatureNameRequired\"");

// Validation messages stay hidden until Save hides all .valid-error elements and then shows only
// the ones whose field failed.
WriteLiteral(" class=\"valid-error hidden\"");

WriteLiteral(">");

Write(LocalResources.Account._UserSignatures.RequiredTitle);

WriteLiteral("</div>\r\n            </div>\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n            <div>\r\n                <textarea");

WriteLiteral(" class=\"tinymce\"");

WriteLiteral(" id=\"tbUserSignatureText\"");

WriteLiteral("></textarea>\r\n                <div");

WriteLiteral(" id=\"divSignatureTextRequired\"");

WriteLiteral(" class=\"valid-error hidden\"");

WriteLiteral(">");

Write(LocalResources.Account._UserSignatures.RequiredSignatureText);

WriteLiteral("</div>\r\n            </div>\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n            <div>\r\n                <div");

WriteLiteral(" class=\"checkbox\"");

WriteLiteral(">\r\n                    <label>\r\n                        <input");

WriteLiteral(" type=\"checkbox\"");

WriteLiteral(" id=\"cbAutomaticUse\"");

WriteLiteral(" />");

Write(LocalResources.Account._UserSignatures.AutomaticUse);

WriteLiteral("\r\n                    </label>\r\n                </div>\r\n            </div>\r\n        </div>\r\n        <div");

// Hidden by default and shown only while the automatic-use checkbox is ticked. Its visibility is
// toggled by the change handler, by EditUserSignature from the loaded data, and by
// AddNewUserSignature, which hides it.
WriteLiteral(" id=\"divServiceMailboxes\"");

WriteLiteral(" hidden=\"hidden\"");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n            <div>\r\n                <label");

WriteLiteral(" class=\"col-md-3 control-label\"");

WriteLiteral(">");

Write(LocalResources.Account._UserSignatures.ServiceMailbox);

WriteLiteral("</label>\r\n                <div");

WriteLiteral(" class=\"col-md-9\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

// The multiple attribute makes this a multi-select, so .val() yields an array of selected values,
// which is posted as SelectedServiceMailboxes. select2 is applied on document ready.
Write(Html.DropDownList("ddlServiceMailboxes", Model.ServiceMailboxes, new
                { @class="select2-100 form-control", multiple="multiple", id = "ddlServiceMailboxes"}));

WriteLiteral("\r\n                </div>\r\n            </div>\r\n        </div>\r\n    </form>\r\n</div>\r\n\r\n");

WriteLiteral("<div");

WriteLiteral(" id=\"dialog-confirmUserSignatureDelete\"");

WriteLiteral(" class=\"hidden\"");

// Confirmation dialog for deletion. DeleteUserSignatureConfirm rebuilds its buttons on every call
// so the Yes button captures the id of the row being deleted.
WriteAttribute("title", Tuple.Create(" title=\"", 2493), Tuple.Create("\"", 2561)
, Tuple.Create(Tuple.Create("", 2501), Tuple.Create<System.Object, System.Int32>(LocalResources.Account._UserSignatures.DeleteSignatureTitle
, 2501), false)
);

WriteLiteral(">\r\n    <p><span");

WriteLiteral(" class=\"ui-icon ui-icon-alert\"");

WriteLiteral(" style=\"float:left; margin:0 7px 20px 0;\"");

WriteLiteral("></span>");

Write(LocalResources.Account._UserSignatures.DeleteSignature);

WriteLiteral("</p>\r\n</div>\r\n\r\n");

// On Save, an empty or whitespace-only title and empty editor content are both checked before
// returning, so both messages can appear at once. Only when neither fails is the post sent, and
// the always handler closes the dialog and ends the busy indicator even when the post fails.
WriteLiteral("<script>\r\n    $(document).ready(function () {\r\n        $(\"#ddlServiceMailboxes\").select" +
"2({ width: \'100%\' });\r\n\r\n        tinymce.init({\r\n            selector: \'#tbUserSigna" +
"tureText\',\r\n            cache_suffix: \"?ver=\" + ver,\r\n            theme: \"silver\",\r\n  " +
"          width: \"100%\",\r\n            plugins: [\"paste autolink autoresize code ima" +
"ge searchreplace link charmap visualblocks fullscreen nonbreaking hr media\"],\r\n     " +
"       content_css: \"");

// Url.Content resolves the app-relative stylesheet path against the application root so the editor
// finds it under a virtual directory.
Write(Url.Content("~/Content/tiny_mce.css"));

WriteLiteral("\",\r\n            toolbar: \"bold italic underline strikethrough | fontsizeselect | f" +
"orecolor backcolor | bullist numlist | link unlink | image code\",\r\n            entity" +
"_encoding: \"raw\",\r\n            convert_fonts_to_spans: true,\r\n            paste_data_im" +
"ages: true,\r\n            language: language,\r\n            branding: false,\r\n          " +
"  contextmenu: false,\r\n            browser_spellcheck: true,\r\n        });\r\n\r\n        $(" +
"\"#dialog-userSignature\").dialog({\r\n            autoOpen: false,\r\n            modal: tr" +
"ue,\r\n            resizable: false,\r\n            width: \'auto\',\r\n            buttons: [" +
"\r\n                {\r\n                    text: Localization_Save,\r\n                    " +
"click: function () {\r\n                        $(\".valid-error\").hide();\r\n               " +
"         var error = false;\r\n\r\n                        if ($(\'#tbUserSignatureName\').va" +
"l().trim() == \'\') {\r\n                            $(\'#divUserSignatureNameRequired\').sho" +
"w();\r\n                            error = true;\r\n                        }\r\n\r\n                  " +
"      var content = tinyMCE.activeEditor.getContent();\r\n                        if (cont" +
"ent == \'\' || content == null) {\r\n                            $(\'#divSignatureTextRequire" +
"d\').show();\r\n                            error = true;\r\n                        }\r\n\r\n             " +
"           if (!error) {\r\n                            OnAjaxBegin(Localization_Saving);\r\n   " +
"                         $.post(\r\n                                RQ_URL + \"/Account/InsertOr" +
"UpdateUserSignature\",\r\n                                {\r\n                                    Id: $(\'" +
"#hiddenId\').val(),\r\n                                    Title: $(\'#tbUserSignatureName\').val" +
"(),\r\n                                    SignatureText: tinyMCE.activeEditor.getContent()" +
",\r\n                                    AutomaticUse: $(\'#cbAutomaticUse\').prop(\'checked\')" +
",\r\n                                    UserId: $(\'#hiddenUserId\').val(),\r\n                  " +
"                  SelectedServiceMailboxes: $(\"#ddlServiceMailboxes\").val()\r\n             " +
"                   },\r\n                                function (data) {\r\n                  " +
"              },\r\n                                \"json\"\r\n                            )\r\n      " +
"                          .fail(function (error) { alert(error.responseText); })\r\n           " +
"                     .done(function () { reloadUserSignatures(); ShowSuccess(\"");

// After a successful save, the list is reloaded and a localized success message is shown; failures
// alert the server's response text instead.
Write(LocalResources.Account._UserSignatures.UserSignatureSaveSuccess);

// EditUserSignature fetches the record by GET, fills every field, and mirrors AutomaticUse onto
// the mailbox section. It triggers change so select2 redraws the selection, and opens the dialog
// only in done, so a failed load never shows stale fields.
WriteLiteral("\"); })\r\n                                .always(function () {\r\n                     " +
"               $(\"#dialog-userSignature\").dialog(\"close\");\r\n                              " +
"      OnAjaxComplete();\r\n                                });\r\n                        }\r\n  " +
"                  }\r\n                },\r\n                {\r\n                    text: " +
"Localization_Cancel,\r\n                    click: function () {\r\n                        " +
"$(this).dialog(\"close\");\r\n                    }\r\n                },\r\n            ],\r\n  " +
"      });\r\n    });\r\n\r\n    function DeleteUserSignatureConfirm(id, userId) {\r\n        $(" +
"\"#dialog-confirmUserSignatureDelete\").dialog({\r\n            buttons: [\r\n                {" +
"\r\n                    text: Localization_Yes,\r\n                    click: function () {" +
"\r\n                        DeleteUserSignature(id, userId);\r\n                        $(thi" +
"s).dialog(\"close\");\r\n                    }\r\n                },\r\n                {\r\n       " +
"             text: Localization_No,\r\n                    click: function () {\r\n            " +
"            $(this).dialog(\"close\");\r\n                    }\r\n                }\r\n          " +
"  ]\r\n        });\r\n\r\n        $(\"#dialog-confirmUserSignatureDelete\").dialog(\"open\");\r\n   " +
" }\r\n\r\n    function EditUserSignature(id) {\r\n        OnAjaxBegin();\r\n        $.get(\r\n   " +
"         RQ_URL + \"/Account/GetUserSignature\",\r\n            {\r\n                id: id," +
"\r\n            },\r\n            function (data) {\r\n                $(\"#hiddenId\").val(data" +
".Id);\r\n                $(\"#tbUserSignatureName\").val(data.Title);\r\n                tinyMCE." +
"activeEditor.setContent(data.SignatureText);\r\n                $(\"#cbAutomaticUse\").prop(" +
"\"checked\", data.AutomaticUse);\r\n                if (data.AutomaticUse) {\r\n               " +
"     $(\'#divServiceMailboxes\').show();\r\n                } else {\r\n                    $" +
"(\'#divServiceMailboxes\').hide();\r\n                }\r\n                $(\"#ddlServiceMailbox" +
"es\").val(data.SelectedServiceMailboxes).trigger(\"change\");\r\n                $(\"#dialog-u" +
"serSignature\").dialog(\"option\", \"title\", \"");

// The dialog title switches to the edit caption here, and AddNewUserSignature switches it back to
// the new-signature caption, since one dialog serves both modes.
Write(LocalResources.Account._UserSignatures.EditSignature);

WriteLiteral("\");\r\n            },\r\n            \"json\"\r\n        )\r\n            .fail(function (" +
"error) { alert(error.responseText); })\r\n            .done(function () {\r\n               " +
" $(\"#dialog-userSignature\").dialog(\"open\");\r\n            })\r\n            .always(funct" +
"ion () {\r\n                OnAjaxComplete();\r\n            });\r\n    }\r\n\r\n    function Dele" +
"teUserSignature(id, userId) {\r\n        OnAjaxBegin();\r\n\r\n        $.post(\r\n            RQ" +
"_URL + \"/Account/DeleteUserSignature\",\r\n            {\r\n                id: id,\r\n         " +
"   },\r\n            \"json\"\r\n        )\r\n            .fail(function (error) { alert(error" +
".responseText); })\r\n            .done(function (data) {\r\n                if (data.Success" +
") {\r\n                    ShowSuccess(\"");

// A delete can fail even with HTTP success: the response's Success flag decides between the
// success message plus reload, and ShowError with the server's Message.
Write(LocalResources.Account._UserSignatures.UserSignatureDeleteSuccess);

WriteLiteral("\");\r\n                    reloadUserSignatures();\r\n                }\r\n               " +
" else {\r\n                    ShowError(data.Message);\r\n                }\r\n            })" +
"\r\n            .always(function () { OnAjaxComplete(); });\r\n    }\r\n\r\n    function AddNewU" +
"serSignature() {\r\n        $(\"#dialog-userSignature\").dialog(\"option\", \"title\", \"");

// Resets the dialog for a new entry. Setting the picker to "" and triggering change clears
// select2's displayed selection, which setting the value alone would not refresh.
Write(LocalResources.Account._UserSignatures.NewSignature);

// jQuery's load with an object argument issues a POST and replaces #TableUserSignatures with the
// response. The dialog widget is redefined so its _title writes the title as HTML rather than
// text. For example, an empty title becomes a non-breaking space, which keeps the title bar from
// collapsing.
WriteLiteral("\");\r\n        $(\"#hiddenId\").val(-1);\r\n        $(\"#tbUserSignatureName\").val(\'\');\r\n    " +
"    tinyMCE.activeEditor.setContent(\'\');\r\n        $(\"#cbAutomaticUse\").prop(\"checked\", fa" +
"lse);\r\n        $(\'#divServiceMailboxes\').hide();\r\n        $(\"#ddlServiceMailboxes\").val(" +
"\"\").trigger(\"change\");\r\n        $(\"#dialog-userSignature\").dialog(\"open\");\r\n    }\r\n\r\n " +
"   function reloadUserSignatures() {\r\n        $(\"#TableUserSignatures\").load(\r\n         " +
"   RQ_URL + \"/Account/PartialReloadUserSignatures\",\r\n            {\r\n                id: " +
"$(\'#hiddenUserId\').val()\r\n            }\r\n        );\r\n    }\r\n\r\n    $(\'#cbAutomaticUse" +
"\').change(function () {\r\n        if ($(this).prop(\"checked\")) {\r\n            $(\'#divSe" +
"rviceMailboxes\').show();\r\n        } else {\r\n            $(\'#divServiceMailboxes\').hide" +
"();\r\n        }\r\n    });\r\n\r\n    $.widget(\"ui.dialog\", $.extend({}, $.ui.dialog.prototype, " +
"{\r\n        _title: function (title) {\r\n            if (!this.options.title) {\r\n            " +
"    title.html(\"&#160;\");\r\n            } else {\r\n                title.html(this.options." +
"title);\r\n            }\r\n        }\r\n    }));\r\n</script>");

        }
    }
}
#pragma warning restore 1591

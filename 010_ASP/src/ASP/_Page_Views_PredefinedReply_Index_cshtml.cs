/*
 * Renders the admin page for predefined replies. It writes a button that opens an editor dialog,
 * the reply table from the "_Table" partial, and hidden dialogs for editing a reply, editing
 * categories and confirming deletions, followed by an inline script that wires them up. Execute
 * writes the markup in document order, taking captions from LocalResources and data from the
 * PredefinedReplyModels model. The script sets up TinyMCE and a jQuery UI dialog whose Save button
 * validates the shared form fields and posts them. AddNewReply and EditReply reset or fill those
 * fields before opening the dialog, and DeleteReply posts a reply id.
 */
namespace ASP {
    using RequestorWebMVC;
    using System;
    using System.Web.Mvc.Html;
    using RequestorWebMVC.Models.Extensions;
    using Microsoft.CSharp.RuntimeBinder;
    
    
    #line 2 "..\..\..\..\..\RequestorWebMVC\Views\PredefinedReply\Index.cshtml"
    /// <summary>
    /// The view reads two things from its PredefinedReplyModels model: PredefinedReplies, which
    /// feeds the table partial, and OperatorGroups, which feeds the operator group picker.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class _Page_Views_PredefinedReply_Index_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.Administration.PredefinedReplyModels> {
        public _Page_Views_PredefinedReply_Index_cshtml() {
        }

        /// <summary>
        /// Casts the running HttpApplication to global_asax; the explicit cast throws
        /// InvalidCastException if the application instance is of any other type.
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }

        /// <summary>
        /// Writes the page body straight into the response in source order. The "head" section is
        /// only registered here, and its body is written later when the layout renders that
        /// section.
        /// </summary>
        public override void Execute() {
            // Set before any output is written. The layout is rendered after this body, so it can
            // read the title.
            ViewBag.Title = LocalResources.PredefinedReply.Index.Replies;

#line default
#line hidden

#line 2 "..\..\..\..\..\RequestorWebMVC\Views\PredefinedReply\Index.cshtml"
                     
    // Appended to the script URL below, so the URL changes whenever this value changes and the
    // browser requests the file again instead of reusing a cached copy.
    string ver = RequestorWebMVC.App_Start.Version._Current.VersionQueryString;

#line default
#line hidden
WriteLiteral("\r\n");


            
            #line 6 "..\..\..\..\..\RequestorWebMVC\Views\PredefinedReply\Index.cshtml"
 // The lambda is stored, not run. Its script tag appears wherever the layout calls
 // RenderSection("head"), not at this point in the body.
 DefineSection("head", () => {

WriteLiteral("\r\n    <script");

// Url.Content resolves the leading ~ against the application root. For example, under a virtual
// directory /app the src becomes /app/Scripts/functions-PredefinedReply.js?ver= followed by the
// value of ver.
WriteAttribute("src", Tuple.Create(" src=\"", 252), Tuple.Create("\"", 323)
, Tuple.Create(Tuple.Create("", 258), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/functions-PredefinedReply.js?ver=" + ver)
, 258), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script>\r\n");


});

// Keeps the TinyMCE editing iframe at least 153px tall inside the dialog.
WriteLiteral(@"<style>
    .mce-container iframe {
        min-height: 153px;
    }
</style>
<div");

WriteLiteral(" class=\"margin-bottom\"");

WriteLiteral(">\r\n    <button");

WriteLiteral(" type=\"button\"");

// AddNewReply is declared as a function in the inline script at the end of the page. That script
// has run by the time a user can click, so the name resolves.
WriteLiteral(" onclick=\"AddNewReply();\"");

WriteLiteral(" class=\"btn btn-default\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-plus\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i> ");

            
            #line 18 "..\..\..\..\..\RequestorWebMVC\Views\PredefinedReply\Index.cshtml"
                                                        // Write HTML-encodes the resource text before it
                                                        // goes into the button caption.
                                                        Write(LocalResources.PredefinedReply.Index.Create);

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n</div>\r\n\r\n<div");

WriteLiteral(" id=\"TableReplies\"");

WriteLiteral(">\r\n");

WriteLiteral("    ");

            
            #line 22 "..\..\..\..\..\RequestorWebMVC\Views\PredefinedReply\Index.cshtml"
// Renders the "_Table" partial inline, with the reply collection as its model, inside the
// TableReplies container.
Write(Html.Partial("_Table", Model.PredefinedReplies));

            
            #line default
            #line hidden
WriteLiteral("\r\n</div>\r\n\r\n<div");

// Hidden by its class until the jQuery UI dialog is opened. The title attribute is only the
// initial caption; AddNewReply and EditReply replace it through the dialog's title option.
WriteLiteral(" id=\"dialog-new-reply\"");

WriteLiteral(" class=\"hidden\"");

WriteLiteral(" style=\"min-width: 1100px;\"");

WriteAttribute("title", Tuple.Create(" title=\"", 817), Tuple.Create("\"", 872)
            
            #line 25 "..\..\..\..\..\RequestorWebMVC\Views\PredefinedReply\Index.cshtml"
, Tuple.Create(Tuple.Create("", 825), Tuple.Create<System.Object, System.Int32>(LocalResources.PredefinedReply.Index.NewAnswer
, 825), false)
);

WriteLiteral(">\r\n    <input");

WriteLiteral(" type=\"hidden\"");

// Holds "-1" after AddNewReply or the loaded reply's id after EditReply. Save posts it as Id to
// AddReplyOrUpdate.
WriteLiteral(" id=\"tbReplyId\"");

WriteLiteral(" />\r\n\r\n    <form");

WriteLiteral(" class=\"form-horizontal\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n            <label");

WriteLiteral(" class=\"col-md-2 control-label\"");

WriteLiteral(">");

            
            #line 29 "..\..\..\..\..\RequestorWebMVC\Views\PredefinedReply\Index.cshtml"
                                             Write(LocalResources.PredefinedReply.Index.Category);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n            <div");

WriteLiteral(" class=\"col-md-8\"");

WriteLiteral(">\r\n                <div");

// Left empty in this markup. The script sets its value to "-1" or to the loaded reply's category
// and triggers change after calling RealodSelect2ForCategories.
WriteLiteral(" id=\"trCategoryOption\"");

WriteLiteral("></div>                \r\n            </div>\r\n            <div");

WriteLiteral(" class=\"col-md-2\"");

WriteLiteral(">\r\n                <a");

WriteLiteral(" id=\"aEditCategory\"");

// An href of javascript:void(0) keeps a click on this link from navigating away from the page.
WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" class=\"normal\"");

WriteLiteral(">(");

            
            #line 33 "..\..\..\..\..\RequestorWebMVC\Views\PredefinedReply\Index.cshtml"
                                                                              // Html.Raw writes the resource without HTML
                                                                              // encoding, so any markup or entities in
                                                                              // GlobalResources.Global.Edit are rendered as such.
                                                                              Write(Html.Raw(GlobalResources.Global.Edit));

            
            #line default
            #line hidden
WriteLiteral(")</a>\r\n            </div>\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n            <label");

WriteLiteral(" class=\"col-md-2 control-label\"");

WriteLiteral(">");

            
            #line 37 "..\..\..\..\..\RequestorWebMVC\Views\PredefinedReply\Index.cshtml"
                                                     Write(LocalResources.PredefinedReply.Index.AnswerName);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n            <div");

WriteLiteral(" class=\"col-md-8\"");

WriteLiteral(">\r\n                <input");

// Save trims this value. A name made only of spaces counts as empty and shows
// spanReplyNameRequired.
WriteLiteral(" id=\"tbReplyName\"");

WriteLiteral(" type=\"text\"");

WriteLiteral(" style=\"width:100%\"");

WriteLiteral(" class=\"required\"");

WriteLiteral(">\r\n                <div");

WriteLiteral(" id=\"spanReplyNameRequired\"");

// Every validation message starts hidden. Save first hides all .valid-error elements, then shows
// the ones for fields that fail.
WriteLiteral(" class=\"valid-error hidden\"");

WriteLiteral(">");

            
            #line 39 "..\..\..\..\..\RequestorWebMVC\Views\PredefinedReply\Index.cshtml"
                                                                                             Write(LocalResources.PredefinedReply.Index.PleaseEnterAnswerName);

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n            </div>\r\n            <div");

WriteLiteral(" class=\"col-md-2\"");

WriteLiteral(">                \r\n            </div>\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n            <div");

WriteLiteral(" class=\"col-md-offset-2 col-sm-8\"");

WriteLiteral(">\r\n                <textarea");

// Matched by the selector 'textarea.tinymce' in tinymce.init. The script reads and sets its
// content through tinyMCE.activeEditor rather than through the textarea's value.
WriteLiteral(" class=\"tinymce\"");

WriteLiteral(" id=\"tbReplyText\"");

WriteLiteral("></textarea>\r\n                <div");

WriteLiteral(" id=\"spanTextRequired\"");

WriteLiteral(" class=\"valid-error hidden\"");

WriteLiteral(">");

            
            #line 43 "..\..\..\..\..\RequestorWebMVC\Views\PredefinedReply\Index.cshtml"
                                                                                  Write(LocalResources.PredefinedReply.Index.FillText);

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n            </div>\r\n            <div");

WriteLiteral(" class=\"col-md-2 vertical-top\"");

WriteLiteral(">\r\n                <div");

WriteLiteral(" class=\"prepare-message-legend\"");

// Holds links whose data-value attributes carry the tokens %FNAME%, %LNAME% and %EMAIL%, labelled
// by the OperatorsName, OperarorsLastName and OperatorsEmail resources. AddNewReply and EditReply
// call .val([]) on this element.
WriteLiteral(" id=\"slConstant\"");

WriteLiteral(">\r\n                    <div>\r\n                        <a");

WriteLiteral(" href=\"javascript:void(0)\"");

WriteLiteral(" data-value=\"%FNAME%\"");

WriteLiteral(">");

            
            #line 47 "..\..\..\..\..\RequestorWebMVC\Views\PredefinedReply\Index.cshtml"
                                                                                    Write(LocalResources.PredefinedReply.Index.OperatorsName);

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n                    </div>\r\n                    <div>\r\n                        <a");

WriteLiteral(" href=\"javascript:void(0)\"");

WriteLiteral(" data-value=\"%LNAME%\"");

WriteLiteral(">");

            
            #line 50 "..\..\..\..\..\RequestorWebMVC\Views\PredefinedReply\Index.cshtml"
                                                                                        Write(LocalResources.PredefinedReply.Index.OperarorsLastName);

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n                    </div>\r\n                    <div>\r\n                        <a");

WriteLiteral(" href=\"javascript:void(0)\"");

WriteLiteral(" data-value=\"%EMAIL%\"");

WriteLiteral(">");

            
            #line 53 "..\..\..\..\..\RequestorWebMVC\Views\PredefinedReply\Index.cshtml"
                                                                                     Write(LocalResources.PredefinedReply.Index.OperatorsEmail);

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n   " +
"     </div>\r\n        <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n            <label");

WriteLiteral(" class=\"col-md-2 control-label\"");

WriteLiteral(">");

            
            #line 58 "..\..\..\..\..\RequestorWebMVC\Views\PredefinedReply\Index.cshtml"
                                                     Write(LocalResources.PredefinedReply.Index.Visibility);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n            <div");

WriteLiteral(" class=\"col-md-8\"");

WriteLiteral(">\r\n                <div>\r\n                    <input");

WriteLiteral(" type=\"radio\"");

// Both radios share the name tbVisibility, so checking one unchecks the other. Save posts the
// checked value as All.
WriteLiteral(" name=\"tbVisibility\"");

WriteLiteral(" id=\"All\"");

WriteLiteral(" checked=\"checked\"");

// "-1" marks the All option and is checked by default. Save skips the group requirement when this
// value is chosen.
WriteLiteral(" value=\"-1\"");

WriteLiteral(" /> <label");

WriteLiteral(" for=\"All\"");

WriteLiteral(">");

            
            #line 61 "..\..\..\..\..\RequestorWebMVC\Views\PredefinedReply\Index.cshtml"
                                                                              Write(LocalResources.PredefinedReply.Index.AllOperators);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n                </div>\r\n                <div>\r\n                    <div");

WriteLiteral(" style=\"float:left;padding-right:10px;\"");

WriteLiteral(">\r\n                        <input");

WriteLiteral(" type=\"radio\"");

WriteLiteral(" name=\"tbVisibility\"");

WriteLiteral(" id=\"OperatorsGroups\"");

// When this option (value "1") is checked, Save requires at least one operator group to be
// selected in tbOperators.
WriteLiteral(" value=\"1\"");

WriteLiteral(" /> <label");

WriteLiteral(" for=\"OperatorsGroups\"");

WriteLiteral(">");

            
            #line 64 "..\..\..\..\..\RequestorWebMVC\Views\PredefinedReply\Index.cshtml"
                                                                                                             Write(LocalResources.PredefinedReply.Index.OperatorGroups);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n                    </div>\r\n                    <div");

WriteLiteral(" style=\"float:left;min-width:500px;\"");

WriteLiteral(">\r\n");

WriteLiteral("                        ");

            
            #line 66 "..\..\..\..\..\RequestorWebMVC\Views\PredefinedReply\Index.cshtml"
                   // The field name SelectedOperatorGroups matches the key Save posts. The id
                   // tbOperators is what the script reads for validation and posting, so both must
                   // stay in step with the script. Multiple selection makes .val() return an
                   // array.
                   Write(Html.OperatorGroupsAjaxSelect2("SelectedOperatorGroups", Model.OperatorGroups, new { id = "tbOperators", multiple = "multiple" }, "100%"));

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </div>\r\n                </div>\r\n                <div");

WriteLiteral(" id=\"spanOperatorsRequired\"");

WriteLiteral(" class=\"valid-error hidden\"");

WriteLiteral(">");

            
            #line 69 "..\..\..\..\..\RequestorWebMVC\Views\PredefinedReply\Index.cshtml"
                                                                                                 // Shown by Save when the groups option is checked
                                                                                                 // but tbOperators has no selection.
                                                                                                 Write(LocalResources.PredefinedReply.Index.SelectOperatorGroup);

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n            </div>\r\n            <div");

WriteLiteral(" class=\"col-md-2\"");

WriteLiteral(">\r\n            </div>\r\n        </div>\r\n    </form>    \r\n</div>\r\n\r\n<div");

// Empty dialog container titled with the Category resource; this script adds no content to it.
WriteLiteral(" id=\"dialog-new-category\"");

WriteLiteral(" class=\"hidden\"");

WriteAttribute("title", Tuple.Create(" title=\"", 4334), Tuple.Create("\"", 4388)
            
            #line 77 "..\..\..\..\..\RequestorWebMVC\Views\PredefinedReply\Index.cshtml"
, Tuple.Create(Tuple.Create("", 4342), Tuple.Create<System.Object, System.Int32>(LocalResources.PredefinedReply.Index.Category
, 4342), false)
);

WriteLiteral(">\r\n</div>\r\n\r\n<div");

WriteLiteral(" id=\"dialog-confirm-reply-delete\"");

WriteLiteral(" class=\"hidden\"");

// Title and confirmation text for deleting a reply. The dialog stays hidden until jQuery UI opens
// it.
WriteAttribute("title", Tuple.Create(" title=\"", 4454), Tuple.Create("\"", 4512)
            
            #line 80 "..\..\..\..\..\RequestorWebMVC\Views\PredefinedReply\Index.cshtml"
, Tuple.Create(Tuple.Create("", 4462), Tuple.Create<System.Object, System.Int32>(LocalResources.PredefinedReply.Index.DeleteAnswer
, 4462), false)
);

WriteLiteral(">\r\n    <p><span");

WriteLiteral(" class=\"ui-icon ui-icon-alert\"");

WriteLiteral(" style=\"float:left; margin:0 7px 20px 0;\"");

WriteLiteral("></span>");

            
            #line 81 "..\..\..\..\..\RequestorWebMVC\Views\PredefinedReply\Index.cshtml"
                                                                                                                                                                    Write(LocalResources.PredefinedReply.Index.ReallyWantDeleteAnswer);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n</div>\r\n<div");

WriteLiteral(" id=\"dialog-confirm-category-delete\"");

WriteLiteral(" class=\"hidden\"");

WriteAttribute("title", Tuple.Create(" title=\"", 4736), Tuple.Create("\"", 4796)
            
            #line 83 "..\..\..\..\..\RequestorWebMVC\Views\PredefinedReply\Index.cshtml"
, Tuple.Create(Tuple.Create("", 4744), Tuple.Create<System.Object, System.Int32>(LocalResources.PredefinedReply.Index.DeleteCategory
, 4744), false)
);

WriteLiteral(">\r\n    <p><span");

WriteLiteral(" class=\"ui-icon ui-icon-alert\"");

WriteLiteral(" style=\"float:left; margin:0 7px 20px 0;\"");

WriteLiteral("></span>");

            
            #line 84 "..\..\..\..\..\RequestorWebMVC\Views\PredefinedReply\Index.cshtml"
                                                                                                                                                                         Write(LocalResources.PredefinedReply.Index.ReallyWantDeleteCategory);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n</div>\r\n\r\n<script");

WriteLiteral(" type=\"text/javascript\"");

// ver and language are used as script variables but are not declared in this block, so they must
// already exist in page scope when the ready handler runs. Otherwise tinymce.init throws a
// ReferenceError.
WriteLiteral(">\r\n    $(document).ready(function () {\r\n\r\n        tinymce.init({\r\n            se" +
"lector: \'textarea.tinymce\',\r\n            cache_suffix: \"?ver=\" + ver,\r\n         " +
"   theme: \"silver\",\r\n            width: \"100%\",\r\n            plugins: [\"emoticons " +
"preview paste autolink code\"],\r\n            content_css: \"");

            
            #line 96 "..\..\..\..\..\RequestorWebMVC\Views\PredefinedReply\Index.cshtml"
                                                      // The resolved stylesheet path is written inside a
                                                      // JavaScript string literal, so TinyMCE loads it
                                                      // into the editor frame.
                                                      Write(Url.Content("~/Content/tiny_mce.css"));

            
            #line default
            #line hidden
// Save runs all three checks before deciding, so every failing message shows at once. The
// visibility test uses loose !=, so the string "-1" from the All radio equals -1 and skips the
// group check. For example, with "1" checked and groups [], spanOperatorsRequired is shown. An
// editor content of "" shows spanTextRequired. Only when no check fails does it call OnAjaxBegin
// and post the fields as JSON.
WriteLiteral(@""",
            toolbar: ""pastetext | bold italic strikethrough | fontsizeselect | forecolor | bullist numlist | link unlink | removeformat | undo redo | charmap emotions | code preview"",
            entity_encoding: ""raw"",
            convert_fonts_to_spans: true,
            paste_data_images: true,
            language: language,
            branding: false,
            contextmenu: false,
            browser_spellcheck: true,
        });

        $(""#dialog-new-reply"").dialog({
            autoOpen: false,
            modal: true,
            resizable: false,
            width: 'auto',
            buttons: [
                {
                    text: Localization_Save,
                    click: function () {
                        $("".valid-error"").hide();
                        var error = false;

                        if ($('#tbReplyName').val().trim() == '') {
                            $('#spanReplyNameRequired').show();
                            error = true;
                        }
                        var value = $('input[name=""tbVisibility""]:checked').val();
                        var groups = $(""#tbOperators"").val();
                        if (value != -1 && groups.length == 0) {
                            $('#spanOperatorsRequired').show();
                            error = true;
                        }

                        var content = tinyMCE.activeEditor.getContent();
                        if (content == """" || content == null) {
                            $('#spanTextRequired').show();
                            error = true;
                        }

                        if (!error) {
                            OnAjaxBegin(Localization_Saving);

                            $.post(
                                RQ_URL + ""/PredefinedReply/AddReplyOrUpdate"",
                                {
                                    Id: $('#tbReplyId').val(),
                                    Name: $('#tbReplyName').val(),
                                    All: $('input[name=""tbVisibility""]:checked').val(),
                                    SelectedOperatorGroups: $(""#tbOperators"").val(),
                                    CategoryId: $(""#tbReplyCategory"").val(),
                                    Text: tinyMCE.activeEditor.getContent(),
                                },
                                function (data) {

                                },
                                ""json""
                            )
                                .fail(function (error) { alert(error.responseText); })
                                .done(function () { reloadTableReply(); ShowSuccess(""");

            
            #line 175 "..\..\..\..\..\RequestorWebMVC\Views\PredefinedReply\Index.cshtml"
                                                         // The success text is HTML-encoded by Write and then
                                                         // placed inside a JavaScript string literal passed
                                                         // to ShowSuccess.
                                                         Write(LocalResources.PredefinedReply.Index.SaveAnswerSuccess);

            
            #line default
            #line hidden
// always runs after both success and failure. After a failed save, the dialog therefore closes
// right after the alert showing the server's responseText. The dialog's close handler calls
// ReloadTableOfCategories whenever it closes, whether through Save, Cancel or the title bar
// button.
WriteLiteral(@"""); })
                                .always(function () {
                                    $(""#dialog-new-reply"").dialog(""close"");
                                    OnAjaxComplete();
                                });

                        }
                    }
                },
                {
                    text: Localization_Cancel,
                    click: function () {
                        $(this).dialog(""close"");
                    }
                },
            ],
            close: function (event, ui) { ReloadTableOfCategories(); }
        });
    });

    function AddNewReply() {
        $(""#dialog-new-reply"").dialog(""option"", ""title"", """);
            
            #line 197 "..\..\..\..\..\RequestorWebMVC\Views\PredefinedReply\Index.cshtml"
                                           // Sets the dialog caption to the NewAnswer resource
                                           // before the fields are reset and the dialog opens.
                                           Write(LocalResources.PredefinedReply.Index.NewAnswer);

            
            #line default
            #line hidden
// AddNewReply puts the shared form back to the new-reply state in a fixed order.
// RealodSelect2ForCategories runs before the category picker is set to "-1". tbReplyId becomes
// "-1" so Save posts that id. The All radio is checked before checkVisibility runs, so that
// function sees the reset choice. The change triggers let the select2 widgets redraw their cleared
// values.
WriteLiteral(@""");
        RealodSelect2ForCategories();
        selectedCategory = -1;
        $(""#tbReplyId"").val(""-1"");
        $(""#slConstant"").val([]);
        tinyMCE.activeEditor.setContent('');
        $(""#tbReplyName"").val("""");
        $(""#All"").prop(""checked"", true);
        checkVisibility();
        $(""#tbOperators"").val("""").trigger(""change"");
        $(""#trCategoryOption"").val(""-1"").trigger(""change"");
        $(""#dialog-new-reply"").dialog(""open"");
    }

    function EditReply(id) {
        OnAjaxBegin(""Načítám"");
        $.get(
            RQ_URL + ""/PredefinedReply/GetReply"",
            {
                id: id,
            },
            function (data) {
                RealodSelect2ForCategories();
                $(""#tbReplyId"").val(data.id);
                tinyMCE.activeEditor.setContent(data.text);
                $(""#tbReplyName"").val(data.name);
                $(""#All"").prop(""checked"", data.all);
                $(""#slConstant"").val([]);
                if (data.all == false) {
                    $(""#OperatorsGroups"").prop(""checked"", true);
                }
                checkVisibility();
                $(""#tbOperators"").val(data.operators).trigger(""change"");
                $(""#trCategoryOption"").val(""-1"").trigger(""change"");
                selectedCategory = -1;
                if (data.category != null) {
                    selectedCategory = data.category;
                    $(""#trCategoryOption"").val(data.category).trigger(""change"");
                }
                $(""#dialog-new-reply"").dialog(""option"", ""title"", """);
            
            #line 234 "..\..\..\..\..\RequestorWebMVC\Views\PredefinedReply\Index.cshtml"
                                                                   // EditReply fills the form inside the GET success
                                                                   // callback from the returned id, text, name, all,
                                                                   // operators and category. When all is false,
                                                                   // checking OperatorsGroups unchecks All, because the
                                                                   // two radios share a name. A null category leaves
                                                                   // selectedCategory and the picker at -1. The caption
                                                                   // is switched to EditAnswer last.
                                                                   Write(LocalResources.PredefinedReply.Index.EditAnswer);

            
            #line default
            #line hidden
// The dialog opens in done, which runs after the success callback has filled the fields. A failed
// GET shows an alert and leaves the dialog closed, and always ends the busy state in either case.
WriteLiteral(@""");
            },
            ""json""
        )
            .fail(function (error) { alert(error.responseText); })
            .done(function () {
                $(""#dialog-new-reply"").dialog(""open"");
            })
            .always(function () {
                OnAjaxComplete();
            });
    }

    function DeleteReply(id) {
        OnAjaxBegin();

        $.post(
            RQ_URL + ""/PredefinedReply/DeleteReply"",
            {
                id: id,
            },
            ""json""
        )
            .fail(function (error) { alert(error.responseText); })
            .done(function () { reloadTableReply(); ShowSuccess(""");
            
            #line 258 "..\..\..\..\..\RequestorWebMVC\Views\PredefinedReply\Index.cshtml"
                                                               // DeleteReply posts only the id. On success it
                                                               // reloads the reply table and shows this
                                                               // HTML-encoded message; on failure it alerts the
                                                               // server's responseText.
                                                               Write(LocalResources.PredefinedReply.Index.DeleteAnswerSuccess);

            
            #line default
            #line hidden
// Redefines ui.dialog so the title is set with .html() instead of as plain text. Entities and
// markup in a title option are rendered, and an empty or missing title becomes &#160;, so the
// title bar is never empty.
WriteLiteral(@"""); })
            .always(function () { OnAjaxComplete(); });
    }

    $.widget(""ui.dialog"", $.extend({}, $.ui.dialog.prototype, {
        _title: function (title) {
            if (!this.options.title) {
                title.html(""&#160;"");
            } else {
                title.html(this.options.title);
            }
        }
    }));
</script>");
        }
}
}

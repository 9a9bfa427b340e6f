/*
 * Renders the admin password-reset partial for one user account and ships the client script that
 * drives it. Execute writes the markup in document order. First comes a form that chooses between
 * a server-generated password and a typed one. Then comes a hidden completion dialog that shows
 * the result and can mail it. The model supplies only two things: the user key, inserted into both
 * AJAX posts, and the Language property behind the email-language list. The two forms run in
 * sequence: the first form's success response fills the dialog's fields, and the dialog's form
 * reads them back when it posts the email request.
 */
namespace ASP
{
    using System;
    using System.Dynamic;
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
    using MvcSiteMapProvider.Web.Html;
    
    #line 1 "..\..\Account\_UserAccount_ResetPassword.cshtml"
    using LocalResources.Account;
    
    #line default
    #line hidden
    using RequestorWebMVC;
    
    #line 2 "..\..\Account\_UserAccount_ResetPassword.cshtml"
    
    #line default
    #line hidden
    using RequestorWebMVC.Models;
    
    #line 3 "..\..\Account\_UserAccount_ResetPassword.cshtml"
    using RequestorWebMVC.Models.Extensions;
    
    #line default
    #line hidden
    using Requestor.Domain.Model.Enumerations;
    
    #line 4 "..\..\Account\_UserAccount_ResetPassword.cshtml"
    
    #line default
    #line hidden
    using Trirand.Web.Mvc;
    
    #line 5 "..\..\Account\_UserAccount_ResetPassword.cshtml"
    
    #line default
    #line hidden
    
    #line 6 "..\..\Account\_UserAccount_ResetPassword.cshtml"
    
    #line default
    #line hidden
    
    #line 7 "..\..\Account\_UserAccount_ResetPassword.cshtml"
    
    #line default
    #line hidden

#pragma warning disable 1591

/// <summary>
/// Strongly typed view page over UserAccountResetPasswordModel; all output happens in Execute, and
/// the class keeps no state of its own beyond what the WebViewPage base provides.
/// </summary>
public class _Page_Views_Account__UserAccount_ResetPassword_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.UserAccountResetPasswordModel> {
    public _Page_Views_Account__UserAccount_ResetPassword_cshtml() {
    }
    /// <summary>
    /// Typed access to the running application object; the cast throws InvalidCastException if
    /// Context.ApplicationInstance is not a global_asax instance.
    /// </summary>
    protected global_asax ApplicationInstance {
        get {
            return ((global_asax)(Context.ApplicationInstance));
        }
    }
    /// <summary>
    /// Writes the page top to bottom in one pass: literal markup goes out unchanged, while Write
    /// calls HTML-encode resource strings and model values. The order of calls is the order of the
    /// HTML, so moving a call moves its output.
    /// </summary>
    public override void Execute() {
WriteLiteral("<h2><i");

WriteLiteral(" class=\"fa fa-key\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i> ");

            
            #line 9 "..\..\Account\_UserAccount_ResetPassword.cshtml"
                  // Localized heading text; Write HTML-encodes the resource string before it
                  // reaches the response.
                  Write(LocalResources.Account._UserAccount_ResetPassword.ResetPassword);

            
            #line default
            #line hidden
WriteLiteral(" <span");

WriteLiteral(" class=\"loading-32\"");

WriteLiteral("></span></h2>\r\n\r\n<form");

WriteLiteral(" id=\"formResetPassword\"");

WriteLiteral(" class=\"margin-left-big margin-right-big\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"radio\"");

WriteLiteral(">\r\n            <label>\r\n                <input");

WriteLiteral(" id=\"rbResetPasswordGenerate\"");

WriteLiteral(" type=\"radio\"");

WriteLiteral(" name=\"ResetPassword\"");

// Generate mode is the default selection, which is why the password box further down starts out
// disabled; the two must stay in step, or the page would open with a mode and a box state that
// disagree.
WriteLiteral(" checked />\r\n");

WriteLiteral("                ");

            
            #line 20 "..\..\Account\_UserAccount_ResetPassword.cshtml"
           // The label text is written after the input inside the same label element, so clicking
           // the text also selects this radio.
           Write(LocalResources.Account._UserAccount_ResetPassword.GeneratePasswordAutomatically);

            
            #line default
            #line hidden
WriteLiteral("\r\n            </label>\r\n            <div");

WriteLiteral(" class=\"help-block margin-left-big\"");

WriteLiteral(">\r\n                <i");

WriteLiteral(" class=\"fa fa-info-circle\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n");

WriteLiteral("                ");

            
            #line 23 "..\..\Account\_UserAccount_ResetPassword.cshtml"
           // Help text for the generate option, encoded like the other resource strings.
           Write(LocalResources.Account._UserAccount_ResetPassword.PasswordWillBeAutomaticallyGeneratedForTheUser);

            
            #line default
            #line hidden
WriteLiteral("\r\n            </div>\r\n        </div>\r\n    </div>\r\n    <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"radio\"");

WriteLiteral(">\r\n            <label>\r\n                <input");

// Shares the name ResetPassword with the generate radio, so the browser lets only one of the two
// be checked at a time.
WriteLiteral(" id=\"rbResetPasswordManual\"");

WriteLiteral(" type=\"radio\"");

WriteLiteral(" name=\"ResetPassword\"");

WriteLiteral(" />\r\n");

WriteLiteral("                ");

            
            #line 30 "..\..\Account\_UserAccount_ResetPassword.cshtml"
           Write(LocalResources.Account._UserAccount_ResetPassword.SetPasswordManually);

            
            #line default
            #line hidden
WriteLiteral("\r\n            </label>\r\n            <div");

WriteLiteral(" class=\"margin-left-big\"");

WriteLiteral(">\r\n                <div");

WriteLiteral(" class=\"input-group\"");

WriteLiteral(">\r\n                    <input");

WriteLiteral(" id=\"tbNewPassword\"");

WriteLiteral(" type=\"password\"");

WriteLiteral(" class=\"form-control\"");

// Starts both required and disabled. The radio change handlers in the script flip the disabled
// property, and with it whether the box takes part in validation and in the posted data.
WriteLiteral(" required disabled />\r\n                    <span");

WriteLiteral(" class=\"input-group-addon\"");

WriteLiteral(">\r\n                        <a");

WriteLiteral(" id=\"aNewPasswordShow\"");

WriteLiteral(" href=\"javascript:void(0);\"");

// The show link starts disabled like the box; the script sets the disabled property of both links
// together with the box whenever the mode radio changes.
WriteLiteral(" disabled");

// The title attribute takes its value from a resource. The tuples carry the attribute's opening
// and closing text with positions, and the final false marks the value as non-literal, so it is
// HTML-encoded. A null value would make the attribute be left out.
WriteAttribute("title", Tuple.Create(" title=\"", 1482), Tuple.Create("\"", 1553)
            
            #line 37 "..\..\Account\_UserAccount_ResetPassword.cshtml"
, Tuple.Create(Tuple.Create("", 1490), Tuple.Create<System.Object, System.Int32>(
            #line 37 "..\..\Account\_UserAccount_ResetPassword.cshtml"
                                               LocalResources.Account._UserAccount_ResetPassword.ShowPassword

            #line default
            #line hidden
, 1490), false)
);

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-eye\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i></a>\r\n                        <a");

WriteLiteral(" id=\"aNewPasswordHide\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" disabled");

WriteAttribute("title", Tuple.Create(" title=\"", 1689), Tuple.Create("\"", 1760)
            
            #line 38 "..\..\Account\_UserAccount_ResetPassword.cshtml"
, Tuple.Create(Tuple.Create("", 1697), Tuple.Create<System.Object, System.Int32>(
            #line 38 "..\..\Account\_UserAccount_ResetPassword.cshtml"
                                                     LocalResources.Account._UserAccount_ResetPassword.HidePassword

            #line default
            #line hidden
, 1697), false)
);

// Only one of the show and hide links is visible at a time; hide starts hidden because the box
// starts as a password field.
WriteLiteral(" class=\"hidden\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-eye-slash\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i></a>\r\n                    </span>\r\n                </div>\r\n                <div");

WriteLiteral(" class=\"form-group clear\"");

WriteLiteral(">\r\n");

            
            #line 42 "..\..\Account\_UserAccount_ResetPassword.cshtml"
                // RenderPartial writes straight into the response rather than returning markup,
                // which is why it stands as a statement and not inside Write. The policy rules
                // list comes from PasswordHelper and is wrapped in a fresh
                // PasswordPolicyRulesModel for each render.
                Html.RenderPartial("_PasswordPolicyRules", new PasswordPolicyRulesModel { PasswordPolicyRules = PasswordHelper.GetPasswordPolicyRules() });

            
            #line default
            #line hidden
WriteLiteral("\r\n                </div>\r\n                <div");

// Field-level message slot for the manual password box, hidden until validation puts text into it.
WriteLiteral(" class=\"valid-error hidden\"");

WriteLiteral("></div>\r\n            </div>\r\n        </div>\r\n    </div>\r\n    <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"checkbox\"");

WriteLiteral(">\r\n            <label>\r\n                <input");

// Its checked state is read at submit time and sent as the changeAtNextLogon flag, true or false.
WriteLiteral(" id=\"cbChangeAtNextLogon\"");

WriteLiteral(" type=\"checkbox\"");

WriteLiteral(" />\r\n");

WriteLiteral("                ");

            
            #line 51 "..\..\Account\_UserAccount_ResetPassword.cshtml"
           Write(LocalResources.Account._UserAccount_ResetPassword.UserMustChangePasswordAfterFirstLogin);

            
            #line default
            #line hidden
WriteLiteral("\r\n            </label>\r\n        </div>\r\n    </div>\r\n    <div");

// Separate from the field-level slot above: this one shows the Message from a failed server
// response to the first post and is hidden again at the start of each submit.
WriteLiteral(" id=\"divResetPasswordError\"");

WriteLiteral(" class=\"valid-error margin-top hidden\"");

WriteLiteral("></div>\r\n</form>\r\n\r\n<div");

// Hidden container that the script turns into a modal jQuery UI dialog with autoOpen false, so it
// appears only after the first post succeeds; its title comes from the Password resource.
WriteLiteral(" id=\"dialogResetPasswordComplete\"");

WriteAttribute("title", Tuple.Create(" title=\"", 2734), Tuple.Create("\"", 2801)
            
            #line 58 "..\..\Account\_UserAccount_ResetPassword.cshtml"
, Tuple.Create(Tuple.Create("", 2742), Tuple.Create<System.Object, System.Int32>(
            #line 58 "..\..\Account\_UserAccount_ResetPassword.cshtml"
                                              LocalResources.Account._UserAccount_ResetPassword.Password

            #line default
            #line hidden
, 2742), false)
);

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n    <h2><i");

WriteLiteral(" class=\"fa fa-check-circle\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i> ");

            
            #line 59 "..\..\Account\_UserAccount_ResetPassword.cshtml"
                  Write(LocalResources.Account._UserAccount_ResetPassword.PasswordHasBeenChanged);

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n\r\n    <form");

WriteLiteral(" id=\"formResetPasswordComplete\"");

WriteLiteral(" class=\"margin-left-big margin-right-big\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n            <table>\r\n                <tr>\r\n                    <td");

WriteLiteral(" class=\"right vertical-top\"");

WriteLiteral(">");

            
            #line 63 "..\..\Account\_UserAccount_ResetPassword.cshtml"
                                       Write(LocalResources.Account._UserAccount_ResetPassword.Username);

            
            #line default
            #line hidden
WriteLiteral(":</td>\r\n                    <td><span");

// Left empty here; filled with the UserName from the first post's response.
WriteLiteral(" id=\"lbResetPasswordUserName\"");

WriteLiteral("></span></td>\r\n                </tr>\r\n                <tr>\r\n                    <td");

WriteLiteral(" class=\"right vertical-top\"");

WriteLiteral(">");

            
            #line 66 "..\..\Account\_UserAccount_ResetPassword.cshtml"
                                       Write(LocalResources.Account._UserAccount_ResetPassword.Password);

            
            #line default
            #line hidden
WriteLiteral(":</td>\r\n                    <td>\r\n                        <span");

WriteLiteral(" type=\"text\"");

// Shows the password masked by default, one asterisk per character; the show and hide buttons swap
// its text between the mask and the plain value.
WriteLiteral(" id=\"lbResetPasswordPassword\"");

WriteLiteral("></span>\r\n                        <input");

// Holds the plain new password returned by the server. The show, hide and copy buttons and the
// email post all read it from here rather than from the visible span.
WriteLiteral(" id=\"hiddenNewPassword\"");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" />\r\n                        <button");

WriteLiteral(" id=\"btResetPasswordShowPassword\"");

WriteLiteral(" type=\"button\"");

WriteLiteral(" class=\"btn btn-default btn-xs\"");

WriteAttribute("title", Tuple.Create(" title=\"", 3766), Tuple.Create("\"", 3837)
            
            #line 68 "..\..\Account\_UserAccount_ResetPassword.cshtml"
, Tuple.Create(Tuple.Create("", 3774), Tuple.Create<System.Object, System.Int32>(
            #line 68 "..\..\Account\_UserAccount_ResetPassword.cshtml"
                                                                              LocalResources.Account._UserAccount_ResetPassword.ShowPassword

            #line default
            #line hidden
, 3774), false)
);

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-eye\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i></button>\r\n                        <button");

WriteLiteral(" id=\"btResetPasswordHidePassword\"");

WriteLiteral(" type=\"button\"");

// Starts hidden because the span starts masked; exactly one of the show and hide buttons is
// visible at any time.
WriteLiteral(" class=\"btn btn-default btn-xs hidden\"");

WriteAttribute("title", Tuple.Create(" title=\"", 4010), Tuple.Create("\"", 4081)
            
            #line 69 "..\..\Account\_UserAccount_ResetPassword.cshtml"
, Tuple.Create(Tuple.Create("", 4018), Tuple.Create<System.Object, System.Int32>(
            #line 69 "..\..\Account\_UserAccount_ResetPassword.cshtml"
                                                                              LocalResources.Account._UserAccount_ResetPassword.HidePassword

            #line default
            #line hidden
, 4018), false)
);

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-eye-slash\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i></button>\r\n                        <button");

WriteLiteral(" id=\"btResetPasswordCopyToClipboard\"");

WriteLiteral(" type=\"button\"");

WriteLiteral(" class=\"btn btn-default btn-xs\"");

WriteAttribute("title", Tuple.Create(" title=\"", 4256), Tuple.Create("\"", 4338)
            
            #line 70 "..\..\Account\_UserAccount_ResetPassword.cshtml"
, Tuple.Create(Tuple.Create("", 4264), Tuple.Create<System.Object, System.Int32>(
            #line 70 "..\..\Account\_UserAccount_ResetPassword.cshtml"
                                                                              LocalResources.Account._UserAccount_ResetPassword.CopyPasswordToClipboard

            #line default
            #line hidden
, 4264), false)
);

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-clipboard\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i></button>\r\n                    </td>\r\n                </tr>\r\n\r\n            </table>\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"checkbox\"");

WriteLiteral(" style=\"min-width: 430px;\"");

WriteLiteral(">\r\n            <label>\r\n                <input");

WriteLiteral(" id=\"cbResetPasswordSendToEmail\"");

WriteLiteral(" type=\"checkbox\"");

// Checked by default, matching the email groups below, which start visible; the script's change
// handler toggles those groups to follow this box.
WriteLiteral(" checked />\r\n");

WriteLiteral("                ");

            
            #line 78 "..\..\Account\_UserAccount_ResetPassword.cshtml"
           Write(LocalResources.Account._UserAccount_ResetPassword.SendPasswordToEmail);

            
            #line default
            #line hidden
WriteLiteral("\r\n            </label>\r\n        </div>\r\n        <div");

// The resetPasswordSentToEmail class marks both the recipients group and the language group, so
// one toggle shows or hides them together.
WriteLiteral(" class=\"form-group resetPasswordSentToEmail margin-top\"");

WriteLiteral(">\r\n            <label");

WriteLiteral(" for=\"tbResetPasswordSentToEmail\"");

WriteLiteral(" class=\"control-label\"");

WriteLiteral(">");

            
            #line 81 "..\..\Account\_UserAccount_ResetPassword.cshtml"
                                                                                Write(LocalResources.Account._UserAccount_ResetPassword.SendRecoveredPasswordToFollowingRecipients);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n            <input");

WriteLiteral(" id=\"tbResetPasswordSentToEmail\"");

WriteLiteral(" type=\"text\"");

WriteLiteral(" class=\"form-control\"");

// Required only while visible. jQuery Validation ignores hidden fields by default, so unchecking
// the send box also lifts this rule and lets the dialog close with an empty field.
WriteLiteral(" required />\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"form-group resetPasswordSentToEmail\"");

WriteLiteral(">\r\n");

WriteLiteral("            ");

            
            #line 84 "..\..\Account\_UserAccount_ResetPassword.cshtml"
       Write(Html.LabelFor(m => m.Language, new { @class = "control-label" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("            ");

            
            #line 85 "..\..\Account\_UserAccount_ResetPassword.cshtml"
       // The id is overridden to ddlResetPassworEmailLanguage because the script reads the chosen
       // language by exactly that id; renaming one without the other would post an undefined
       // language.
       Write(Html.EnumDropDownListFor(m => m.Language, new { id = "ddlResetPassworEmailLanguage", @class = "form-control" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n\r\n        <div");

// Spinner shown only while the email post is in flight; both the done and fail callbacks hide it
// again.
WriteLiteral(" id=\"divResetPasswordCompleteSending\"");

WriteLiteral(" class=\"loading-32 margin-top hidden\"");

WriteLiteral("></div>\r\n        <div");

// Error slot for a failed email request; it is also cleared when the send box is toggled.
WriteLiteral(" id=\"divResetPasswordCompleteError\"");

WriteLiteral(" class=\"valid-error margin-top hidden\"");

WriteLiteral("></div>\r\n    </form>\r\n</div>\r\n\r\n<script");

WriteLiteral(" type=\"text/javascript\"");

// Script for both forms. The first form's submit handler posts the user key, the typed password
// and the change-at-next-logon flag to ResetPasswordAdmin. The password box is read only while it
// is enabled (manual mode); in generate mode no password is sent and the server generates one.
// In generate mode the box is disabled, and jQuery Validation skips disabled fields, so its
// required rule only applies in manual mode. On success the handler closes the element with id
// dialogResetPassword, opens the completion dialog, and fills in the user name, the default
// recipient address and the masked password. The mask is Array(n + 1).join("*"), so an 8-character
// password shows as 8 asterisks. errorPlacement climbs two levels from the input: from
// tbNewPassword through input-group to the margin-left-big div, which holds the matching
// .valid-error element. Moving the input deeper would make messages disappear. The show and hide
// links replace the input instead of changing its type. The new element keeps the same id,
// required attribute and disabled state, so the submit handler and validation still find it by
// id, and in generate mode it stays disabled.
WriteLiteral(">\r\n    $(document).ready(function () {\r\n        // validate the comment form when it is submitted\r\n        $(\"#formResetPassword\").validate({\r\n            submitHandler: function (form) {\r\n                $(\'#divResetPasswordError\').hide();\r\n                var newPassword = $(\'#tbNewPassword:enabled\').val();\r\n\r\n                $.post(\r\n                    RQ_URL + \'/Account/ResetPasswordAdmin\',\r\n                    {\r\n                        id: \'");

            
            #line 117 "..\..\Account\_UserAccount_ResetPassword.cshtml"
                       // The user key is placed inside the single-quoted id value of the first
                       // post's data; Write HTML-encodes it on the way out.
                       Write(Model.UserProviderKey);

            
            #line default
            #line hidden
// Wires the rest of the page. The mode radios enable or disable the box together with both links.
// The completion dialog is modal, sizes itself to its content and has one OK button. That button
// submits the completion form instead of acting directly, so validation of the recipients field
// runs first. The completion form's submit handler posts to ResetPasswordAdminComplete only when
// sending by email is checked; otherwise it just closes the dialog. This endpoint's reply is read
// as data.Success and data.Message at top level, unlike the first endpoint's data.Result.
WriteLiteral("\',\r\n                        newPassword: newPassword,\r\n                        changeAtNextLogon: $(\'#cbChangeAtNextLogon\').is(\':checked\'),\r\n                    },\r\n                    function (data) {\r\n                        if (data.Result.Success) {\r\n\r\n                            $(\"#dialogResetPassword\").dialog(\'close\');\r\n                            $(\"#dialogResetPasswordComplete\").dialog(\'open\');\r\n\r\n                            $(\'#lbResetPasswordUserName\').text(data.UserName);\r\n                            $(\'#tbResetPasswordSentToEmail\').val(data.Email);\r\n                            $(\'#hiddenNewPassword\').val(data.NewPassword);\r\n                            $(\'#lbResetPasswordPassword\').text(Array(data.NewPassword.length + 1).join(\"*\"));\r\n                        }\r\n                        else {\r\n                            $(\'#divResetPasswordError\').text(data.Result.Message);\r\n                            $(\'#divResetPasswordError\').show();\r\n                        }\r\n                    },\r\n                    \"json\"\r\n                )\r\n                .done(function () {\r\n                })\r\n                .fail(function (error) { alert(error.responseText); });\r\n\r\n            },\r\n            errorPlacement: function (error, element) { //if the different error place is needed\r\n                $(element).parent().parent().find(\'.valid-error\')\r\n                    .text(error.text())\r\n                    .show();\r\n            },\r\n            success: function (label, element) {\r\n                $(element).parent().parent().find(\'.valid-error:not(:hidden)\')\r\n                    .hide();\r\n            },\r\n        });\r\n\r\n        $(\'#rbResetPasswordGenerate\').change(function () {\r\n            $(\'#tbNewPassword\').prop(\'disabled\', true);\r\n            $(\'#aNewPasswordShow\').prop(\'disabled\', true);\r\n            $(\'#aNewPasswordHide\').prop(\'disabled\', true);\r\n        });\r\n\r\n        $(\'#rbResetPasswordManual\').change(function () {\r\n            $(\'#tbNewPassword\').prop(\'disabled\', false);\r\n            $(\'#aNewPasswordShow\').prop(\'disabled\', false);\r\n            $(\'#aNewPasswordHide\').prop(\'disabled\', false);\r\n        });\r\n\r\n        $(\'#aNewPasswordShow\').click(function () {\r\n            $(\'#aNewPasswordShow\').hide();\r\n            $(\'#aNewPasswordHide\').show();\r\n\r\n            var $input = $(\'#tbNewPassword\');\r\n            var rep = $(\'<input id=\"tbNewPassword\" type=\"text\" class=\"form-control\" required />\')\r\n                        .val($input.val())\r\n                        .prop(\'disabled\', $input.prop(\'disabled\'))\r\n                        .insertBefore($input);\r\n\r\n            $input.remove();\r\n            $input = rep;\r\n        });\r\n\r\n        $(\'#aNewPasswordHide\').click(function () {\r\n            $(\'#aNewPasswordHide\').hide();\r\n            $(\'#aNewPasswordShow\').show();\r\n\r\n            var $input = $(\'#tbNewPassword\');\r\n            var rep = $(\'<input id=\"tbNewPassword\" type=\"password\" class=\"form-control\" required />\')\r\n                        .val($input.val())\r\n                        .prop(\'disabled\', $input.prop(\'disabled\'))\r\n                        .insertBefore($input);\r\n\r\n            $input.remove();\r\n            $input = rep;\r\n        });\r\n\r\n        $(\"#dialogResetPasswordComplete\").dialog({\r\n            autoOpen: false,\r\n            resizable: false,\r\n            width: \"auto\",\r\n            height: \"auto\",\r\n            modal: true,\r\n            buttons: [\r\n                {\r\n                    text: Localization_Ok,\r\n                    click: function () {\r\n                        $(\"#formResetPasswordComplete\").submit();\r\n                    }\r\n                },\r\n            ]\r\n        });\r\n\r\n        $(\"#formResetPasswordComplete\").validate({\r\n            submitHandler: function (form) {\r\n                $(\'#divResetPasswordCompleteError\').hide();\r\n\r\n                if ($(\'#cbResetPasswordSendToEmail\').is(\':checked\')) {\r\n                    $(\'#divResetPasswordCompleteSending\').show();\r\n\r\n                    $.post(\r\n                        RQ_URL + \'/Account/ResetPasswordAdminComplete\',\r\n                        {\r\n                            id: \'");

            
            #line 202 "..\..\Account\_UserAccount_ResetPassword.cshtml"
                           // Same user key as the first post, so the completion request refers to
                           // the account whose password was just reset.
                           Write(Model.UserProviderKey);

            
            #line default
            #line hidden
// Posts the plain password from the hidden input, the recipients text as typed and the selected
// language. On success it closes the dialog and passes the server message to ShowSuccess; on
// failure the dialog stays open with the message shown. The success callback runs before .done,
// which then hides the spinner; .fail hides it and alerts the response text. The show button
// writes the plain password into the span, and hide rebuilds the mask from the stored length, so a
// 10-character password becomes 10 asterisks. Copy passes the password and the dialog to
// copyToClipboard. A falsy result raises a fixed English alert; otherwise the span's current text
// is selected and a localized confirmation is shown.
WriteLiteral("\',\r\n                            newPassword: $(\'#hiddenNewPassword\').val(),\r\n                            emails: $(\'#tbResetPasswordSentToEmail\').val(),\r\n                            language: $(\'#ddlResetPassworEmailLanguage\').val(),\r\n                        },\r\n                        function (data) {\r\n                            if (data.Success) {\r\n                                $(\"#dialogResetPasswordComplete\").dialog(\'close\');\r\n                                ShowSuccess(data.Message);\r\n                            }\r\n                            else {\r\n                                $(\'#divResetPasswordCompleteError\').text(data.Message);\r\n                                $(\'#divResetPasswordCompleteError\').show();\r\n                            }\r\n                        },\r\n                        \"json\"\r\n                    )\r\n                    .done(function () {\r\n                        $(\'#divResetPasswordCompleteSending\').hide();\r\n                    })\r\n                    .fail(function (error) {\r\n                        $(\'#divResetPasswordCompleteSending\').hide();\r\n                        alert(error.responseText);\r\n                    });\r\n                }\r\n                else {\r\n                    $(\"#dialogResetPasswordComplete\").dialog(\'close\');\r\n                }\r\n            },\r\n        });\r\n\r\n        $(\"#cbResetPasswordSendToEmail\").change(function () {\r\n            $(\'.resetPasswordSentToEmail\').toggle($(this).is(\':checked\'));\r\n            $(\'#divResetPasswordCompleteError\').hide();\r\n        });\r\n\r\n        $(\'#btResetPasswordShowPassword\').click(function () {\r\n            $(\'#lbResetPasswordPassword\').text($(\'#hiddenNewPassword\').val());\r\n            $(\'#btResetPasswordShowPassword\').hide();\r\n            $(\'#btResetPasswordHidePassword\').show();\r\n\r\n        });\r\n\r\n        $(\'#btResetPasswordHidePassword\').click(function () {\r\n            $(\'#lbResetPasswordPassword\').text(Array($(\'#hiddenNewPassword\').val().length + 1).join(\"*\"));\r\n            $(\'#btResetPasswordHidePassword\').hide();\r\n            $(\'#btResetPasswordShowPassword\').show();\r\n        });\r\n\r\n        $(\'#btResetPasswordCopyToClipboard\').click(function (e) {\r\n\r\n            var password = $(\'#hiddenNewPassword\').val();\r\n\r\n            if (!copyToClipboard(password, $(\'#dialogResetPasswordComplete\')))\r\n                alert(\'cannot copy to clipboard\');\r\n            else {\r\n                $(\'#lbResetPasswordPassword\').selectText();\r\n                alert(Localization_PasswordHasBeenCopiedToClipboard);\r\n            }\r\n        });\r\n    });\r\n</script>");

        }
    }
}
#pragma warning restore 1591

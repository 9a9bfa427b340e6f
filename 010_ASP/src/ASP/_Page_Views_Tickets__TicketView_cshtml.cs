/*
 * Renders the ticket detail view as one Ajax form that posts to LoadTicketView and swaps the
 * response into #ticketViewDiv, so the page's buttons end in a post and a fresh render of this
 * markup. Execute writes the page top to bottom from the TicketViewModel: any pending operation
 * message, hidden inputs that carry the requested action, the header, the left column with texts
 * and the message timeline, the right column of user-ordered boxes, and then jQuery scripts. Those
 * scripts share the hidden inputs: a click writes an action keyword into #hiddenActionTicketView
 * or #hiddenActionWorkflow and then submits #ticketViewForm.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Helpers;
using System.Web.Mvc;
using System.Web.Mvc.Ajax;
using System.Web.Mvc.Html;
using System.Web.Routing;
using System.Web.Security;
using System.Web.WebPages;
using Newtonsoft.Json;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Localization;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.OperationMessages;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Extensions;
using RequestorWebMVC.Views.Call;

namespace ASP
{
    using RequestorWebMVC;
    /// <summary>
    ///_Page_Views_Tickets__TicketView_cshtml は、ページの実行中に遭遇する
    ///HTML マークアップ、C#、VB ディレクティブなどを表します。
    ///</summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [global::System.Web.WebPages.PageVirtualPathAttribute("~/Views/Tickets/_TicketView.cshtml")]
    public class _Page_Views_Tickets__TicketView_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.TicketViewModel>
    {
        /// <summary>
        /// Builds display text for a system message. It takes the localized template for
        /// tsm.Resource and replaces %1% through %6% with CodeBook1 through CodeBook6, in that
        /// order. A null or empty value leaves its placeholder in the text, and a value whose
        /// placeholder is absent from the template is ignored. For example, the template 'From %1%
        /// to %2%' with CodeBook1 'A' and an empty CodeBook2 yields 'From A to %2%'. String.Replace
        /// is ordinal and case-sensitive, so only the exact token '%1%' matches.
        /// </summary>
        public string MakeTicketSysMessage(TicketSysMessage tsm)
        {
            string message = Languages.GetText(tsm.Resource);

            // For ticket-type changes, CodeBook3 holds an enum member name. When it parses as
            // TicketTypeEnum, it is replaced by the localized type name before substitution. That
            // localized text is written back into tsm.CodeBook3, so the caller's object still
            // holds it after the call. A value that does not parse is substituted unchanged.
            // TryParse with no ignoreCase argument is case-sensitive, so 'change' does not match
            // the member Change.
            if (tsm.Resource == TicketSysMessageResourceEnum.TicketTypeChanged)
            {
                TicketTypeEnum ticketType;
                if (Enum.TryParse<TicketTypeEnum>(tsm.CodeBook3, out ticketType))
                    tsm.CodeBook3 = Languages.GetText(ticketType);
            }

            if (!String.IsNullOrEmpty(tsm.CodeBook1))
                message = message.Replace("%1%", tsm.CodeBook1);
            if (!String.IsNullOrEmpty(tsm.CodeBook2))
                message = message.Replace("%2%", tsm.CodeBook2);
            if (!String.IsNullOrEmpty(tsm.CodeBook3))
                message = message.Replace("%3%", tsm.CodeBook3);
            if (!String.IsNullOrEmpty(tsm.CodeBook4))
                message = message.Replace("%4%", tsm.CodeBook4);
            if (!String.IsNullOrEmpty(tsm.CodeBook5))
                message = message.Replace("%5%", tsm.CodeBook5);
            if (!String.IsNullOrEmpty(tsm.CodeBook6))
                message = message.Replace("%6%", tsm.CodeBook6);

            return message;
        }

        public _Page_Views_Tickets__TicketView_cshtml()
        {
        }

        /// <summary>
        /// Typed access to the running application object. The cast is a direct cast, so it throws
        /// InvalidCastException if Context.ApplicationInstance is not a global_asax.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }

        /// <summary>
        /// Writes the response in document order. WriteLiteral emits fixed markup. Write emits a
        /// value HTML-encoded, unless the value is an IHtmlString such as MvcHtmlString or the
        /// result of Html.Raw. The C# conditions below decide which sections exist at all. An
        /// element left out of one render is therefore simply missing for the client scripts that
        /// later look it up by id.
        /// </summary>
        public override void Execute()
        {
WriteLiteral("\r\n");

            
            #line 13 "..\..\Views\Tickets\_TicketView.cshtml"
     // All the remaining output sits inside this form, and disposing it at the matching closing
     // brace writes </form>. Posts go to LoadTicketView with no route values. The response
     // replaces the content of #ticketViewDiv, and OnBegin, OnComplete, OnSuccess and
     // OnAjaxFailure are the client callbacks run around that request. The id ticketViewForm is
     // the target that the dialogs below use for appendTo and that the click handlers submit.
     using (Ajax.BeginForm("LoadTicketView", null, new AjaxOptions { UpdateTargetId = "ticketViewDiv", HttpMethod = "Post", InsertionMode = InsertionMode.Replace, OnBegin = "OnBegin", OnComplete = "OnAjaxComplete", OnSuccess = "OnSuccess", OnFailure = "OnAjaxFailure" }, new { id = "ticketViewForm", autocomplete = "off" }))
    {

#line default
#line hidden
WriteLiteral("    <script");

WriteLiteral(" type=\"text/javascript\"");

// Each render starts with workflowActionAndSendMessageMode set to false and calls
// HideAllMessageTypes. The submit handler near the end reads that flag, so resetting it here keeps
// a value from an earlier render from diverting the next submit into sending a message.
WriteLiteral(">\r\n        var workflowActionAndSendMessageMode = false;\r\n        HideAllMessageTy" +
"pes();\r\n    </script>\r\n");

            
            #line 26 "..\..\Views\Tickets\_TicketView.cshtml"
        // The current moment in the logged user's own time zone. Its date part, todayDate, is
        // handed to the first-message model further down. ConvertTimeFromUtc throws
        // ArgumentNullException if the user's TimeZone is null, so the model must always supply
        // one.
        DateTime now = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, Model.loggedUser.TimeZone);
        DateTime todayDate = now.Date;

        String omString;

        // A pending operation message becomes a call to ShowInformation, ShowSuccess, ShowWarning
        // or ShowError, chosen by its Type; any other Type writes no script. Trimming the text and
        // turning Environment.NewLine into a space keeps it on one line inside the double-quoted
        // JavaScript string it is written into. A null OperationMessage, or one with an empty
        // Message, skips the whole block and leaves the model untouched.
        if (Model.OperationMessage != null && !String.IsNullOrEmpty(Model.OperationMessage.Message))
        {
            omString = Model.OperationMessage.Message.Trim().Replace(System.Environment.NewLine, " ");

            switch (Model.OperationMessage.Type)
            {
                case MessageType.Information:

#line default
#line hidden
WriteLiteral("                <script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(">\r\n                    ShowInformation(\"");

            
            #line 40 "..\..\Views\Tickets\_TicketView.cshtml"
                               Write(omString);

#line default
#line hidden
WriteLiteral("\");\r\n                </script>\r\n");

            
            #line 42 "..\..\Views\Tickets\_TicketView.cshtml"
                    break;
                case MessageType.Success:

#line default
#line hidden
WriteLiteral("                <script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(">\r\n                    ShowSuccess(\"");

            
            #line 45 "..\..\Views\Tickets\_TicketView.cshtml"
                           Write(omString);

#line default
#line hidden
WriteLiteral("\");\r\n                </script>\r\n");

            
            #line 47 "..\..\Views\Tickets\_TicketView.cshtml"
                    break;
                case MessageType.Warning:

#line default
#line hidden
WriteLiteral("                <script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(">\r\n                    ShowWarning(\"");

            
            #line 50 "..\..\Views\Tickets\_TicketView.cshtml"
                           Write(omString);

#line default
#line hidden
WriteLiteral("\");\r\n                </script>\r\n");

            
            #line 52 "..\..\Views\Tickets\_TicketView.cshtml"
                    break;
                case MessageType.Error:

#line default
#line hidden
WriteLiteral("                <script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(">\r\n                    ShowError(\"");

            
            #line 55 "..\..\Views\Tickets\_TicketView.cshtml"
                         Write(omString);

#line default
#line hidden
WriteLiteral("\");\r\n                </script>\r\n");

            
            #line 57 "..\..\Views\Tickets\_TicketView.cshtml"
                    break;
                default:

                    break;
            }

            // The message is cleared once it has been handled, so any later reader of this model
            // instance in the same request, including the partials rendered below, finds no
            // pending message. This also happens for an unrecognised Type that produced no script.
            Model.OperationMessage = null;
        }

#line default
#line hidden
            
            #line 68 "..\..\Views\Tickets\_TicketView.cshtml"
   // TicketREF and TicketId travel with every post of the form, identifying the ticket the posted
   // action applies to.
   Write(Html.HiddenFor(m => m.Post.TicketREF));

#line default
#line hidden
            
            #line 69 "..\..\Views\Tickets\_TicketView.cshtml"
   Write(Html.HiddenFor(m => m.Post.TicketId));

#line default
#line hidden
// These hidden inputs carry actions from the client scripts to the post. A click handler writes a
// keyword such as 'renamesubject', 'saveresolution' or 'changeoperator' into actionTicketView, or
// a workflow action into actionWorkflow, and then submits. Their empty or False defaults mean a
// plain submit carries no action. HiddenSignalRConnectionId stays empty unless the submit handler
// in the open-ticket script fills it just before the post.
WriteLiteral("    <input");

WriteLiteral(" id=\"hiddenWorkflowActionAndSendMessage\"");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" name=\"HiddenWorkflowActionAndSendMessage\"");

WriteLiteral(" value=\"False\"");

WriteLiteral(" />\r\n");

WriteLiteral("    <input");

WriteLiteral(" id=\"hiddenActionTicketView\"");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" name=\"actionTicketView\"");

WriteLiteral(" value=\"\"");

WriteLiteral(" />\r\n");

WriteLiteral("    <input");

WriteLiteral(" id=\"hiddenActionWorkflow\"");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" name=\"actionWorkflow\"");

WriteLiteral(" value=\"\"");

WriteLiteral(" />\r\n");

WriteLiteral("    <input");

WriteLiteral(" id=\"hiddenSignalRConnectionId\"");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" name=\"HiddenSignalRConnectionId\"");

WriteLiteral(" value=\"\"");

WriteLiteral(" />\r\n");

// The postpone date, time and reminder fields are written unconditionally, even when the
// PostponeUntil partial below is not rendered. Every post therefore includes them, empty or 0 when
// unused.
WriteLiteral("    <input");

WriteLiteral(" id=\"hiddenPostponeDate\"");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" name=\"HiddenPostponeDate\"");

WriteLiteral(" value=\"\"");

WriteLiteral(" />\r\n");

WriteLiteral("    <input");

WriteLiteral(" id=\"hiddenPostponeTime\"");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" name=\"HiddenPostponeTime\"");

WriteLiteral(" value=\"\"");

WriteLiteral(" />\r\n");

WriteLiteral("    <input");

WriteLiteral(" id=\"hiddenPostponeUntilSetReminder\"");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" name=\"HiddenPostponeUntilSetReminder\"");

WriteLiteral(" value=\"0\"");

WriteLiteral(" />\r\n");

            
            #line 80 "..\..\Views\Tickets\_TicketView.cshtml"
        // The postpone and change-submitter partials appear only when the model grants those
        // permissions. With no model argument, RenderPartial hands each of them this page's Model.
        if (Model.canPostponeUntil)
        {

#line default
#line hidden
            
            #line 82 "..\..\Views\Tickets\_TicketView.cshtml"
       Html.RenderPartial("_TicketView-PostponeUntil");

#line default
#line hidden
            
            #line 83 "..\..\Views\Tickets\_TicketView.cshtml"
        }

#line default
#line hidden
            
            #line 85 "..\..\Views\Tickets\_TicketView.cshtml"
        if (Model.canChangeSubmitterOrCustomer)
        {

#line default
#line hidden
            
            #line 87 "..\..\Views\Tickets\_TicketView.cshtml"
       Html.RenderPartial("_TicketView-ChangeSubmitterOrCustomer");

#line default
#line hidden
            
            #line 88 "..\..\Views\Tickets\_TicketView.cshtml"
        }

#line default
#line hidden
// The header holds the navigation, the subject with its spam icon and optional rename controls,
// and then the toolbar and workflow-actions partials. None of these RenderPartial calls passes a
// model, so they all receive the page's Model.
WriteLiteral("<section");

WriteLiteral(" id=\"ticket-header\"");

WriteLiteral(">\r\n\r\n    <div");

WriteLiteral(" id=\"ticket-navigation\"");

WriteLiteral(">\r\n");

            
            #line 93 "..\..\Views\Tickets\_TicketView.cshtml"
   Html.RenderPartialFor(m => m.TicketNavigation, "_TicketView-TicketNavigation");

#line default
#line hidden
WriteLiteral("\r\n    </div>\r\n\r\n    <div");

WriteLiteral(" class=\"ticket-subject\"");

WriteLiteral(">\r\n        <div>\r\n            <h1>\r\n                <i");

// The spam icon is written for every ticket. MarkedAsSpam only decides whether the class list ends
// with 'hidden'. For example, an ordinary ticket gets 'fa fa-ban ticket-spam hidden', and a
// spam-marked one gets 'fa fa-ban ticket-spam ' with an empty last part.
WriteAttribute("class", Tuple.Create(" class=\"", 3567), Tuple.Create("\"", 3658)
, Tuple.Create(Tuple.Create("", 3575), Tuple.Create("fa", 3575), true)
, Tuple.Create(Tuple.Create(" ", 3577), Tuple.Create("fa-ban", 3578), true)
, Tuple.Create(Tuple.Create(" ", 3584), Tuple.Create("ticket-spam", 3585), true)
, Tuple.Create(Tuple.Create(" ", 3596), Tuple.Create<System.Object, System.Int32>(Model.TicketViewResult.ticket.MarkedAsSpam ? "" : "hidden", 3597), false)
);

WriteLiteral(" style=\"color:red\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n");

WriteLiteral("                ");

            
            #line 101 "..\..\Views\Tickets\_TicketView.cshtml"
           // Write HTML-encodes the subject, so markup in a subject appears as text.
           Write(Model.TicketViewResult.ticket.Subject);

#line default
#line hidden
WriteLiteral("\r\n            </h1>\r\n\r\n");

            
            #line 104 "..\..\Views\Tickets\_TicketView.cshtml"
            // With canChangeSubject, this writes an edit link, a hidden rename dialog prefilled
            // with the current subject, a required-field message and a hidden field. The rename
            // script near the end is emitted under the same condition, so the link and the dialog
            // markup always come together.
            if (Model.canChangeSubject)
            {

#line default
#line hidden
WriteLiteral("                <a");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" class=\"aChangeSubject icon-edit\"");

WriteAttribute("title", Tuple.Create(" title=\"", 3915), Tuple.Create("\"", 3965)
, Tuple.Create(Tuple.Create("", 3923), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView.Rename, 3923), false)
);

WriteLiteral("></a>\r\n");

WriteLiteral("                <div");

WriteLiteral(" id=\"dialog-subjectRename\"");

WriteAttribute("title", Tuple.Create(" title=\"", 4019), Tuple.Create("\"", 4076)
, Tuple.Create(Tuple.Create("", 4027), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView.RenameSubject, 4027), false)
);

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n                    <p>\r\n                        <input");

WriteLiteral(" type=\"text\"");

// The value attribute is HTML-encoded from the current subject, so the dialog opens showing the
// subject exactly as stored.
WriteAttribute("value", Tuple.Create(" value=\"", 4162), Tuple.Create("\"", 4208)
, Tuple.Create(Tuple.Create("", 4170), Tuple.Create<System.Object, System.Int32>(Model.TicketViewResult.ticket.Subject, 4170), false)
);

// This text box has no name attribute, so it is never posted itself. The rename script copies its
// trimmed value into hiddenSubjectRename, and that field carries the new subject.
WriteLiteral(" id=\"tbSubjectRename\"");

WriteLiteral(" style = \"width: 95%\" />\r\n                    </p>\r\n                    <span");

WriteLiteral(" id=\"spanSubjectRequired\"");

WriteLiteral(" class=\"valid-error hidden\"");

WriteLiteral(">");

            
            #line 115 "..\..\Views\Tickets\_TicketView.cshtml"
                                                                                        Write(LocalResources.Tickets._TicketView.SubjectRequired);

#line default
#line hidden
WriteLiteral("</span>\r\n                </div>\r\n");

            
            #line 117 "..\..\Views\Tickets\_TicketView.cshtml"
           // SubjectRename is posted through this hidden field. Its id is overridden to
           // hiddenSubjectRename because the rename script looks it up by that id.
           Write(Html.HiddenFor(m => m.SubjectRename, new { id = "hiddenSubjectRename" }));

#line default
#line hidden
            
            #line 118 "..\..\Views\Tickets\_TicketView.cshtml"
            }

#line default
#line hidden
WriteLiteral("        </div>\r\n\r\n        ");

WriteLiteral("\r\n    </div>\r\n    <div");

WriteLiteral(" class=\"clear\"");

WriteLiteral(">\r\n");

            
            #line 126 "..\..\Views\Tickets\_TicketView.cshtml"
   Html.RenderPartial("_TicketView-Toolbar");

#line default
#line hidden
WriteLiteral("\r\n");

            
            #line 127 "..\..\Views\Tickets\_TicketView.cshtml"
   Html.RenderPartial("_TicketView-WorkflowActions");

#line default
#line hidden
WriteLiteral("\r\n    </div>\r\n    <div");

WriteLiteral(" class=\"clear\"");

WriteLiteral("></div>\r\n</section>\r\n");

WriteLiteral("    <div");

WriteLiteral(" id=\"ticket-bellow-header\"");

WriteLiteral("></div>\r\n");

WriteLiteral("    <section");

WriteLiteral(" id=\"ticket-left\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"ticket-satisfaction-global margin-bottom\"");

WriteLiteral(">\r\n");

            
            #line 135 "..\..\Views\Tickets\_TicketView.cshtml"
            // The satisfactions partial is rendered only when the model holds at least one
            // satisfaction. Any() here has no null guard, unlike ExistSurveys below, so
            // SatisfactionsInTicket must never be null.
            if (Model.SatisfactionsInTicket.Any())
            {
                Html.RenderPartial("_TicketView-Satisfactions", Model);
            }

#line default
#line hidden
WriteLiteral("\r\n            <div");

WriteLiteral(" id=\"DialogSatisfactionSelected\"");

WriteAttribute("title", Tuple.Create(" title=\"", 5653), Tuple.Create("\"", 5709)
, Tuple.Create(Tuple.Create("", 5661), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView.Satisfaction, 5661), false)
);

WriteLiteral(" class=\"hidden\"");

// The satisfaction dialog is created closed and appended inside #ticketViewForm instead of the
// document body. Its OK button posts JSON { id: satisfactionOptionId, ticketId, text } to
// Tickets/SaveSatisfactionComment; text is taken from #DialogSatisfactionText only when that
// element exists. When the response has Success, the matching .ticket-satisfaction element is
// reloaded from SatisfactionReload, tooltips are re-initialised on the new content, and the dialog
// closes. Otherwise #DialogSatisfactionTextError is shown and the dialog stays open.
// satisfactionOptionId, satisfactionId and ticketId are read as page-level globals.
WriteLiteral(">\r\n\r\n            </div>\r\n            <script>\r\n                $(\"#DialogSatisfact" +
"ionSelected\").dialog({\r\n                    autoOpen: false,\r\n                    modal: tr" +
"ue,\r\n                    resizable: false,\r\n                    appendTo: \"#ticketViewF" +
"orm\",\r\n                    width: \'auto\',\r\n                    buttons: [{\r\n            " +
"            text: \"OK\",\r\n                        click: function () {\r\n                  " +
"          var text = \"\";\r\n                            if ($(\"#DialogSatisfactionText\").leng" +
"th > 0) {\r\n                                text = $(\"#DialogSatisfactionText\").val();\r\n  " +
"                          }\r\n                            $.ajax({\r\n                        " +
"        url: RQ_URL + \'/Tickets/SaveSatisfactionComment\',\r\n                               " +
" type: \"POST\",\r\n                                dataType: \"json\",\r\n                      " +
"          contentType: \"application/json; charset=utf-8\",\r\n                                " +
"data: JSON.stringify({ id: satisfactionOptionId, ticketId: ticketId, text: text })," +
"\r\n                                success: function (g) {\r\n                                  " +
"  $(\"#DialogSatisfactionTextError\").hide();\r\n                                    if (g.Succes" +
"s) {\r\n                                        $(\".ticket-satisfaction[data-id=\'\" + satisfactio" +
"nId + \"\']\").load(RQ_URL + \"/Tickets/SatisfactionReload/\" + satisfactionId + \"?ticketId=" +
"\" + ticketId, function () {\r\n                                            initBsTooltip();\r" +
"\n                                        });\r\n                                        $(\"" +
"#DialogSatisfactionSelected\").dialog(\"close\");\r\n                                    } else {\r\n" +
"                                        $(\"#DialogSatisfactionTextError\").show();\r\n        " +
"                            }\r\n                                },\r\n                       " +
"     });\r\n                        },\r\n                    }]\r\n                });\r\n " +
"           </script>\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"ticket-survey-global margin-bottom\"");

WriteLiteral(">\r\n");

            
            #line 179 "..\..\Views\Tickets\_TicketView.cshtml"
            // Surveys are guarded against a null list as well as an empty one. The partial
            // receives the whole Model.
            if (Model.ExistSurveys != null && Model.ExistSurveys.Any())
            {
                Html.RenderPartial("_TicketView-Surveys", Model);
            }

#line default
#line hidden
WriteLiteral("        </div>\r\n");

            
            #line 183 "..\..\Views\Tickets\_TicketView.cshtml"
        // Sticky notes are shown only to operators. In the filter, && binds tighter than ||, so it
        // reads (private and written by this user) or (public and user is operator). Inside this
        // branch the user is always an operator, so the result is every public note plus the
        // user's own private notes, newest first by CreatedUtc. IsManager is computed once here
        // from the ticket for the current user.
        if (Model.loggedUser.IsOperator)
        {
            Html.RenderPartial("_TicketView-StickyNotes", new TicketStickyNotesModel
       {
           TicketStickyNotes = Model.TicketViewResult.ticket.TicketStickyNotes
               .Where(wh => wh.IsPrivate && wh.UserProviderKey == Model.loggedUser.UserProviderKey || !wh.IsPrivate && Model.loggedUser.IsOperator)
               .OrderByDescending(or => or.CreatedUtc)
               .ToList(),
           IsManager = Model.TicketViewResult.ticket.IsManager(Model.loggedUser.UserProviderKey)
       })
;

#line default
#line hidden
            
            #line 194 "..\..\Views\Tickets\_TicketView.cshtml"
        }

#line default
#line hidden
WriteLiteral("\r\n");

            
            #line 197 "..\..\Views\Tickets\_TicketView.cshtml"
   Html.RenderPartial("_TicketView-Approval");

#line default
#line hidden
WriteLiteral("\r\n\r\n");

            
            #line 199 "..\..\Views\Tickets\_TicketView.cshtml"
        // The advanced-data block appears only when CustomFields has at least one entry.
        // EditCustomFields switches it between view mode and edit mode. View mode has an Edit
        // link, the 'custom-fields-viewonly' class and the no-height listbox flag. Edit mode has
        // Save and Cancel buttons. Either set of controls also needs CanEditCustomFields. Save is
        // wired in the script below to post 'savecustomfields', and Cancel calls Reload().
        if (Model.CustomFields.Count > 0)
        {

#line default
#line hidden
WriteLiteral("            <section");

WriteLiteral(" class=\"block custom-form\"");

WriteLiteral(">\r\n                <h2");

WriteLiteral(" class=\"block-header\"");

WriteLiteral(">\r\n");

            
            #line 202 "..\..\Views\Tickets\_TicketView.cshtml"
                    if (Model.CanEditCustomFields && !Model.EditCustomFields)
                    {

#line default
#line hidden
WriteLiteral("                        <a");

WriteLiteral(" href=\"javascript:EditCustomFields();\"");

WriteLiteral(" class=\"right\"");

WriteLiteral(">");

            
            #line 204 "..\..\Views\Tickets\_TicketView.cshtml"
                                                                              Write(GlobalResources.Global.Edit);

#line default
#line hidden
WriteLiteral("</a>\r\n");

            
            #line 205 "..\..\Views\Tickets\_TicketView.cshtml"
                    }

#line default
#line hidden
WriteLiteral("\r\n");

WriteLiteral("                    ");

            
            #line 207 "..\..\Views\Tickets\_TicketView.cshtml"
               Write(LocalResources.Tickets._TicketView.AdvancedData);

#line default
#line hidden
WriteLiteral("\r\n                </h2>\r\n                <div");

WriteLiteral(" class=\"block-body overflow\"");

WriteLiteral(">\r\n                    <div");

// An empty class attribute is written in edit mode; only view mode adds 'custom-fields-viewonly'.
WriteAttribute("class", Tuple.Create(" class=\"", 9111), Tuple.Create("\"", 9177)
, Tuple.Create(Tuple.Create("", 9119), Tuple.Create<System.Object, System.Int32>((!Model.EditCustomFields ? "custom-fields-viewonly" : ""), 9119), false)
);

WriteLiteral(">\r\n");

WriteLiteral("                        ");

            
            #line 211 "..\..\Views\Tickets\_TicketView.cshtml"
                   // The anonymous object is passed as additional view data to the editor
                   // templates. There, multipleListboxHaveNoHeight is true exactly when the fields
                   // are shown read-only.
                   Write(Html.EditorFor(m => m.CustomFields, new { multipleListboxHaveNoHeight = !Model.EditCustomFields }));

#line default
#line hidden
WriteLiteral("\r\n                    </div>\r\n");

            
            #line 213 "..\..\Views\Tickets\_TicketView.cshtml"
                    if (Model.CanEditCustomFields && Model.EditCustomFields)
                    {

#line default
#line hidden
WriteLiteral("                        <div");

WriteLiteral(" class=\"right\"");

WriteLiteral(" style=\"margin-top: 10px;\"");

WriteLiteral(">\r\n                            <a");

WriteLiteral(" id=\"aCustomFieldsSave\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" class=\"button-blue\"");

WriteLiteral(">");

            
            #line 215 "..\..\Views\Tickets\_TicketView.cshtml"
                                                                                                                          Write(LocalResources.Tickets._TicketView.SaveChanges);

#line default
#line hidden
WriteLiteral("</a>\r\n                            <a");

WriteLiteral(" href=\"javascript:Reload();\"");

WriteLiteral(" class=\"button-blue\"");

WriteLiteral(">");

            
            #line 216 "..\..\Views\Tickets\_TicketView.cshtml"
                                                                                                   Write(GlobalResources.Global.Cancel);

#line default
#line hidden
WriteLiteral("</a>\r\n                        </div>\r\n");

            
            #line 218 "..\..\Views\Tickets\_TicketView.cshtml"
                    }

#line default
#line hidden
WriteLiteral("                </div>\r\n            </section>\r\n");

WriteLiteral("            <div");

WriteLiteral(" class=\"clear\"");

WriteLiteral("></div>\r\n");

            
            #line 222 "..\..\Views\Tickets\_TicketView.cshtml"
        }

#line default
#line hidden
WriteLiteral("\r\n");

            
            #line 224 "..\..\Views\Tickets\_TicketView.cshtml"
        // Custom forms appear when at least one exists and either the user is an operator or at
        // least one form is not marked OperatorsOnly. A null CustomForms is tolerated. The editor
        // templates receive loggedUser, CanEditCustomForms and EditCustomFormId as view data.
        // EditCustomFormId round-trips through hiddenEditCustomFormId only when this section is
        // rendered.
        if (Model.CustomForms != null && Model.CustomForms.Any() &&
            (Model.loggedUser.IsOperator || Model.CustomForms.Where(x => !x.CustomFormDefinition.OperatorsOnly).Any()))
        {

#line default
#line hidden
WriteLiteral("            <section");

WriteLiteral(" id=\"ticket-custom-forms\"");

WriteLiteral(">\r\n");

WriteLiteral("                ");

            
            #line 227 "..\..\Views\Tickets\_TicketView.cshtml"
           Write(Html.EditorFor(m => Model.CustomForms, new {Model.loggedUser, Model.CanEditCustomForms, Model.EditCustomFormId}));

#line default
#line hidden
WriteLiteral("\r\n            </section>\r\n");

            
            #line 229 "..\..\Views\Tickets\_TicketView.cshtml"
   Write(Html.HiddenFor(m => m.EditCustomFormId, new { id = "hiddenEditCustomFormId" }));

#line default
#line hidden
            
            #line 230 "..\..\Views\Tickets\_TicketView.cshtml"
        }

#line default
#line hidden
WriteLiteral("\r\n");

            
            #line 233 "..\..\Views\Tickets\_TicketView.cshtml"
        // The read-only resolution block, shown whenever ResolutionText is non-empty. Its Edit
        // link is offered only to the ticket's solver (SolverKey equal to the user's provider key)
        // or to a super-operator. The matching script hides this section and shows
        // #ticket-resolution-edit.
        if (!String.IsNullOrEmpty(Model.TicketViewResult.ticket.ResolutionText))
        {

#line default
#line hidden
WriteLiteral("            <section");

WriteLiteral(" id=\"ticket-resolution-text\"");

WriteLiteral(" class=\"resolutionlike-text\"");

WriteLiteral(">\r\n");

            
            #line 236 "..\..\Views\Tickets\_TicketView.cshtml"
                if (Model.loggedUser.UserProviderKey == Model.TicketViewResult.ticket.SolverKey || Model.loggedUser.IsSuperOperator)
                {

#line default
#line hidden
WriteLiteral("                    <div");

WriteLiteral(" class=\"linkactions\"");

WriteLiteral("><a");

WriteLiteral(" id=\"aResolutionEdit\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(">");

            
            #line 237 "..\..\Views\Tickets\_TicketView.cshtml"
                                                                        Write(GlobalResources.Global.Edit);

#line default
#line hidden
WriteLiteral("</a></div>\r\n");

            
            #line 238 "..\..\Views\Tickets\_TicketView.cshtml"
                }
                

#line default
#line hidden
WriteLiteral("\r\n                <h2>");

            
            #line 240 "..\..\Views\Tickets\_TicketView.cshtml"
               Write(Html.DisplayNameFor(m => m.ResolutionText));

#line default
#line hidden
WriteLiteral("</h2>\r\n                ");

WriteLiteral("\r\n                <div");

WriteLiteral(" class=\"body\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

            
            #line 243 "..\..\Views\Tickets\_TicketView.cshtml"
               // Html.Encode escapes the text first, and only then is each Environment.NewLine
               // replaced by <br />. Line breaks render, while any markup typed into the text is
               // shown as text. Wrapping the result in MvcHtmlString stops Write from encoding the
               // inserted <br /> tags a second time.
               Write(MvcHtmlString.Create((Html.Encode(Model.TicketViewResult.ticket.ResolutionText)).Replace(System.Environment.NewLine, "<br />")));

#line default
#line hidden
WriteLiteral("\r\n                    <div");

WriteLiteral(" class=\"author\"");

WriteLiteral(">&mdash;&nbsp;");

            
            #line 244 "..\..\Views\Tickets\_TicketView.cshtml"
                                              Write(Model.TicketViewResult.ticket.ResolutionFullName);

#line default
#line hidden
WriteLiteral(", <small>");

            
            #line 244 "..\..\Views\Tickets\_TicketView.cshtml"
                                                                                                           // '{0:d} {0:t}' prints one value as short date and
                                                                                                           // then short time in the current culture, after
                                                                                                           // converting the UTC timestamp to the user's zone. A
                                                                                                           // null ResolutionModifiedUTC prints an empty string,
                                                                                                           // leaving the comma after the name.
                                                                                                           Write(Model.TicketViewResult.ticket.ResolutionModifiedUTC == null ? "" : String.Format("{0:d} {0:t}", TimeZoneInfo.ConvertTimeFromUtc(Model.TicketViewResult.ticket.ResolutionModifiedUTC.Value, Model.loggedUser.TimeZone)));

#line default
#line hidden
WriteLiteral("</small></div>\r\n                </div>\r\n            </section>\r\n");

            
            #line 247 "..\..\Views\Tickets\_TicketView.cshtml"
        }

#line default
#line hidden
WriteLiteral("        ");

            
            #line 248 "..\..\Views\Tickets\_TicketView.cshtml"
        // The resolution editor exists only for the solver or a super-operator. It also needs one
        // of two states: no resolution yet with IsReadyForResolution() true, or a resolution
        // already present. With no text and a ticket not ready, nobody gets the editor.
        if ((Model.loggedUser.UserProviderKey == Model.TicketViewResult.ticket.SolverKey || Model.loggedUser.IsSuperOperator) &&
            (String.IsNullOrEmpty(Model.TicketViewResult.ticket.ResolutionText) && Model.TicketViewResult.ticket.IsReadyForResolution() ||
            !String.IsNullOrEmpty(Model.TicketViewResult.ticket.ResolutionText)
            )
           )
        {

#line default
#line hidden
WriteLiteral("            <section");

WriteLiteral(" id=\"ticket-resolution-edit\"");

WriteLiteral(" class=\"resolutionlike-edit\"");

WriteLiteral(" ");

            
            #line 252 "..\..\Views\Tickets\_TicketView.cshtml"
           // When a resolution already exists, the editor starts hidden behind the read-only block
           // and is revealed by that block's Edit link. With no text, it is visible at once.
           // HtmlString keeps the quotes in the style attribute from being encoded.
           Write(new HtmlString(!String.IsNullOrEmpty(Model.TicketViewResult.ticket.ResolutionText) ? "style=\"display:none;\"" : ""));

#line default
#line hidden
WriteLiteral(">\r\n");

            
            #line 253 "..\..\Views\Tickets\_TicketView.cshtml"
                // The Cancel link is written only when there is saved text to return to. This
                // repeats the role check, although the outer condition already requires it.
                if (!String.IsNullOrEmpty(Model.TicketViewResult.ticket.ResolutionText) && (Model.loggedUser.UserProviderKey == Model.TicketViewResult.ticket.SolverKey || Model.loggedUser.IsSuperOperator))
                {

#line default
#line hidden
WriteLiteral("                    <div");

WriteLiteral(" class=\"linkactions\"");

WriteLiteral("><a");

WriteLiteral(" id=\"aResolutionEditCancel\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(">");

            
            #line 254 "..\..\Views\Tickets\_TicketView.cshtml"
                                                                              Write(GlobalResources.Global.Cancel);

#line default
#line hidden
WriteLiteral("</a></div>\r\n");

            
            #line 255 "..\..\Views\Tickets\_TicketView.cshtml"
                }

#line default
#line hidden
WriteLiteral("\r\n                <h2>");

            
            #line 257 "..\..\Views\Tickets\_TicketView.cshtml"
               Write(Html.DisplayNameFor(m => m.ResolutionText));

#line default
#line hidden
WriteLiteral("</h2>\r\n                <div");

WriteLiteral(" class=\"body\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

            
            #line 259 "..\..\Views\Tickets\_TicketView.cshtml"
               Write(Html.TextAreaFor(m => m.ResolutionText, new { id = "tbResolution" }));

#line default
#line hidden
WriteLiteral("\r\n\r\n                    <div");

WriteLiteral(" class=\"actions\"");

WriteLiteral(">\r\n");

WriteLiteral("                        ");

            
            #line 262 "..\..\Views\Tickets\_TicketView.cshtml"
                   // CheckBoxFor also writes a hidden input named Resolution2KnowledgeBase with
                   // value false, so an unchecked box still posts false rather than nothing. The
                   // explicit id ties it to the label below and to the cbResolution2KB lookups.
                   Write(Html.CheckBoxFor(m => m.Resolution2KnowledgeBase, new { id = "cbResolution2KB" }));

#line default
#line hidden
WriteLiteral("\r\n");

WriteLiteral("                        ");

            
            #line 263 "..\..\Views\Tickets\_TicketView.cshtml"
                   Write(Html.LabelFor(m => m.Resolution2KnowledgeBase, new { @for = "cbResolution2KB" }));

#line default
#line hidden
WriteLiteral("\r\n                        <div");

WriteLiteral(" class=\"buttons\"");

WriteLiteral(">\r\n                            <a");

WriteLiteral(" id=\"aResolutionSave\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" class=\"button-blue\"");

WriteLiteral(">");

            
            #line 265 "..\..\Views\Tickets\_TicketView.cshtml"
                                                                                                             Write(GlobalResources.Global.Save);

#line default
#line hidden
WriteLiteral("</a>\r\n                        </div>\r\n                    </div>\r\n                    <d" +
"iv");

WriteLiteral(" id=\"divResolutionRequired\"");

WriteLiteral(" class=\"hidden valid-error left\"");

WriteLiteral(">");

            
            #line 267 "..\..\Views\Tickets\_TicketView.cshtml"
                                                                                Write(LocalResources.Tickets._TicketView.ResolutionRequired);

#line default
#line hidden
WriteLiteral("</div>\r\n                </div>\r\n            </section>\r\n");

            
            #line 270 "..\..\Views\Tickets\_TicketView.cshtml"
        }

#line default
#line hidden
WriteLiteral("\r\n");

            
            #line 272 "..\..\Views\Tickets\_TicketView.cshtml"
        // The read-only RFC block, shown whenever RfcText is non-empty, whatever the ticket type.
        // Its Edit link is offered to the submitter, the solver or a super-operator, which is a
        // wider circle than for the resolution.
        if (!String.IsNullOrEmpty(Model.TicketViewResult.ticket.RfcText))
        {

#line default
#line hidden
WriteLiteral("            <section");

WriteLiteral(" id=\"ticket-rfc-text\"");

WriteLiteral(" class=\"resolutionlike-text\"");

WriteLiteral(">\r\n");

            
            #line 275 "..\..\Views\Tickets\_TicketView.cshtml"
                if ((Model.loggedUser.UserProviderKey == Model.TicketViewResult.ticket.SubmitterKey
                     || Model.loggedUser.UserProviderKey == Model.TicketViewResult.ticket.SolverKey)
                    || Model.loggedUser.IsSuperOperator)
                {

#line default
#line hidden
WriteLiteral("                    <div");

WriteLiteral(" class=\"linkactions\"");

WriteLiteral("><a");

WriteLiteral(" id=\"aRfcEdit\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(">");

            
            #line 278 "..\..\Views\Tickets\_TicketView.cshtml"
                                                                  Write(GlobalResources.Global.Edit);

#line default
#line hidden
WriteLiteral("</a></div>\r\n");

            
            #line 279 "..\..\Views\Tickets\_TicketView.cshtml"
                }
                

#line default
#line hidden
WriteLiteral("\r\n                <h2>");

            
            #line 281 "..\..\Views\Tickets\_TicketView.cshtml"
               Write(Html.DisplayNameFor(m => m.RfcText));

#line default
#line hidden
WriteLiteral("</h2>\r\n                <div");

WriteLiteral(" class=\"body\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

            
            #line 283 "..\..\Views\Tickets\_TicketView.cshtml"
               // Same encode-then-break handling as the resolution text: the typed text is encoded
               // and the inserted <br /> tags are kept as markup.
               Write(MvcHtmlString.Create((Html.Encode(Model.TicketViewResult.ticket.RfcText)).Replace(System.Environment.NewLine, "<br />")));

#line default
#line hidden
WriteLiteral("\r\n                    <div");

WriteLiteral(" class=\"author\"");

WriteLiteral(">&mdash;&nbsp;");

            
            #line 284 "..\..\Views\Tickets\_TicketView.cshtml"
                                              Write(Model.TicketViewResult.ticket.RfcFullName);

#line default
#line hidden
WriteLiteral(", <small>");

            
            #line 284 "..\..\Views\Tickets\_TicketView.cshtml"
                                                                                                           // Same date format as the resolution author line. A
                                                                                                           // null RfcModifiedUTC leaves only the comma.
                                                                                                           Write(Model.TicketViewResult.ticket.RfcModifiedUTC == null ? "" : String.Format("{0:d} {0:t}", TimeZoneInfo.ConvertTimeFromUtc(Model.TicketViewResult.ticket.RfcModifiedUTC.Value, Model.loggedUser.TimeZone)));

#line default
#line hidden
WriteLiteral("</small></div>\r\n                </div>\r\n            </section>\r\n");

            
            #line 287 "..\..\Views\Tickets\_TicketView.cshtml"
        }

#line default
#line hidden
WriteLiteral("        ");

            
            #line 288 "..\..\Views\Tickets\_TicketView.cshtml"
        // The RFC editor needs the submitter, solver or super-operator role and a ticket of type
        // Change. Its Save button posts the action 'saverfc'.
        if ((Model.loggedUser.UserProviderKey == Model.TicketViewResult.ticket.SubmitterKey
             || Model.loggedUser.UserProviderKey == Model.TicketViewResult.ticket.SolverKey
             || Model.loggedUser.IsSuperOperator) && Model.TicketType == TicketTypeEnum.Change)
        {

#line default
#line hidden
WriteLiteral("            <section");

WriteLiteral(" id=\"ticket-rfc-edit\"");

WriteLiteral(" class=\"resolutionlike-edit\"");

WriteLiteral(" ");

            
            #line 292 "..\..\Views\Tickets\_TicketView.cshtml"
           // As with the resolution, existing RFC text starts the editor hidden, and an empty RFC
           // shows the editor immediately.
           Write(new HtmlString(!String.IsNullOrEmpty(Model.TicketViewResult.ticket.RfcText) ? "style=\"display:none;\"" : ""));

#line default
#line hidden
WriteLiteral(">\r\n");

            
            #line 293 "..\..\Views\Tickets\_TicketView.cshtml"
                if (!String.IsNullOrEmpty(Model.TicketViewResult.ticket.RfcText) && (Model.loggedUser.UserProviderKey == Model.TicketViewResult.ticket.SubmitterKey
                                                                                     || Model.loggedUser.UserProviderKey == Model.TicketViewResult.ticket.SolverKey || Model.loggedUser.IsSuperOperator))
                {

#line default
#line hidden
WriteLiteral("                    <div");

WriteLiteral(" class=\"linkactions\"");

WriteLiteral("><a");

WriteLiteral(" id=\"aRfcEditCancel\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(">");

            
            #line 294 "..\..\Views\Tickets\_TicketView.cshtml"
                                                                            Write(GlobalResources.Global.Cancel);

#line default
#line hidden
WriteLiteral("</a></div>\r\n");

            
            #line 295 "..\..\Views\Tickets\_TicketView.cshtml"
                }

#line default
#line hidden
WriteLiteral("\r\n                <h2>");

            
            #line 297 "..\..\Views\Tickets\_TicketView.cshtml"
               Write(Html.DisplayNameFor(m => m.RfcText));

#line default
#line hidden
WriteLiteral("</h2>\r\n                <div");

WriteLiteral(" class=\"body\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

            
            #line 299 "..\..\Views\Tickets\_TicketView.cshtml"
               Write(Html.TextAreaFor(m => m.RfcText, new { id = "tbRfc" }));

#line default
#line hidden
WriteLiteral("\r\n\r\n                    <div");

WriteLiteral(" class=\"actions\"");

WriteLiteral(">\r\n                        <div");

WriteLiteral(" class=\"buttons\"");

WriteLiteral(">\r\n                            <a");

WriteLiteral(" id=\"aRfcSave\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" class=\"button-blue\"");

WriteLiteral(">");

            
            #line 302 "..\..\Views\Tickets\_TicketView.cshtml"
                                                                                                             Write(GlobalResources.Global.Save);

#line default
#line hidden
WriteLiteral("</a>\r\n                        </div>\r\n                    </div>\r\n                </div>" +
"\r\n            </section>\r\n");

            
            #line 307 "..\..\Views\Tickets\_TicketView.cshtml"
        }

#line default
#line hidden
WriteLiteral("\r\n");

            
            #line 309 "..\..\Views\Tickets\_TicketView.cshtml"
        // The merge notice appears when this ticket absorbed messages from other tickets, when its
        // own messages went into other tickets, or both. Count() > 0 enumerates each sequence in
        // full, while the inner check on ticketMergesTo uses Any().
        if (Model.TicketViewResult.ticketMergesFrom.Count() > 0
            || Model.TicketViewResult.ticketMergesTo.Count() > 0
           )
        {

#line default
#line hidden
WriteLiteral("            <section");

WriteLiteral(" class=\"resolutionlike-text\"");

WriteLiteral(">\r\n                ");

WriteLiteral("\r\n                <div");

WriteLiteral(" class=\"body\"");

WriteLiteral(" style=\"font-weight: bold;\"");

WriteLiteral(">\r\n");

            
            #line 317 "..\..\Views\Tickets\_TicketView.cshtml"
                    if (Model.TicketViewResult.ticketMergesFrom.Count() > 0)
                    {

#line default
#line hidden
WriteLiteral("                        <div>\r\n");

WriteLiteral("                            ");

            
            #line 320 "..\..\Views\Tickets\_TicketView.cshtml"
                       Write(LocalResources.Tickets._TicketView.IntoThisTicketWereMergedMessagesFromTickets);

#line default
#line hidden
WriteLiteral(":\r\n");

            
            #line 321 "..\..\Views\Tickets\_TicketView.cshtml"
                            // Each merged-in ticket becomes a link to Tickets/Show/{TicketREF},
                            // titled with its subject. ToHtmlString returns markup that is already
                            // encoded, which is why the joined list is written through Html.Raw.
                            // For example, tickets A and B produce 'A, B.'.
                            var ticketsList = Model.TicketViewResult.ticketMergesFrom
                                .Select(tmf => Html.ActionLink(tmf.TicketMerged.TicketREF, "Show", "Tickets", new { id = tmf.TicketMerged.TicketREF }, new { title = tmf.TicketMerged.Subject })
                                                   .ToHtmlString());

#line default
#line hidden
            
            #line 324 "..\..\Views\Tickets\_TicketView.cshtml"
                       Write(Html.Raw(String.Join(", ", ticketsList) + "."));

#line default
#line hidden
WriteLiteral("\r\n                        </div>\r\n");

            
            #line 326 "..\..\Views\Tickets\_TicketView.cshtml"
                    }

#line default
#line hidden
WriteLiteral("\r\n");

            
            #line 328 "..\..\Views\Tickets\_TicketView.cshtml"
                    if (Model.TicketViewResult.ticketMergesTo.Any())
                    {

#line default
#line hidden
WriteLiteral("                        <div>\r\n");

WriteLiteral("                            ");

            
            #line 331 "..\..\Views\Tickets\_TicketView.cshtml"
                       Write(LocalResources.Tickets._TicketView.MessagesFromThisTicketHaveBeenMerged);

#line default
#line hidden
WriteLiteral(":\r\n");

            
            #line 332 "..\..\Views\Tickets\_TicketView.cshtml"
                            // Builds the same comma-separated list by hand, because an entry can
                            // get the localized closed-ticket suffix when
                            // MergedTicketHasBeenClosed is set. i counts the entries already
                            // written, so ', ' goes only before the second and later ones. For
                            // example, primaries X (closed) and Y produce 'X <suffix>, Y.'
                            // followed by a newline from AppendLine.
                            StringBuilder sb = new StringBuilder();
                            int i = 0;

                            foreach (var tmt in Model.TicketViewResult.ticketMergesTo)
                            {
                                if (i > 0)
                                {
                                    sb.Append(", ");
                                }

                                sb.Append(Html.ActionLink(tmt.TicketPrimary.TicketREF, "Show", "Tickets", new {id = tmt.TicketPrimary.TicketREF}, new {title = tmt.TicketPrimary.Subject}).ToHtmlString());

                                if (tmt.MergedTicketHasBeenClosed)
                                {
                                    sb.Append(" ");
                                    sb.Append(LocalResources.Tickets._TicketView.andTheTicketHasBeenClosed);
                                }

                                i++;
                            }

                            sb.AppendLine(".");

#line default
#line hidden
            
            #line 354 "..\..\Views\Tickets\_TicketView.cshtml"
                       Write(Html.Raw(sb.ToString()));

#line default
#line hidden
            
            #line 356 "..\..\Views\Tickets\_TicketView.cshtml"
                            // When this ticket's messages went elsewhere but the ticket is still
                            // open, a warning asks for it to be closed.
                            if (!Model.TicketViewResult.ticket.Closed)
                            {

#line default
#line hidden
WriteLiteral("                                    <div>\r\n                                        <s" +
"pan");

WriteLiteral(" class=\"valid-error\"");

WriteLiteral(">");

            
            #line 358 "..\..\Views\Tickets\_TicketView.cshtml"
                                                                      Write(LocalResources.Tickets._TicketView.ThisTicketShouldBeClosed);

#line default
#line hidden
WriteLiteral("</span>\r\n                                    </div>\r\n");

            
            #line 360 "..\..\Views\Tickets\_TicketView.cshtml"
                            }

#line default
#line hidden
WriteLiteral("\r\n                        </div>\r\n");

            
            #line 362 "..\..\Views\Tickets\_TicketView.cshtml"
                    }

#line default
#line hidden
WriteLiteral("\r\n                </div>\r\n            </section>\r\n");

            
            #line 365 "..\..\Views\Tickets\_TicketView.cshtml"
        }

#line default
#line hidden
WriteLiteral("\r\n");

            
            #line 367 "..\..\Views\Tickets\_TicketView.cshtml"
        // Operators get the chat session inline. RenderAction runs the LoadChatSession child
        // action on the Tickets controller with the ticket's Id and writes its output here.
        if (Model.loggedUser.IsOperator)
        {
            Html.RenderAction("LoadChatSession", new { controller = "Tickets", ticketId = Model.TicketViewResult.ticket.Id })
;

#line default
#line hidden
            
            #line 370 "..\..\Views\Tickets\_TicketView.cshtml"
        }

#line default
#line hidden
WriteLiteral("\r\n");

            
            #line 372 "..\..\Views\Tickets\_TicketView.cshtml"
        // Picks the ticket's first user message. Only TicketUserMessage entries are considered.
        // SingleOrDefault returns null when none is flagged FirstMessage and throws
        // InvalidOperationException when more than one is, so at most one message may carry the
        // flag.
        var firstMessageTicket = Model.TicketViewResult.ticketMessages.Where(x => x.ticketMessage is TicketUserMessage).SingleOrDefault(x => ((TicketUserMessage)x.ticketMessage).FirstMessage);
        var firstMessage = firstMessageTicket?.ticketMessage;
        var firstMessageTicketUser = firstMessage as TicketUserMessage;

        // The model for the first-message partial. Without a first message, canDelete, canEdit and
        // canSplit are false and the TicketService checks are skipped. hidden is true for the
        // 'EVENTS_ONLY' view setting, and for 'PUBLIC_COMMENTS_ONLY' when the first message is
        // private. The partial itself is rendered only when a first message exists.
        TicketViewModel.TicketUserMessageModel ticketUserMessageModel = new TicketViewModel.TicketUserMessageModel
        {
            tm = firstMessage,
            tvrum = firstMessageTicket,
            loggedUser = Model.loggedUser,
            todayDate = todayDate,
            ticketClosed = Model.TicketViewResult.ticket.Closed,
            ticketSubmitterKey = Model.TicketViewResult.ticket.SubmitterKey,
            canDelete = firstMessage != null ? Model.TicketService.CanDeleteMessage(firstMessageTicketUser, Model.loggedUser.UserProviderKey) : false,
            canEdit = firstMessage != null ? Model.TicketService.CanEditMessage(firstMessageTicketUser, Model.loggedUser.UserProviderKey) : false,
            UserCan = Model.UserCan,
            hidden = Model.TicketViewCookieShowMessagesType == "EVENTS_ONLY" || (Model.TicketViewCookieShowMessagesType == "PUBLIC_COMMENTS_ONLY" && firstMessageTicketUser != null && firstMessageTicketUser.Private),
            canSplit = firstMessage != null ? Model.TicketService.CanSplitTicket(firstMessageTicketUser, Model.loggedUser.UserProviderKey) : false,
        };

        // The configured TicketMessagesOrder picks one of three layouts of the same five parts.
        // Ascending: first message, new-message box, history line, insertion marker, other
        // messages. Descending: history line, first message, other messages, marker, new-message
        // box. ChatOrder: new-message box, history line, marker, other messages, first message. A
        // value matching none of the three renders no timeline.
        if (RequestorConfig.loadedConfig.TicketMessagesOrder == TicketMessagesOrderEnum.Ascending)
        {

#line default
#line hidden
WriteLiteral("                <div");

WriteLiteral(" class=\"timeline\"");

WriteLiteral(">\r\n");

            
            #line 398 "..\..\Views\Tickets\_TicketView.cshtml"
                        if (firstMessageTicket != null)
                        {

#line default
#line hidden
            
            #line 400 "..\..\Views\Tickets\_TicketView.cshtml"
                       Html.RenderPartial("_TicketView-TicketUserMessage", ticketUserMessageModel);

#line default
#line hidden
            
            #line 401 "..\..\Views\Tickets\_TicketView.cshtml"
                        }

#line default
#line hidden
WriteLiteral("                    ");

            
            #line 402 "..\..\Views\Tickets\_TicketView.cshtml"
               Html.RenderPartial("_TicketView-NewMessageBox", Model);

#line default
#line hidden
WriteLiteral("\r\n");

            
            #line 403 "..\..\Views\Tickets\_TicketView.cshtml"
               Html.RenderPartial("_TicketView-MessagesHistoryLine", Model);

#line default
#line hidden
WriteLiteral("\r\n                    <div");

WriteLiteral(" id=\"async-message-insert-here\"");

WriteLiteral(" class=\"hidden\"");

WriteLiteral("></div>\r\n");

            
            #line 405 "..\..\Views\Tickets\_TicketView.cshtml"
               Html.RenderPartial("_TicketView-OtherMessages", Model);

#line default
#line hidden
WriteLiteral("\r\n                </div>\r\n");

            
            #line 407 "..\..\Views\Tickets\_TicketView.cshtml"
        }
        else if (RequestorConfig.loadedConfig.TicketMessagesOrder == TicketMessagesOrderEnum.Descending)
        {

#line default
#line hidden
// In descending order the new-message box comes last, after the #async-message-insert-here marker.
// The marker follows the other messages here, instead of preceding them as in the other two
// orders.
WriteLiteral("                <div");

WriteLiteral(" class=\"timeline\"");

WriteLiteral(">\r\n");

            
            #line 410 "..\..\Views\Tickets\_TicketView.cshtml"
               Html.RenderPartial("_TicketView-MessagesHistoryLine", Model);

#line default
#line hidden
WriteLiteral("\r\n");

            
            #line 411 "..\..\Views\Tickets\_TicketView.cshtml"
                if (firstMessageTicket != null)
                {

#line default
#line hidden
            
            #line 413 "..\..\Views\Tickets\_TicketView.cshtml"
               Html.RenderPartial("_TicketView-TicketUserMessage", ticketUserMessageModel);

#line default
#line hidden
            
            #line 414 "..\..\Views\Tickets\_TicketView.cshtml"
                }

#line default
#line hidden
WriteLiteral("                    ");

            
            #line 415 "..\..\Views\Tickets\_TicketView.cshtml"
               Html.RenderPartial("_TicketView-OtherMessages", Model);

#line default
#line hidden
WriteLiteral("\r\n                    <div");

WriteLiteral(" id=\"async-message-insert-here\"");

WriteLiteral(" class=\"hidden\"");

WriteLiteral("></div>\r\n");

            
            #line 416 "..\..\Views\Tickets\_TicketView.cshtml"
               Html.RenderPartial("_TicketView-NewMessageBox", Model);

#line default
#line hidden
WriteLiteral("\r\n                </div>\r\n");

            
            #line 418 "..\..\Views\Tickets\_TicketView.cshtml"
        }
        else if (RequestorConfig.loadedConfig.TicketMessagesOrder == TicketMessagesOrderEnum.ChatOrder)
        {

#line default
#line hidden
// In chat order the first message goes to the bottom, after all the other messages.
WriteLiteral("                <div");

WriteLiteral(" class=\"timeline\"");

WriteLiteral(">\r\n");

            
            #line 421 "..\..\Views\Tickets\_TicketView.cshtml"
               Html.RenderPartial("_TicketView-NewMessageBox", Model);

#line default
#line hidden
WriteLiteral("\r\n");

            
            #line 422 "..\..\Views\Tickets\_TicketView.cshtml"
               Html.RenderPartial("_TicketView-MessagesHistoryLine", Model);

#line default
#line hidden
WriteLiteral("\r\n                    <div");

WriteLiteral(" id=\"async-message-insert-here\"");

WriteLiteral(" class=\"hidden\"");

WriteLiteral("></div>\r\n");

            
            #line 424 "..\..\Views\Tickets\_TicketView.cshtml"
               Html.RenderPartial("_TicketView-OtherMessages", Model);

#line default
#line hidden
WriteLiteral("\r\n");

            
            #line 425 "..\..\Views\Tickets\_TicketView.cshtml"
                    if (firstMessageTicket != null)
                    {

#line default
#line hidden
            
            #line 427 "..\..\Views\Tickets\_TicketView.cshtml"
                   Html.RenderPartial("_TicketView-TicketUserMessage", ticketUserMessageModel);

#line default
#line hidden
            
            #line 428 "..\..\Views\Tickets\_TicketView.cshtml"
                    }

#line default
#line hidden
WriteLiteral("                </div>\r\n");

            
            #line 430 "..\..\Views\Tickets\_TicketView.cshtml"
        }

#line default
#line hidden
WriteLiteral("\r\n\r\n        <div");

WriteLiteral(" id=\"dialog-confirm-delete-message\"");

// The delete-message and split-ticket confirmation bodies are written hidden, with localized
// titles. The split dialog is set up in the document-ready script below, and its content element
// starts empty.
WriteAttribute("title", Tuple.Create(" title=\"", 23739), Tuple.Create("\"", 23796)
, Tuple.Create(Tuple.Create("", 23747), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView.DeleteMessage, 23747), false)
);

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n            <p><span");

WriteLiteral(" class=\"ui-icon ui-icon-alert\"");

WriteLiteral(" style=\"float:left; margin:0 7px 20px 0;\"");

WriteLiteral("></span>");

            
            #line 433 "..\..\Views\Tickets\_TicketView.cshtml"
                                                                                       Write(LocalResources.Tickets._TicketView.AreYouSureToDeleteMessage);

#line default
#line hidden
WriteLiteral("</p>\r\n        </div>\r\n\r\n        <div");

WriteLiteral(" id=\"dialog-confirm-split-ticket\"");

WriteAttribute("title", Tuple.Create(" title=\"", 24044), Tuple.Create("\"", 24099)
, Tuple.Create(Tuple.Create("", 24052), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView.TicketSplit, 24052), false)
);

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n            <div");

WriteLiteral(" id=\"dialog-confirm-split-ticket-content\"");

WriteLiteral("></div>\r\n        </div>\r\n\r\n");

            
            #line 439 "..\..\Views\Tickets\_TicketView.cshtml"
   Html.RenderPartial("_TicketView-Reminder", Model);

#line default
#line hidden
WriteLiteral("\r\n    </section>\r\n");

WriteLiteral("    <section");

WriteLiteral(" id=\"ticket-right\"");

WriteLiteral(">\r\n");

            
            #line 443 "..\..\Views\Tickets\_TicketView.cshtml"
        // The right column follows the user's restricted box order. Entries with Show false are
        // skipped. Each type renders its partial with the part of the model it needs. Several
        // types also require an operator or a feature switch, so a listed, visible box can still
        // render nothing.
        foreach (UserTicketRightBoxOrder rbo in Model.UserTicketRightBoxOrdersRestricted)
        {
            if (rbo.Show)
            {
                switch (rbo.Type)
                {
                    case TicketRightBoxTypeEnum.Main:
                        {
                            Html.RenderPartial("_TicketView-TicketInfo");
                        }
                        break;
                    case TicketRightBoxTypeEnum.Requester:
                        {
                            // End users and smart users never see the requester box. In C#, break
                            // inside a switch section leaves the switch, so it skips everything
                            // below for this entry and the loop moves on to the next box.
                            if (Model.loggedUser.IsEndUser || Model.loggedUser.IsSmartUser)
                                break;

WriteLiteral("                            <aside");

WriteLiteral(" class=\"block\"");

WriteLiteral(" id=\"ticket-submitter-box\"");

WriteLiteral(">\r\n                                <h2");

WriteLiteral(" class=\"block-header\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-user fa-fw\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i> ");

            
            #line 456 "..\..\Views\Tickets\_TicketView.cshtml"
                                                                                                          Write(LocalResources.Tickets._TicketView.SubmitterBoxName);

#line default
#line hidden
WriteLiteral("</h2>\r\n                                <div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n");

            
            #line 457 "..\..\Views\Tickets\_TicketView.cshtml"
                                    // With a known submitter, the submitter partial gets a
                                    // purpose-built TicketSubmitterBox, and an anonymized
                                    // submitter adds a danger alert. With no submitter record,
                                    // only the stored SubmitterFullName is shown, with a 'client
                                    // does not exist' alert. In both alerts the advice to close
                                    // the ticket appears only while the ticket is open.
                                    if (Model.submitter != null)
                                    {

#line default
#line hidden
            
            #line 459 "..\..\Views\Tickets\_TicketView.cshtml"
                               // Gathers everything the submitter box shows into one object: user
                               // and customer identity, their tags, the average, NPS and CSAT
                               // figures for both submitter and customer, the ticket reference and
                               // the submitter fields.
                               Html.RenderPartial("_TicketView-SubmitterBox",

                                    new TicketSubmitterBox
                                    {
                                        loggedUser = Model.loggedUser,
                                        submitter = Model.submitter,
                                        Customer = Model.TicketViewResult.ticket.Customer,
                                        CustomerId = Model.TicketViewResult.ticket.CustomerId,
                                        Id = Model.TicketViewResult.ticket.Id,
                                        submitterUserDetail = Model.submitterUserDetail,
                                        CustomerTags = Model.CustomerTags,
                                        UserTags = Model.UserTags,
                                        SubmitterAverage = Model.SubmitterAverage,
                                        CustomerAverage = Model.CustomerAverage,
                                        SubmitterNps = Model.SubmitterNps,
                                        CustomerNps = Model.CustomerNps,
                                        SubmitterCsat = Model.SubmitterCsat,
                                        CustomerCsat = Model.CustomerCsat,
                                        TicketRef = Model.TicketViewResult.ticket.TicketREF,
                                        SubmitterFields = Model.SubmitterFields
                                    });

#line default
#line hidden
            
            #line 484 "..\..\Views\Tickets\_TicketView.cshtml"
                                        if (Model.submitter.Anonymized)
                                        {

#line default
#line hidden
WriteLiteral("                                            <div");

WriteLiteral(" class=\"alert alert-danger margin-top\"");

WriteLiteral(">\r\n");

WriteLiteral("                                                ");

            
            #line 486 "..\..\Views\Tickets\_TicketView.cshtml"
                                           Write(LocalResources.Tickets._TicketView.ClientWasAnonymized);

#line default
#line hidden
WriteLiteral("\r\n\r\n");

            
            #line 488 "..\..\Views\Tickets\_TicketView.cshtml"
                                                if (!Model.TicketViewResult.ticket.Closed)
                                                {
                                                    Write(LocalResources.Tickets._TicketView.YouMayCloseTicket);
                                                }

#line default
#line hidden
WriteLiteral("                                            </div>\r\n");

            
            #line 491 "..\..\Views\Tickets\_TicketView.cshtml"
                                        }

#line default
#line hidden
            
            #line 492 "..\..\Views\Tickets\_TicketView.cshtml"
                                    }
                                    else
                                    {

#line default
#line hidden
WriteLiteral("                                        <div");

WriteLiteral(" class=\"margin-left-small\"");

WriteLiteral(">\r\n");

WriteLiteral("                                            ");

            
            #line 496 "..\..\Views\Tickets\_TicketView.cshtml"
                                       Write(Model.TicketViewResult.ticket.SubmitterFullName);

#line default
#line hidden
WriteLiteral("\r\n                                            <div");

WriteLiteral(" class=\"alert alert-danger margin-top\"");

WriteLiteral(">\r\n");

WriteLiteral("                                                ");

            
            #line 498 "..\..\Views\Tickets\_TicketView.cshtml"
                                           Write(LocalResources.Tickets._TicketView.ClientDoesNotExist);

#line default
#line hidden
WriteLiteral("\r\n\r\n");

            
            #line 500 "..\..\Views\Tickets\_TicketView.cshtml"
                                                if (!Model.TicketViewResult.ticket.Closed)
                                                {
                                                    Write(LocalResources.Tickets._TicketView.YouMayCloseTicket);
                                                }

#line default
#line hidden
WriteLiteral("                                            </div>\r\n                                  " +
"      </div>\r\n");

            
            #line 503 "..\..\Views\Tickets\_TicketView.cshtml"
                                    }

#line default
#line hidden
WriteLiteral("                                </div>\r\n                            </aside>\r\n");

            
            #line 506 "..\..\Views\Tickets\_TicketView.cshtml"
                        }

                        break;
                    case TicketRightBoxTypeEnum.Solver:
                        {
                            Html.RenderPartial("_TicketView-Solver", Model);
                        }
                        break;
                    case TicketRightBoxTypeEnum.Tags:
                        {
                                Html.RenderPartial("_TicketView-Tag", Model.TicketTagModel);
                        }
                        break;
                    case TicketRightBoxTypeEnum.Relations:
                        {
                            if (Model.loggedUser.IsOperator)
                            {
                                Html.RenderPartial("_TicketView-Relation", Model.TicketRelationModel);
                            }
                        }
                        break;
                    case TicketRightBoxTypeEnum.Tasks:
                        {
                            // Tasks, calendar events and time tracking each need an operator plus
                            // their own feature flag on the model. Relations and inventory need
                            // only an operator.
                            if (Model.loggedUser.IsOperator && Model.IsTaskEnabled)
                            {
                                Html.RenderPartial("_TicketView-Tasks", Model.TicketTaskModel);
                            }
                        }
                        break;
                    case TicketRightBoxTypeEnum.Calendar:
                        {
                            if (Model.loggedUser.IsOperator && Model.IsCalendarSchedulerEnabled)
                            {
                                Html.RenderPartial("_TicketView-CalendarsEvents", Model.CalendarSchedulerModel);
                            }
                        }
                        break;
                    case TicketRightBoxTypeEnum.TrackTime:
                        {
                            if (Model.loggedUser.IsOperator && Model.IsTrackTimeRecordEnabled)
                            {
                                Html.RenderPartial("_TicketView-TrackTime", Model.TicketTrackTimeModel);
                            }
                        }
                        break;
                    case TicketRightBoxTypeEnum.Inventory:
                        {
                            if (Model.loggedUser.IsOperator)
                            {
                                Html.RenderPartial("_TicketView-ConfigurationItems", Model.TicketInventoryModel);
                            }
                        }
                        break;
                    case TicketRightBoxTypeEnum.UserAccesses:
                        {
                            Html.RenderPartial("_TicketView-UserAccess", Model.TicketViewUserAccessModel);
                        }
                        break;
                    case TicketRightBoxTypeEnum.WatchingUsers:
                        {
                            Html.RenderPartial("_TicketView-Watchers", Model.TicketViewWatchersModel);
                        }
                        break;
                    case TicketRightBoxTypeEnum.MainTimeEvents:
                        {
                            Html.RenderPartial("_TicketView-MainEvents", Model.TicketViewMainEventModel);
                        }
                        break;
                    case TicketRightBoxTypeEnum.Attachments:
                        {
                            Html.RenderPartial("_TicketView-Attachments", Model.Attachments);
                        }
                        break;
                    case TicketRightBoxTypeEnum.ChangeRiskCategory:
                        {
                            Html.RenderPartial("_TicketView-ChangeRiskPriority");
                        }
                        break;
                    case TicketRightBoxTypeEnum.GalsabexPackages:
                        {
                            // Rendered only when the Galsabex switch in ExternalServicesConfig is
                            // on and the user is an operator.
                            if (ExternalServicesConfig.loadedConfig.Galsabex.Allow && Model.loggedUser.IsOperator)
                            {
                                Html.RenderPartial("_TicketView-GalsabexPackagesContent", Model.GalsabexPackages);
                            }
                        }
                        break;
                    case TicketRightBoxTypeEnum.Categories:
                        {
                            // The categories box is skipped when AllTicketCategories is empty.
                            // That collection must not be null.
                            if (Model.TicketCategories.AllTicketCategories.Any())
                            {
                                Html.RenderPartial("_TicketView-Categories", Model.TicketCategories);
                            }
                        }
                        break;
                    case TicketRightBoxTypeEnum.Iframes:
                        {
                            Html.RenderPartial("_TicketView-Iframes", Model.Iframes);
                        }
                        break;
                    case TicketRightBoxTypeEnum.CallButtons:
                        {
                            // Call sessions depend on CallHelper.IsFENROMEXAvailable for the
                            // logged user.
                            if (CallHelper.IsFENROMEXAvailable(Model.loggedUser))
                            {
                                Html.RenderPartial("_TicketView-CallSessions", Model.CallSessions);
                            }
                        }
                        break;
                    case TicketRightBoxTypeEnum.Products:
                        {
                            if (Model.IsProductsEnabled)
                            {
                                Html.RenderPartial("_TicketView-Products", Model.ProductsModel);
                            }
                        }
                        break;
                    case TicketRightBoxTypeEnum.Invitations:
                        {
                            Html.RenderPartial("_TicketView-Invitations", Model.TicketViewInvitationsModel);
                        }
                        break;
                    // Box types not listed above render nothing.
                    default:
                        break;
                }
            }

        }

#line default
#line hidden
WriteLiteral("    </section>\r\n");

WriteLiteral("    <div");

WriteLiteral(" id=\"beforesubmit\"");

WriteLiteral(" style=\"display:none\"");

WriteLiteral("></div> ");

WriteLiteral("<script");

WriteLiteral(" type=\"text/javascript\"");

// ticketREF is written into a single-quoted JavaScript literal, HTML-encoded by Write. The
// ticketId global used by other scripts is read, not declared, in this view.
WriteLiteral(">\r\n    //var ticketId ... presunut do TicketView.cshtml pred SignalR\r\n    var ticket" +
"REF = \'");

            
            #line 627 "..\..\Views\Tickets\_TicketView.cshtml"
      Write(Model.TicketViewResult.ticket.TicketREF);

#line default
#line hidden
WriteLiteral("\';\r\n    var searchRelatedTicketType;\r\n\r\n    $(document).ready(function () {\r\n       " +
" $(\"#dialog-confirm-split-ticket\").dialog({\r\n            autoOpen: false,\r\n            " +
"resizable: false,\r\n            appendTo: \"#ticketViewForm\",\r\n            width: \"aut" +
"o\",\r\n            height: \"auto\",\r\n            modal: true,\r\n        });\r\n\r\n        dest" +
"royAllBsTooltips();\r\n\r\n        setTimeout(function () {\r\n            $(\".alert.ok\")." +
"fadeOut(\'slow\');\r\n        }, 3000);\r\n\r\n        SearchableCombos(); //reinit after ajax" +
" load\r\n\r\n        //var validator = $(\"#ticketViewForm\").data(\'validator\');\r\n        //" +
"validator.settings.ignore = \".ignore\";\r\n\r\n        $(\".datepicker\").datepicker();\r\n       " +
" $(\".datepickerFuture\").datepicker({ minDate:0});\r\n        $(\".timepicker\").timepicker()" +
";\r\n\r\n        $(\"#dialog-ticketInvitation\").dialog({\r\n            appendTo: \"#ticketViewF" +
"orm\",\r\n            autoOpen: false,\r\n            resizable: false,\r\n            width: \"auto" +
"\",\r\n            height: \"auto\",\r\n            modal: true,\r\n            buttons: {\r\n      " +
"          \"");
            
            #line 662 "..\..\Views\Tickets\_TicketView.cshtml"
            Write(GlobalResources.Global.Invite);

#line default
#line hidden
// An invitation is valid when at least one user, operator group, internal group or customer is
// selected. The group and customer listboxes may be absent, and the length checks leave their ids
// null in that case. On success the dialog closes, the action 'inviteusers' and every selection go
// into hidden fields, the message box is copied and cleared, and the form submits. Otherwise the
// required message shows and returning false keeps the dialog open.
WriteLiteral("\": function () {\r\n\r\n                    var userProviderKeys = $(\"#listboxTicketIn" +
"vitationUsers\").val();\r\n                    var isValid = userProviderKeys != null && user" +
"ProviderKeys.length > 0;\r\n                    var operatorGroupIds = null;\r\n              " +
"      var internalGroupIds = null;\r\n                    var customerIds = null;\r\n\r\n       " +
"             //jenom operátor má pole vyrenderované\r\n                    if ($(\"#listboxTicket" +
"InvitationOperatorGroup\").length != 0) {\r\n                        operatorGroupIds = $(\"#lis" +
"tboxTicketInvitationOperatorGroup\").val();\r\n                        isValid = isValid || (op" +
"eratorGroupIds != null && operatorGroupIds.length > 0);\r\n                    }\r\n" +
"\r\n                    //jenom operátor má pole vyrenderované\r\n                    if ($(\"#li" +
"stboxTicketInvitationInternalGroup\").length != 0) {\r\n                        internalGroupId" +
"s = $(\"#listboxTicketInvitationInternalGroup\").val();\r\n                        isValid = isVa" +
"lid || (internalGroupIds != null && internalGroupIds.length > 0);\r\n                    }\r\n" +
"\r\n                    //jenom operátor má pole vyrenderované\r\n                 " +
"   if ($(\"#listboxTicketInvitationCustomers\").length != 0) {\r\n                        custom" +
"erIds = $(\"#listboxTicketInvitationCustomers\").val();\r\n                        isValid = isVal" +
"id || (customerIds != null && customerIds.length > 0);\r\n                    }\r\n\r\n             " +
"       if (isValid) {\r\n                        $(\'#spanTicketInvitationRequired\').hide();\r\n        " +
"                $(this).dialog(\"close\");\r\n                        $(\'#hiddenActionTicketView\')." +
"val(\'inviteusers\');\r\n                        $(\"#hiddenTicketInvitationUsersToAdd\").val(userP" +
"roviderKeys);\r\n                        $(\"#hiddenTicketInvitationInternalGroupsToAdd\").val(in" +
"ternalGroupIds);\r\n                        $(\"#hiddenTicketInvitationOperatorGroupsToAdd\").val(" +
"operatorGroupIds);\r\n                        $(\"#hiddenTicketInvitationCustomersToAdd\").val(custo" +
"merIds);\r\n                        $(\"#hiddenTicketInvitationMessage\").val($(\"#ticketInvitationM" +
"essage\").val());\r\n                        $(\"#ticketInvitationMessage\").val(\"\");\r\n           " +
"             $(\"#ticketViewForm\").submit();\r\n                    }\r\n                    els" +
"e {\r\n                        $(\'#spanTicketInvitationRequired\').show();\r\n                     " +
"   return false; //");

WriteLiteral("\r\n                    }\r\n                },\r\n                \"");
            
            #line 715 "..\..\Views\Tickets\_TicketView.cshtml"
            Write(GlobalResources.Global.Cancel);

#line default
#line hidden
// Opening the invitation dialog first empties the users listbox and triggers change, so select2
// redraws without stale picks. #btGroupsMessage slides #message-area open or closed and flips its
// icon.
WriteLiteral("\": function () {\r\n                    $(this).dialog(\"close\");\r\n              " +
"  }\r\n            }\r\n        });\r\n\r\n        $(\".add-ticket-invitation\").click(functio" +
"n () {\r\n            $(\"#listboxTicketInvitationUsers\").val([]).trigger(\"change\");\r\n         " +
"   $(\"#dialog-ticketInvitation\").dialog(\'open\');\r\n        });\r\n\r\n        $(\'#btGroupsMess" +
"age\').click(function () {\r\n            $(\'#message-area\').slideToggle();\r\n            toggle" +
"FaAngleDoubleIcon($(this));\r\n        });\r\n\r\n        $(\"#alistboxTicketInvitationUsers\"" +
").select2({\r\n            minimumInputLength: 2,\r\n            multiple: true,\r\n            al" +
"lowClear: true,\r\n            placeholder: \"");
            
            #line 736 "..\..\Views\Tickets\_TicketView.cshtml"
                      Write(GlobalResources.Global.Search);

#line default
#line hidden
// Users are searched only after two typed characters, with a 250 ms delay and 10 results per page.
// There are more pages while PageNum * PageSize < Total: with Total 25, page 2 (20) asks for more
// and page 3 (30) stops. escapeMarkup returns markup unchanged, so the HTML from the formatter
// functions renders. The resolution and RFC links then toggle between the text and edit sections
// or submit 'saveresolution' or 'saverfc'.
WriteLiteral("\",\r\n            ajax: {\r\n                url: RQ_URL + \'/Account/UsersForSelect2Aja" +
"x\',\r\n                type: \"POST\",\r\n                dataType: \'json\',\r\n                d" +
"elay: 250,\r\n                data: function (params)\r\n                {\r\n                  " +
"  return {\r\n                        pageSize: 10,\r\n                        pageNum: params.pag" +
"e || 1,\r\n                        term: params.term,\r\n                        select2UserRe" +
"sult: true,\r\n                        activeOnly: true,\r\n                        showRoleAbb" +
"rev: true,\r\n                        showCustomerName: true,\r\n                        showEmai" +
"l: true,\r\n                        searchInEmail: true,\r\n                        searchInCustomer:" +
" true,\r\n                    };\r\n                },\r\n                processResults: funct" +
"ion (data, params) {\r\n                    params.page = data.PageNum;\r\n\r\n                  " +
"  return {\r\n                        results: data.Results,\r\n                        paginati" +
"on: {\r\n                            more: (data.PageNum * data.PageSize) < data.Total\r\n          " +
"              }\r\n                    };\r\n                },\r\n                cache: tru" +
"e,\r\n            },\r\n            escapeMarkup: function (markup) { return markup; },\r\n      " +
"      templateResult: formatUsersForSelect2AjaxData,\r\n            templateSelection: format" +
"UsersForSelect2AjaxElement,\r\n        });\r\n\r\n\r\n        /* ------------------------------" +
"------------------ */\r\n\r\n        $(\'#aResolutionSave\').click(function () {\r\n            $(\'#di" +
"vResolutionRequired\').hide();\r\n\r\n            //if (!$.trim($(\"#tbResolution\").val())) { // te" +
"xtarea is empty or contains only white-space\r\n            //    $(\'#divResolutionRequired\')" +
".show();\r\n            //}\r\n            //else {\r\n                $(\'#hiddenActionTicketView\'" +
").val(\'saveresolution\');\r\n                $(\"#ticketViewForm\").submit();\r\n            //}\r\n  " +
"      });\r\n\r\n        $(\'#aResolutionEdit\').click(function () {\r\n            $(\'#ticket-reso" +
"lution-text\').hide();\r\n            $(\'#ticket-resolution-edit\').show();\r\n            $(\"#tb" +
"Resolution\").focus();\r\n        });\r\n\r\n        $(\'#aResolutionEditCancel\').click(function ()" +
" {\r\n            $(\'#ticket-resolution-edit\').hide();\r\n            $(\'#ticket-resolution-text" +
"\').show();\r\n        });\r\n\r\n        /* ------------------------------------------------ *" +
"/\r\n\r\n        $(\'#aRfcSave\').click(function () {\r\n            $(\'#hiddenActionTicketView\').v" +
"al(\'saverfc\');\r\n            $(\"#ticketViewForm\").submit();\r\n        });\r\n\r\n        $(" +
"\'#aRfcEdit\').click(function () {\r\n            $(\'#ticket-rfc-text\').hide();\r\n            $(" +
"\'#ticket-rfc-edit\').show();\r\n            $(\"#tbRfc\").focus();\r\n        });\r\n\r\n        $(" +
"\'#aRfcEditCancel\').click(function () {\r\n            $(\'#ticket-rfc-edit\').hide();\r\n         " +
"   $(\'#ticket-rfc-text\').show();\r\n        });\r\n\r\n\r\n\r\n        $(\"#dialog-ticketState\").d" +
"ialog({\r\n            autoOpen: false,\r\n            resizable: false,\r\n            appendTo" +
": \"#ticketViewForm\",\r\n            width: \"auto\",\r\n            height: \"auto\",\r\n            " +
"modal: true,\r\n");

WriteLiteral("            ");

            
            #line 804 "..\..\Views\Tickets\_TicketView.cshtml"
       // For Change tickets, the state dialog gets a position option: centred horizontally, 20
       // pixels from the top. The option string ends with a comma, so the object literal stays
       // valid whether or not it is written.
       Write(Html.Raw(Model.TicketType == TicketTypeEnum.Change ? "position: ['center', 20]," : ""));

#line default
#line hidden
WriteLiteral("\r\n            buttons: {\r\n                \"");

            
            #line 806 "..\..\Views\Tickets\_TicketView.cshtml"
            Write(GlobalResources.Global.OK);

#line default
#line hidden
// Both risk sliders run from 1 to 3, and their values are passed on as 4 - value, so the slider
// direction is the reverse of the stored scale. For example, moving probability to 1 calls
// setRiskCategory_changeRiskCategory(3, null), and the middle position 2 maps to 2.
WriteLiteral("\": function () {\r\n                    $(this).dialog(\"close\");\r\n              " +
"  }\r\n            },\r\n        });\r\n\r\n\r\n\r\n\r\n\r\n        // ----------- change risk categor" +
"y\r\n        $(\"#sliderProbability-changeRiskCategory\").slider({\r\n            value: 2,\r\n   " +
"         min: 1,\r\n            max: 3,\r\n            step: 1,\r\n            slide: function " +
"(event, ui) {\r\n                setRiskCategory_changeRiskCategory(4 - ui.value, null);\r\n     " +
"       }\r\n        });\r\n\r\n        $(\"#sliderImpact-changeRiskCategory\").slider({\r\n     " +
"       value: 2,\r\n            min: 1,\r\n            max: 3,\r\n            step: 1,\r\n        " +
"    slide: function (event, ui) {\r\n                setRiskCategory_changeRiskCategory(null" +
", 4 - ui.value);\r\n            }\r\n        });\r\n\r\n");

            
            #line 841 "..\..\Views\Tickets\_TicketView.cshtml"
             // The rename dialog script is written only when canChangeSubject is set, matching the
             // markup written in the header.
             if (Model.canChangeSubject)
            {

#line default
#line hidden
WriteLiteral("            ");

WriteLiteral("\r\n            $(\".aChangeSubject\").click(function () {\r\n                $(\"#dialog" +
"-subjectRename\").dialog(\"open\");\r\n            });\r\n\r\n            $(\"#dialog-subjectRenam" +
"e\").dialog({\r\n                autoOpen: false,\r\n                resizable: false,\r\n    " +
"            appendTo: \"#ticketViewForm\",\r\n                width: 500,\r\n                he" +
"ight: \"auto\",\r\n                modal: true,\r\n                buttons: {\r\n                 " +
"   \"");
            
            #line 853 "..\..\Views\Tickets\_TicketView.cshtml"
                    Write(LocalResources.Tickets._TicketView.Rename);

#line default
#line hidden
// The new subject is trimmed, and an empty result shows spanSubjectRequired and keeps the dialog
// open. A non-empty subject closes the dialog. The form submits only when the subject differs from
// previousSubject. For example, renaming 'Printer' to ' Printer ' trims to the same text and posts
// nothing. previousSubject is updated before the submit, so repeating the same rename does not
// post twice.
WriteLiteral("\": function () {\r\n                        var newSubject = $(\"#tbSubjectRename\")." +
"val().trim();\r\n                        var isSubjectValid = newSubject.length > 0;\r\n\r\n    " +
"                    if (isSubjectValid) {\r\n                            $(this).dialog(\"clos" +
"e\");\r\n                            $(\'#spanSubjectRequired\').hide();\r\n                     " +
"       if (newSubject != previousSubject) {\r\n                                $(\'#hiddenActio" +
"nTicketView\').val(\'renamesubject\');\r\n                                $(\"#hiddenSubjectRename\")." +
"val(newSubject);\r\n                                previousSubject = newSubject;\r\n              " +
"                  $(\"#ticketViewForm\").submit();\r\n                            }\r\n              " +
"          }\r\n                        else\r\n                        {\r\n                    " +
"        $(\'#spanSubjectRequired\').show();\r\n                            return false; //" +
"\r\n                        }\r\n                    },\r\n                    \"");
            
            #line 875 "..\..\Views\Tickets\_TicketView.cshtml"
                    Write(GlobalResources.Global.Cancel);

#line default
#line hidden
WriteLiteral("\": function () {\r\n                        $(this).dialog(\"close\");\r\n              " +
"      }\r\n                }\r\n            });\r\n            ");

WriteLiteral("\r\n");

            
            #line 880 "..\..\Views\Tickets\_TicketView.cshtml"
            }

#line default
#line hidden
// Fancybox image links get close, next and previous buttons whose titles come from the localized
// global resources.
WriteLiteral("\r\n        /* ------------------------------------------------ */\r\n        /* Fancybo" +
"x */\r\n        $(\"a.fancybox-image\").fancybox({\r\n            \"type\": \"image\",\r\n  " +
"          tpl: {\r\n                closeBtn : \'<a title=\"");
            
            #line 887 "..\..\Views\Tickets\_TicketView.cshtml"
                                   Write(GlobalResources.Global.Close);

#line default
#line hidden
WriteLiteral("\" class=\"fancybox-item fancybox-close\" href=\"javascript:;\"></a>\',\r\n                " +
"next: \'<a title=\"");
            
            #line 888 "..\..\Views\Tickets\_TicketView.cshtml"
                           Write(GlobalResources.Global.Next);

#line default
#line hidden
WriteLiteral("\" class=\"fancybox-nav fancybox-next\" href=\"javascript:;\"><span></span></a>\',\r\n      " +
"          prev: \'<a title=\"");
            
            #line 889 "..\..\Views\Tickets\_TicketView.cshtml"
                           Write(GlobalResources.Global.Previous);

#line default
#line hidden
// The votes dialog caps its height at 80% of the window height measured when this script runs.
WriteLiteral("\" class=\"fancybox-nav fancybox-prev\" href=\"javascript:;\"><span></span></a>\',\r\n       " +
"     },\r\n        });\r\n        /* ------------------------------------------------ */" +
"\r\n\r\n        $(\"#dialog-votes\").dialog({\r\n            autoOpen: false,\r\n            resizab" +
"le: true,\r\n            appendTo: \"#ticketViewForm\",\r\n            maxHeight: $(window).hei" +
"ght() * 0.8,\r\n            modal: true,\r\n            width: \'auto\',\r\n            buttons: [" +
"{\r\n                text: Localization_Close,\r\n                click: function () {\r\n      " +
"              $(this).dialog(\"close\");\r\n                }\r\n            }]\r\n        });\r" +
"\n\r\n");

            
            #line 914 "..\..\Views\Tickets\_TicketView.cshtml"
                // The invitations dialog is set up only with more than 10 invitations. Its width
                // grows by 210 pixels for each started block of 20, using C# integer division: 11
                // invitations give 1 * 210 + 10 = 220, and 45 give 3 * 210 + 10 = 640. Math.min
                // then caps the width at 80% of the window width.
                if (Model.TicketViewInvitationsModel != null && Model.TicketViewInvitationsModel.TicketInvitationsCount > 10)
                {

#line default
#line hidden
WriteLiteral("            ");

WriteLiteral("\r\n        $(\"#dialog-ticket-invitations\").dialog({\r\n                appendTo: \"#ticket" +
"ViewForm\",\r\n                autoOpen: false,\r\n                resizable: true,\r\n          " +
"      maxHeight: $(window).height() * 0.8,\r\n                modal: true,\r\n                wid" +
"th: Math.min($(window).width() * 0.8, ");

            
            #line 921 "..\..\Views\Tickets\_TicketView.cshtml"
                                                 Write((Model.TicketViewInvitationsModel.TicketInvitationsCount / 20 + 1) * 210 + 10);

#line default
#line hidden
WriteLiteral("),\r\n                buttons: [{\r\n                    text: Localization_Close,\r\n  " +
"                  click: function () {\r\n                        $(this).dialog(\"close\");\r\n   " +
"                 }\r\n                }]\r\n            });\r\n            ");

WriteLiteral("\r\n");

            
            #line 928 "..\..\Views\Tickets\_TicketView.cshtml"
                }

#line default
#line hidden
WriteLiteral("\r\n");

            
            #line 930 "..\..\Views\Tickets\_TicketView.cshtml"
                // Same sizing as the invitations dialog, but the dialog is set up once
                // AccessOthersCount exceeds 5. For example, 25 entries give (1 + 1) * 210 + 10 =
                // 430 pixels, capped by the window.
                if (Model.TicketViewUserAccessModel != null && Model.TicketViewUserAccessModel.AccessOthersCount > 5)
                {

#line default
#line hidden
WriteLiteral("            ");

WriteLiteral("\r\n            $(\"#dialog-ticket-access-others\").dialog({\r\n                appendTo:" +
" \"#ticketViewForm\",\r\n                autoOpen: false,\r\n                resizable: true,\r\n" +
"                maxHeight: $(window).height() * 0.8,\r\n                modal: true,\r\n     " +
"           width: Math.min($(window).width() * 0.8, ");

            
            #line 937 "..\..\Views\Tickets\_TicketView.cshtml"
                                                 Write((Model.TicketViewUserAccessModel.AccessOthersCount / 20 + 1) * 210 + 10);

#line default
#line hidden
WriteLiteral("),\r\n                buttons: [{\r\n                    text: Localization_Close,\r\n " +
"                   click: function () {\r\n                        $(this).dialog(\"close\");\r\n  " +
"                  }\r\n                }]\r\n            });\r\n            ");

WriteLiteral("\r\n");

            
            #line 944 "..\..\Views\Tickets\_TicketView.cshtml"
                }

#line default
#line hidden
WriteLiteral("\r\n");

            
            #line 946 "..\..\Views\Tickets\_TicketView.cshtml"
                // The operators-queue dialog uses the same threshold and width formula, based on
                // OperatorsQueueCount.
                if (Model.TicketViewUserAccessModel != null && Model.TicketViewUserAccessModel.OperatorsQueueCount > 5)
                {

#line default
#line hidden
WriteLiteral("            ");

WriteLiteral("\r\n            $(\"#dialog-ticket-operators-queue\").dialog({\r\n                autoOpen:" +
" false,\r\n                resizable: true,\r\n                appendTo: \"#ticketViewForm\",\r\n" +
"                maxHeight: $(window).height() * 0.8,\r\n                modal: true,\r\n        " +
"        width: Math.min($(window).width() * 0.8, ");

            
            #line 953 "..\..\Views\Tickets\_TicketView.cshtml"
                                                 Write((Model.TicketViewUserAccessModel.OperatorsQueueCount / 20 + 1) * 210 + 10);

#line default
#line hidden
WriteLiteral("),\r\n                buttons: [{\r\n                    text: Localization_Close,\r\n " +
"                   click: function () {\r\n                        $(this).dialog(\"close\");\r\n  " +
"                  }\r\n                }]\r\n            });\r\n            ");

WriteLiteral("\r\n");

            
            #line 960 "..\..\Views\Tickets\_TicketView.cshtml"
                }

#line default
#line hidden
WriteLiteral("\r\n");

            
            #line 962 "..\..\Views\Tickets\_TicketView.cshtml"
                // Request[...] looks through the query string, form, cookies and server variables,
                // in that order. The search value is percent-decoded, and single quotes, angle
                // brackets and backslashes are removed, so it cannot end the single-quoted
                // JavaScript literal it is written into. It is then trimmed and split on spaces,
                // and each word is highlighted in the subject and in comment messages. For
                // example, 'disk%20full' highlights 'disk' and 'full'.
                if (Request["search"] != null)
                {

#line default
#line hidden
WriteLiteral("            ");

WriteLiteral("\r\n            var splitedText = \'");

            
            #line 964 "..\..\Views\Tickets\_TicketView.cshtml"
                          Write(Html.Raw(Uri.UnescapeDataString(Request["search"].ToString()).Replace("'", "").Replace("<", "").Replace(">", "").Replace("\\", "")));

#line default
#line hidden
WriteLiteral("\'.trim().split(\' \');\r\n\r\n            $.each(splitedText, function (index, text) {" +
"\r\n                $(\".ticket-subject h1\").highlight(text, true);\r\n                $(\".commen" +
"t-message\").highlight(text, true);\r\n            });\r\n\r\n            ");

WriteLiteral("\r\n");

            
            #line 971 "..\..\Views\Tickets\_TicketView.cshtml"
                }

#line default
#line hidden
WriteLiteral("\r\n        /* ------------------------------------------------ */\r\n");

            
            #line 974 "..\..\Views\Tickets\_TicketView.cshtml"
            // The custom-field Save link posts 'savecustomfields'. The binding is written only
            // when editing is allowed.
            if (Model.CanEditCustomFields)
            {

#line default
#line hidden
WriteLiteral("            ");

WriteLiteral("\r\n            $(\'#aCustomFieldsSave\').click(function () {\r\n                $(\'#hi" +
"ddenActionTicketView\').val(\'savecustomfields\');\r\n                $(\"#ticketViewForm\").subm" +
"it();\r\n            });\r\n            ");

WriteLiteral("\r\n");

            
            #line 980 "..\..\Views\Tickets\_TicketView.cshtml"
            }

#line default
#line hidden
WriteLiteral("\r\n\r\n        /* ------------------------------------------------ */\r\n");

            
            #line 983 "..\..\Views\Tickets\_TicketView.cshtml"
            // The custom-form Save link posts 'savecustomform'. Its #aCustomFormSave element comes
            // from the custom-form editor templates.
            if (Model.CanEditCustomForms)
            {

#line default
#line hidden
WriteLiteral("            ");

WriteLiteral("\r\n            $(\'#aCustomFormSave\').click(function() {\r\n                $(\'#hiddenAc" +
"tionTicketView\').val(\'savecustomform\');\r\n                $(\"#ticketViewForm\").submit();\r\n" +
"            });\r\n            ");

WriteLiteral("\r\n");

            
            #line 989 "..\..\Views\Tickets\_TicketView.cshtml"
            }

#line default
#line hidden
// Quote buttons are set up on communication comments in every timeline panel except the first
// message's.
WriteLiteral("\r\n\r\n            InitShowEmailQuoteButtons(\"div.timeline-panel:not(.first-message) .com" +
"munication-comment\");\r\n        }); //end document ready\r\n\r\n</script>\r\n");

            
            #line 995 "..\..\Views\Tickets\_TicketView.cshtml"
        // For a closed ticket, none of this block is written: no editors, uploaders, operator
        // dialogs or submit handler. On those renders HiddenSignalRConnectionId therefore posts
        // empty, and message drafts are not saved on submit.
        if (!Model.TicketViewResult.ticket.Closed)
        {

#line default
#line hidden
WriteLiteral("        <script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(">\r\n\r\n            var uploader;\r\n            ");

WriteLiteral("\r\n\r\n            $(document).ready(function () {\r\n\r\n                $(\"a.buttonAJAX\").bu" +
"tton();\r\n\r\n");

            
            #line 1004 "..\..\Views\Tickets\_TicketView.cshtml"
                    // The message editor and uploader are set up only when the user may add a
                    // public or a private message. The uploader gets IdentifierForAsyncAttachments
                    // inside a single-quoted literal. The add buttons use .one, so the first click
                    // calls AddMessage and later clicks do nothing until the next render binds
                    // them again.
                    if (Model.UserCan.CanAddPublicMessage || Model.UserCan.CanAddPrivateMessage)
                    {

#line default
#line hidden
WriteLiteral("                    ");

WriteLiteral("\r\n                    InitTinyMCE(\'tbMessage\');\r\n                    InitUploader(\'" +
"");

            
            #line 1007 "..\..\Views\Tickets\_TicketView.cshtml"
                             Write(Model.IdentifierForAsyncAttachments);

#line default
#line hidden
WriteLiteral("\');\r\n                    $(\"#add-message-public, #add-message-private\").one(\"click\", " +
"function () { AddMessage(); });\r\n                    ");

WriteLiteral("\r\n");

            
            #line 1009 "..\..\Views\Tickets\_TicketView.cshtml"
                    }

#line default
#line hidden
WriteLiteral("\r\n");

            
            #line 1011 "..\..\Views\Tickets\_TicketView.cshtml"
                    // The email reply editor follows the same pattern, with its own editor id,
                    // uploader and a one-time handler for AddMessageViaEmail.
                    if (Model.UserCan.CanReplyViaOutboundEmail)
                    {

#line default
#line hidden
WriteLiteral("                    ");

WriteLiteral("\r\n                    InitTinyMCE(\'tbMessageViaEmail\');\r\n                    InitUplo" +
"aderViaEmail(\'");

            
            #line 1014 "..\..\Views\Tickets\_TicketView.cshtml"
                                          Write(Model.IdentifierForAsyncAttachments);

#line default
#line hidden
WriteLiteral("\');\r\n                    $(\"#add-message-via-email\").one(\"click\", function () { AddM" +
"essageViaEmail(); });\r\n                    ");

WriteLiteral("\r\n");

            
            #line 1016 "..\..\Views\Tickets\_TicketView.cshtml"
                    }

#line default
#line hidden
WriteLiteral("\r\n");

            
            #line 1018 "..\..\Views\Tickets\_TicketView.cshtml"
                    // The Change button of the change-operator dialog copies #ddlChangeOperator
                    // into #hiddenChangeOperator, sets the action 'changeoperator' and submits.
                    if (Model.TicketViewUserAccessModel != null && Model.TicketViewUserAccessModel.canChangeOperator)
                    {

#line default
#line hidden
WriteLiteral("                    ");

WriteLiteral("\r\n                    $(\"#dialog-changeOperator\").dialog({\r\n                        " +
"appendTo: \'#ticketViewForm\',\r\n                        autoOpen: false,\r\n                  " +
"      resizable: false,\r\n                        width: \"auto\",\r\n                        " +
"height: \"auto\",\r\n                        modal: true,\r\n                        buttons: {" +
"\r\n                            \"");

            
            #line 1026 "..\..\Views\Tickets\_TicketView.cshtml"
                            Write(GlobalResources.Global.Change);

#line default
#line hidden
WriteLiteral("\": function () {\r\n                                $(this).dialog(\"close\");\r\n        " +
"                        $(\'#hiddenActionTicketView\').val(\'changeoperator\');\r\n                 " +
"               $(\"#hiddenChangeOperator\").val($(\'#ddlChangeOperator\').val());\r\n                " +
"                $(\"#ticketViewForm\").submit();\r\n                            },\r\n                " +
"            \"");

            
            #line 1031 "..\..\Views\Tickets\_TicketView.cshtml"
                            Write(GlobalResources.Global.Cancel);

#line default
#line hidden
WriteLiteral("\": function () {\r\n                                $(this).dialog(\"close\");\r\n       " +
"                     }\r\n                        }\r\n                    });\r\n\r\n            " +
"        $(\".aChangeOperator\").click(function () {\r\n                        LoadServiceOperat" +
"ors($(\'#ddlChangeOperator\'), ");

            
            #line 1037 "..\..\Views\Tickets\_TicketView.cshtml"
                                                  // Before opening, LoadServiceOperators refills
                                                  // #ddlChangeOperator. It receives the ticket's
                                                  // ServiceId, its TicketType as an integer, the
                                                  // literal 1, the current SolverKey in quotes, and
                                                  // false. The specialist dialog passes 2 and
                                                  // Escalated2ndLineSupportKey instead.
                                                  Write(Model.TicketViewResult.ticket.ServiceId);

#line default
#line hidden
WriteLiteral(", ");

            
            #line 1037 "..\..\Views\Tickets\_TicketView.cshtml"
                                                                                              Write((int)Model.TicketViewResult.ticket.TicketType);

#line default
#line hidden
WriteLiteral(", 1, \'");

            
            #line 1037 "..\..\Views\Tickets\_TicketView.cshtml"
                                                                                                                                                Write(Model.TicketViewResult.ticket.SolverKey);

#line default
#line hidden
WriteLiteral("\', false);\r\n                        $(\"#dialog-changeOperator\").dialog(\"open\");\r\n      " +
"              });\r\n                    ");

WriteLiteral("\r\n");

            
            #line 1040 "..\..\Views\Tickets\_TicketView.cshtml"
                    }

#line default
#line hidden
WriteLiteral("\r\n");

            
            #line 1042 "..\..\Views\Tickets\_TicketView.cshtml"
                    // The specialist dialog mirrors the operator one, posting 'changespecialist'
                    // with #ddlChangeSpecialist copied into #hiddenChangeSpecialist.
                    if (Model.TicketViewUserAccessModel != null && Model.TicketViewUserAccessModel.canChangeSpecialist)
                    {

#line default
#line hidden
WriteLiteral("                    ");

WriteLiteral("\r\n                    $(\"#dialog-changeSpecialist\").dialog({\r\n                     " +
"   appendTo: \'#ticketViewForm\',\r\n                        autoOpen: false,\r\n                " +
"        resizable: false,\r\n                        width: \"auto\",\r\n                      " +
"  height: \"auto\",\r\n                        modal: true,\r\n                        buttons: " +
"{\r\n                            \"");

            
            #line 1050 "..\..\Views\Tickets\_TicketView.cshtml"
                            Write(GlobalResources.Global.Change);

#line default
#line hidden
WriteLiteral("\": function () {\r\n                                $(this).dialog(\"close\");\r\n        " +
"                        $(\'#hiddenActionTicketView\').val(\'changespecialist\');\r\n                 " +
"               $(\"#hiddenChangeSpecialist\").val($(\'#ddlChangeSpecialist\').val());\r\n              " +
"                  $(\"#ticketViewForm\").submit();\r\n                            },\r\n               " +
"             \"");

            
            #line 1055 "..\..\Views\Tickets\_TicketView.cshtml"
                            Write(GlobalResources.Global.Cancel);

#line default
#line hidden
WriteLiteral("\": function () {\r\n                                $(this).dialog(\"close\");\r\n      " +
"                      }\r\n                        }\r\n                    });\r\n\r\n              " +
"      $(\".aChangeSpecialist\").click(function () {\r\n                        LoadServiceOperat" +
"ors($(\'#ddlChangeSpecialist\'), ");

            
            #line 1061 "..\..\Views\Tickets\_TicketView.cshtml"
                                                     Write(Model.TicketViewResult.ticket.ServiceId);

#line default
#line hidden
WriteLiteral(", ");

            
            #line 1061 "..\..\Views\Tickets\_TicketView.cshtml"
                                                                                                 Write((int)Model.TicketViewResult.ticket.TicketType);

#line default
#line hidden
WriteLiteral(", 2, \'");

            
            #line 1061 "..\..\Views\Tickets\_TicketView.cshtml"
                                                                                                                                                                     Write(Model.TicketViewResult.ticket.Escalated2ndLineSupportKey);

#line default
#line hidden
WriteLiteral("\', false);\r\n                        $(\"#dialog-changeSpecialist\").dialog(\"open\");\r\n " +
"                   });\r\n                    ");

WriteLiteral("\r\n");

            
            #line 1064 "..\..\Views\Tickets\_TicketView.cshtml"
                    }

#line default
#line hidden
// The change-type dialog writes into #hiddenActionWorkflow, not #hiddenActionTicketView. The
// workflow action comes from the dialog's data('ticket-action'), which the opener must set before
// opening.
WriteLiteral("\r\n                // -------- change ticket type from TIC\r\n\r\n                $(\"#di" +
"alog-changeTicketType-fromTIC\").dialog({\r\n                    autoOpen: false,\r\n           " +
"         resizable: false,\r\n                    appendTo: \"#ticketViewForm\",\r\n               " +
"     width: \"auto\",\r\n                    height: \"auto\",\r\n                    modal: true,\r" +
"\n                    buttons: {\r\n                        \"");

            
            #line 1073 "..\..\Views\Tickets\_TicketView.cshtml"
                        Write(GlobalResources.Global.Change);

#line default
#line hidden
// The service value "-1" counts as no choice. It shows #changeTicketTypeServiceRequired and leaves
// the dialog open without posting.
WriteLiteral("\": function () {\r\n                            var serviceId = $(\'#ddlChangeTicketTyp" +
"eService\').val();\r\n                            if (serviceId != \"-1\") {\r\n                    " +
"            $(this).dialog(\"close\");\r\n\r\n                                var ticketAction = $(" +
"\"#dialog-changeTicketType-fromTIC\").data(\'ticket-action\');\r\n                               " +
" $(\'#hiddenActionWorkflow\').val(ticketAction);\r\n                                $(\"#hiddenCh" +
"angeTicketTypeService\").val(serviceId);\r\n                                $(\"#ticketViewFo" +
"rm\").submit();\r\n                            }\r\n                            else {\r\n             " +
"                   $(\"#changeTicketTypeServiceRequired\").show();\r\n                           " +
" }\r\n                        },\r\n                        \"");

            
            #line 1087 "..\..\Views\Tickets\_TicketView.cshtml"
                        Write(GlobalResources.Global.Cancel);

#line default
#line hidden
// The Change button of the risk-category dialog closes it and posts 'changeriskcategory'. The
// chosen values travel in whatever inputs setRiskCategory_changeRiskCategory fills.
WriteLiteral("\": function () {\r\n                            $(this).dialog(\"close\");\r\n             " +
"           }\r\n                    }\r\n                });\r\n\r\n\r\n\r\n                // ----" +
"---- change risk category\r\n\r\n                $(\"#dialog-changeRiskCategory\").dialog({\r\n  " +
"                  appendTo: \'#ticketViewForm\',\r\n                    autoOpen: false,\r\n       " +
"             resizable: false,\r\n                    width: \"auto\",\r\n                    hei" +
"ght: \"auto\",\r\n                    modal: true,\r\n                    buttons: {\r\n             " +
"           \"");

            
            #line 1100 "..\..\Views\Tickets\_TicketView.cshtml"
                            Write(GlobalResources.Global.Change);

#line default
#line hidden
WriteLiteral("\": function () {\r\n                            $(this).dialog(\"close\");\r\n             " +
"               $(\'#hiddenActionTicketView\').val(\'changeriskcategory\');\r\n                         " +
"   $(\"#ticketViewForm\").submit();\r\n                        },\r\n                        \"");

            
            #line 1102 "..\..\Views\Tickets\_TicketView.cshtml"
                        Write(GlobalResources.Global.Cancel);

#line default
#line hidden
WriteLiteral("\": function () {\r\n                            $(this).dialog(\"close\");\r\n             " +
"           }\r\n                    }\r\n                });\r\n\r\n");

            
            #line 1107 "..\..\Views\Tickets\_TicketView.cshtml"
                    // Opening the risk dialog sets both sliders from the stored values, reversed
                    // as 4 - value, and then sets the category from the stored values. A missing
                    // probability or impact defaults to 2 through the ?? operator. For example, a
                    // stored impact of 1 puts the impact slider at 3.
                    if (Model.canChangeRiskCategory)
                    {

#line default
#line hidden
WriteLiteral("                    ");

WriteLiteral("\r\n                    $(\".aChangeRiskCategory\").click(function () {\r\n                 " +
"       $(\"#sliderProbability-changeRiskCategory\").slider( \"value\", 4 - ");

            
            #line 1109 "..\..\Views\Tickets\_TicketView.cshtml"
                                                                                  Write((int?)Model.TicketViewResult.ticket.ChangeRiskProbability ?? 2);

#line default
#line hidden
WriteLiteral(");\r\n                        $(\"#sliderImpact-changeRiskCategory\").slider(\"value\", 4 -" +
" ");

            
            #line 1110 "..\..\Views\Tickets\_TicketView.cshtml"
                                                                               Write((int?)Model.TicketViewResult.ticket.ChangeImpact ?? 2);

#line default
#line hidden
WriteLiteral(");\r\n                        setRiskCategory_changeRiskCategory(");

            
            #line 1111 "..\..\Views\Tickets\_TicketView.cshtml"
                                                    Write((int?)Model.TicketViewResult.ticket.ChangeRiskProbability ?? 2);

#line default
#line hidden
WriteLiteral(", ");

            
            #line 1111 "..\..\Views\Tickets\_TicketView.cshtml"
                                                                                                                  Write((int?)Model.TicketViewResult.ticket.ChangeImpact ?? 2);

#line default
#line hidden
WriteLiteral(");\r\n                        $(\"#dialog-changeRiskCategory\").dialog(\"open\");\r\n       " +
"             });\r\n                    ");

WriteLiteral("\r\n");

            
            #line 1114 "..\..\Views\Tickets\_TicketView.cshtml"
                    }

#line default
#line hidden
// Removes submit handlers bound directly to the form before binding the one below. This script
// runs again after each Ajax re-render, so the handlers do not pile up.
WriteLiteral("\r\n\r\n\r\n                /* ------------------------------------------------ */\r\n    " +
"            $(\'#ticketViewForm\').unbind(\'submit\'); ");

WriteLiteral("\r\n\r\n                //onSubmit\r\n\r\n                $(\"#ticketViewForm\").submit(func" +
"tion () {\r\n\r\n                    $(\'#hiddenSignalRConnectionId\').val($.connection.hub.id);\r\n\r\n");

            
            #line 1124 "..\..\Views\Tickets\_TicketView.cshtml"
                        // The draft-saving call is written only when no add-time-record dialog is
                        // due to open. At run time, drafts are saved unless the action is
                        // 'addmessage' or the workflow action contains 'Reactivate'.
                        // #hiddenActionWorkflow is always rendered above, so .val() returns a
                        // string for indexOf.
                        if (Model.TicketTrackTimeModel == null || !Model.TicketTrackTimeModel.OpenAddTrackTimeRecordDialog)
                        {

#line default
#line hidden
WriteLiteral("                        ");

WriteLiteral("\r\n                        if ($(\'#hiddenActionTicketView\').val() != \'addmessage\' && $(" +
"\'#hiddenActionWorkflow\').val().indexOf(\"Reactivate\") == -1) {\r\n                         " +
"   SaveMessageDrafts();\r\n                        }\r\n                        ");

WriteLiteral("\r\n");

            
            #line 1129 "..\..\Views\Tickets\_TicketView.cshtml"
                        }

#line default
#line hidden
// In workflow-and-message mode, any submit other than 'addmessage' is cancelled by returning
// false. The message is sent instead through AddMessageViaEmail when
// #hiddenMessageViaOutboundEmail is 'True', otherwise through AddMessage. Only submits that
// continue remove the TinyMCE editors, so the textareas with the same ids can be set up again
// after the response replaces them. The compact-mode links switch to full mode and then pick
// email, a public reply or a private reply.
WriteLiteral("\r\n                    if (workflowActionAndSendMessageMode) {\r\n                      " +
"  if ($(\'#hiddenActionTicketView\').val() != \'addmessage\') {\r\n                            var" +
" viaEmail = $(\"#hiddenMessageViaOutboundEmail\").val() == \'True\';\r\n\r\n                        " +
"    if (viaEmail)\r\n                                AddMessageViaEmail(); //posle zpravu + prilohy" +
"\r\n                            else\r\n                                AddMessage(); //posle zp" +
"ravu + prilohy\r\n\r\n                            return false;\r\n                        }\r\n        " +
"            }\r\n\r\n                    if ($(\'#tbMessage\').length > 0) {\r\n                       " +
" window.tinymce.execCommand(\'mceRemoveEditor\', false, \'tbMessage\');\r\n                    }\r\n\r\n" +
"                    if ($(\'#tbMessageViaEmail\').length > 0) {\r\n                        windo" +
"w.tinymce.execCommand(\'mceRemoveEditor\', false, \'tbMessageViaEmail\');\r\n                    }" +
"\r\n                });\r\n\r\n                /* ------------------------------------------" +
"------ */\r\n                /* inicialization is in the TinyMCE oninit event    */\r\n\r\n      " +
"          $(\"#liMessageAsComment\").click(function () {\r\n                    SwitchToComment(p" +
"rivateMessage); //privateMessage - co tam bylo naposledy\r\n                });\r\n\r\n               " +
" $(\'#liMessageViaOutboundEmail\').click(function () {\r\n                    SwitchToEmail();\r\n    " +
"            });\r\n\r\n                $(\'.message-via-comment input[type=\"radio\"][name=\"MessageIsPri" +
"vate\"]\').change(function () {\r\n                    MarkMessageAsPrivate($(this).val() == \"Tru" +
"e\", true);\r\n                });\r\n\r\n                /* ------------------------------------" +
"------------ */\r\n\r\n                $(\'#newMessageCompact #aEmailCompact\').click(function () {\r\n" +
"                    SwitchNewMessageToFullMode();\r\n                    SwitchToEmail();\r\n     " +
"           });\r\n\r\n                $(\'#newMessageCompact #aPublicReplyCompact\').click(function ()" +
" {\r\n                    SwitchNewMessageToFullMode();\r\n                    SwitchToComment(fal" +
"se);\r\n                });\r\n\r\n                $(\'#newMessageCompact #aPrivateReplyCompact\')." +
"click(function () {\r\n                    SwitchNewMessageToFullMode();\r\n                    S" +
"witchToComment(true);\r\n                });\r\n\r\n                $(\'#newMessageFull .fa-minus-squar" +
"e-o\').click(function () {\r\n                    SwitchNewMessageToCompactMode();\r\n               " +
" });\r\n\r\n                $(\'#cbMessageAsSubmitter\').change(function () {\r\n                    $(" +
"\'#rbPrivateMessage\').prop(\'disabled\', $(this).is(\':checked\'));\r\n                });\r\n\r\n       " +
"     });//end document ready if not closed\r\n        </script>\r\n");

            
            #line 1200 "..\..\Views\Tickets\_TicketView.cshtml"
        }

            
            #line 1206 "..\..\Views\Tickets\_TicketView.cshtml"
    }

#line default
#line hidden
// This trailing whitespace is written after the form has been closed, so it falls outside
// #ticketViewForm.
WriteLiteral("  ");

WriteLiteral("\r\n\r\n\r\n");

        }
    }
}
#pragma warning restore 1591

#pragma warning disable 1591

namespace ASP
{
    using RequestorWebMVC;
    using System;
    using Requestor.Application.Core.Config;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Linq;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Security.Cryptography;
    using System.Security.Principal;
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.Helpers;
    using System.Web.Hosting;
    using System.Web.Http;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.WebPages;
    
    #line 5 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
    using System.Linq;
    
    #line default
    #line hidden
    
    #line 6 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
    using System.Web;
    
    #line default
    #line hidden
    
    #line 7 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
    using System.Web.UI;
    
    #line default
    #line hidden
    
    #line 3 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
    using Requestor.Application.Core;
    
    #line default
    #line hidden
    
    #line 2 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
    using Requestor.Application.Core.Localization;
    
    #line default
    #line hidden
    
    #line 1 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
    using Requestor.Application.Core.Tickets;
    
    #line default
    #line hidden
    
    #line 6 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
    
    #line default
    #line hidden
    
    #line 5 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
    
    #line default
    #line hidden
    
    #line 3 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
    using RequestorWebMVC.Models;
    
    #line default
    #line hidden
    
    #line 4 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
    using RequestorWebMVC.Models.Extensions;
    
    #line default
    #line hidden
    
    #line 2 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
    using Trirand.Web.Mvc;
    
    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Tickets/_TicketView_NewMessageBox.cshtml")]
    public class _Page_Views_Tickets__TicketView_NewMessageBox_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.TicketViewModel>
    {

#line 9 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"

public string TicketActionHint(TicketActionEnum action)
{
    return null;
}

#line default
#line hidden

        public _Page_Views_Tickets__TicketView_NewMessageBox_cshtml()
        {
        }
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
        public override void Execute()
        {

WriteLiteral("\r\n");

            
            #line 21 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
 if (!Model.TicketViewResult.ticket.Closed && (Model.UserCan.CanAddPublicMessage || Model.UserCan.CanAddPrivateMessage))
{

            
            #line default
            #line hidden
WriteLiteral("    <div");

WriteLiteral(" id=\"liNewMessage\"");

WriteLiteral(">        \r\n");

            
            #line 24 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
        Html.RenderPartial("~/Views/Shared/_UserAvatar.cshtml", new UserAvatarModel { UserProviderKey = Model.loggedUser.UserProviderKey, Class = "timeline-badge", Title = Model.loggedUser.FullName });

#line default
#line hidden
WriteLiteral("\r\n\r\n        <div");

WriteLiteral(" class=\"timeline-panel padding gray\"");

WriteLiteral(">\r\n\r\n            <div");

WriteLiteral(" id=\"newMessageCompact\"");

WriteAttribute("class", Tuple.Create(" class=\"", 619), Tuple.Create("\"", 695)
, Tuple.Create(Tuple.Create("", 627), Tuple.Create<System.Object, System.Int32>((!RequestorConfig.loadedConfig.NewReplyCompactMode ? "hidden" : "")
, 627), false)
);

WriteLiteral(">\r\n");

            
            #line 29 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                 if (Model.UserCan.CanReplyViaOutboundEmail)
                {

#line default
#line hidden
WriteLiteral("                    <span><a");

WriteLiteral(" id=\"aEmailCompact\"");

WriteLiteral(" class=\"btn btn-secondary btn-sm\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-envelope-o\"");

WriteLiteral(" style=\"color: #3276B1;\"");

WriteLiteral("></i> ");

            
            #line 31 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                                                                                                                              Write(LocalResources.Tickets._TicketView.ViaOutboundEmail);

#line default
#line hidden
WriteLiteral("</a></span>\r\n");

            
            #line 32 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                }

#line default
#line hidden
WriteLiteral("\r\n");

            
            #line 34 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                 if (Model.UserCan.CanAddPublicMessage)
                {

#line default
#line hidden
WriteLiteral("                    <span><a");

WriteLiteral(" id=\"aPublicReplyCompact\"");

WriteLiteral(" class=\"btn btn-secondary btn-sm\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-comment-o\"");

WriteLiteral(" style=\"color: #3276B1;\"");

WriteLiteral("></i> ");

            
            #line 36 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                                                                                                                                      Write(LocalResources.Tickets._TicketView.PublicReply);

#line default
#line hidden
WriteLiteral("</a></span>\r\n");

            
            #line 37 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                }

#line default
#line hidden
WriteLiteral("\r\n");

            
            #line 39 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                 if (Model.UserCan.CanAddPrivateMessage)
                {

#line default
#line hidden
WriteLiteral("                    <span><a");

WriteLiteral(" id=\"aPrivateReplyCompact\"");

WriteLiteral(" class=\"btn btn-secondary btn-sm\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-comment-o\"");

WriteLiteral(" style=\"color: #FFDE73;\"");

WriteLiteral("></i> ");

            
            #line 41 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                                                                                                                                        Write(LocalResources.Tickets._TicketView.InternalReply);

#line default
#line hidden
WriteLiteral("</a></span>\r\n");

            
            #line 42 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                }

#line default
#line hidden
WriteLiteral("            </div>\r\n\r\n            <div");

WriteLiteral(" id=\"newMessageFull\"");

WriteAttribute("class", Tuple.Create(" class=\"", 1745), Tuple.Create("\"", 1820)
, Tuple.Create(Tuple.Create("", 1753), Tuple.Create<System.Object, System.Int32>((RequestorConfig.loadedConfig.NewReplyCompactMode ? "hidden" : "")
, 1753), false)
);

WriteLiteral(">\r\n                <i");

WriteLiteral(" class=\"fa fa-minus-square-o right cursor_pointer\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n\r\n                <div");

WriteLiteral(" id=\"ticketViewMessageTypeTab\"");

WriteLiteral(" class=\"ticket-view-message-type\"");

WriteLiteral(">\r\n                    <ul>\r\n");

            
            #line 49 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                         if (Model.UserCan.CanReplyViaOutboundEmail)
                        {

#line default
#line hidden
WriteLiteral("                            <li");

WriteLiteral(" id=\"liMessageViaOutboundEmail\"");

WriteAttribute("class", Tuple.Create(" class=\"", 2191), Tuple.Create("\"", 2247)
, Tuple.Create(Tuple.Create("", 2199), Tuple.Create<System.Object, System.Int32>((Model.MessageViaOutboundEmail ? "active" : "")
, 2199), false)
);

WriteLiteral("><a");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-envelope-o\"");

WriteLiteral("></i> ");

            
            #line 51 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                                                                                                   Write(LocalResources.Tickets._TicketView.ViaOutboundEmail);

#line default
#line hidden
WriteLiteral("</a></li>\r\n");

            
            #line 52 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                        }

#line default
#line hidden
WriteLiteral("\r\n");

            
            #line 54 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                         if (Model.UserCan.CanAddPublicMessage || Model.UserCan.CanAddPrivateMessage)
                        {

#line default
#line hidden
WriteLiteral("                            <li");

WriteLiteral(" id=\"liMessageAsComment\"");

WriteAttribute("class", Tuple.Create(" class=\"", 2589), Tuple.Create("\"", 2646)
, Tuple.Create(Tuple.Create("", 2597), Tuple.Create<System.Object, System.Int32>((!Model.MessageViaOutboundEmail ? "active" : "")
, 2597), false)
);

WriteLiteral("><a");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-comment-o\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i> ");

            
            #line 56 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                                                                                                   Write(LocalResources.Tickets._TicketView.Comment);

#line default
#line hidden
WriteLiteral("</a></li>\r\n");

            
            #line 57 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                        }

#line default
#line hidden
WriteLiteral("                    </ul>\r\n                    <div");

WriteLiteral(" class=\"hint\"");

WriteLiteral(">\r\n                        <span");

WriteLiteral(" id=\"spanMessageEmail\"");

WriteAttribute("class", Tuple.Create(" class=\"", 2928), Tuple.Create("\"", 3026)
, Tuple.Create(Tuple.Create("", 2936), Tuple.Create<System.Object, System.Int32>(((Model.UserCan.CanReplyViaOutboundEmail && Model.MessageViaOutboundEmail) ? "" : "hidden")
, 2936), false)
);

WriteLiteral(">");

            
            #line 59 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                                                                                                                                                                        Write(LocalResources.Tickets._TicketView.MessageViaOutboundEmailHint);

#line default
#line hidden
WriteLiteral(" <span");

WriteLiteral(" class=\"question-circle\"");

WriteLiteral(" data-toggle=\"tooltip\"");

WriteLiteral(" title=\"...\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-question-circle\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i></span></span>\r\n                        <span");

WriteLiteral(" id=\"spanMessageComment\"");

WriteAttribute("class", Tuple.Create(" class=\"", 3281), Tuple.Create("\"", 3415)
, Tuple.Create(Tuple.Create("", 3289), Tuple.Create<System.Object, System.Int32>((!(!(Model.UserCan.CanAddPublicMessage || Model.UserCan.CanAddPrivateMessage) || Model.MessageViaOutboundEmail) ? "" : "hidden")
, 3289), false)
);

WriteLiteral(">");

            
            #line 60 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                                                                                                                                                                     Write(LocalResources.Tickets._TicketView.MessageViaCommentHint);

#line default
#line hidden
WriteLiteral(" <span");

WriteLiteral(" class=\"question-circle\"");

WriteLiteral(" data-toggle=\"tooltip\"");

WriteLiteral(" title=\"...\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-question-circle\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i></span></span>\r\n                    </div>\r\n                </div>\r\n\r\n");

WriteLiteral("                ");

            
            #line 64 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
           Write(Html.HiddenFor(m => m.MessageHidden, new { id = "hiddenMessage" }));

#line default
#line hidden
WriteLiteral("\r\n                <input");

WriteLiteral(" id=\"hiddenMessageViaOutboundEmail\"");

WriteLiteral(" name=\"MessageViaOutboundEmail\"");

WriteAttribute("value", Tuple.Create(" value=\"", 3838), Tuple.Create("\"", 3887)
, Tuple.Create(Tuple.Create("", 3846), Tuple.Create<System.Object, System.Int32>(Model.MessageViaOutboundEmail.ToString()
, 3846), false)
);

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" />  ");

WriteLiteral(" ");

WriteLiteral("\r\n\r\n");

            
            #line 68 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                    if (Model.UserCan.CanAddPublicMessage || Model.UserCan.CanAddPrivateMessage)
                    {

#line default
#line hidden
WriteLiteral("                    <div");

WriteAttribute("class", Tuple.Create(" class=\"", 4146), Tuple.Create("\"", 4222)
, Tuple.Create(Tuple.Create("", 4154), Tuple.Create("message-via-comment", 4154), true)
, Tuple.Create(Tuple.Create(" ", 4173), Tuple.Create<System.Object, System.Int32>(Model.MessageViaOutboundEmail ? "hidden" : ""
, 4174), false)
);

WriteLiteral(">\r\n                        <div");

WriteLiteral(" class=\"form-horizontal\"");

WriteLiteral(">\r\n                            <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n                                <div");

WriteLiteral(" class=\"col-md-9\"");

WriteLiteral(">\r\n");

            
            #line 72 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                     if (Model.UserCan.CanAddPublicMessage)
                                    {

#line default
#line hidden
WriteLiteral("                                        <label");

WriteLiteral(" class=\"radio-inline\"");

WriteLiteral(">");

            
            #line 74 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                                                  Write(Html.RadioButtonFor(m => m.MessageIsPrivate, false, new { id = "rbPublicMessage" }));

#line default
#line hidden
WriteLiteral(" ");

            
            #line 74 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                                                                                                                       Write(LocalResources.Tickets._TicketView.Public);

#line default
#line hidden
WriteLiteral("</label> ");

WriteLiteral("<span");

WriteLiteral(" class=\"question-circle\"");

WriteLiteral(" data-toggle=\"tooltip\"");

WriteAttribute("title", Tuple.Create(" title=\"", 4762), Tuple.Create("\"", 4821)
, Tuple.Create(Tuple.Create("", 4770), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView.MessageIsPublic
, 4770), false)
);

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-question-circle\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i></span>\r\n");

            
            #line 75 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                    }

#line default
#line hidden
WriteLiteral("\r\n");

            
            #line 77 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                     if (Model.UserCan.CanAddPrivateMessage)
                                    {

#line default
#line hidden
WriteLiteral("                                        <label");

WriteLiteral(" class=\"radio-inline margin-left-small\"");

WriteLiteral(">");

            
            #line 79 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                                                                            Write(Html.RadioButtonFor(m => m.MessageIsPrivate, true, new { id = "rbPrivateMessage" }));

#line default
#line hidden
WriteLiteral(" ");

            
            #line 79 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                                                                                                                                      Write(LocalResources.Tickets._TicketView.Internal);

#line default
#line hidden
WriteLiteral("</label> ");

WriteLiteral("<span");

WriteLiteral(" class=\"question-circle\"");

WriteLiteral(" data-toggle=\"tooltip\"");

WriteAttribute("title", Tuple.Create(" title=\"", 5321), Tuple.Create("\"", 5382)
, Tuple.Create(Tuple.Create("", 5329), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView.MessageIsInternal
, 5329), false)
);

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-question-circle\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i></span>\r\n");

            
            #line 80 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                    }

#line default
#line hidden
WriteLiteral("                                </div>\r\n");

            
            #line 82 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                 if (Model.UserCan.CanReplyAsSubmitter)
                                {

#line default
#line hidden
WriteLiteral("                                    <div");

WriteLiteral(" class=\"col-md-3\"");

WriteLiteral(">\r\n                                        <div");

WriteLiteral(" class=\"checkbox pull-right\"");

WriteLiteral(">\r\n                                            <label><input");

WriteLiteral(" type=\"checkbox\"");

WriteLiteral(" id=\"cbMessageAsSubmitter\"");

WriteLiteral(" ");

            
            #line 85 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                                                                                                 Write(Model.MessageIsPrivate ? "disabled" : "");

#line default
#line hidden
WriteLiteral(" /> ");

            
            #line 85 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                                                                                                                            Write(LocalResources.Tickets._TicketView.ReplyAs);

#line default
#line hidden
WriteLiteral(" <span");

WriteAttribute("title", Tuple.Create(" title=\"", 5967), Tuple.Create("\"", 6018)
, Tuple.Create(Tuple.Create("", 5975), Tuple.Create<System.Object, System.Int32>(Model.submitter.FullName_PreferDisplayName
, 5975), false)
);

WriteLiteral(">");

            
            #line 85 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                                                                                                                                                                                Write(LocalResources.Tickets._TicketView.submitter);

#line default
#line hidden
WriteLiteral("</span></label>\r\n                                            <span");

WriteLiteral(" class=\"question-circle\"");

WriteLiteral(" data-toggle=\"tooltip\"");

WriteAttribute("title", Tuple.Create(" title=\"", 6177), Tuple.Create("\"", 6308)
, Tuple.Create(Tuple.Create("", 6185), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView.ReplyAsSubmitterInfo.Replace("%SUBMITTER%", Model.submitter.FullName_PreferDisplayName)
, 6185), false)
);

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-question-circle\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i></span>\r\n                                        </div>\r\n                                    </div>\r\n");

            
            #line 88 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                    Write(Html.HiddenFor(m => m.MessageAsSubmitter, new { id = "hiddenMessageAsSubmitter" }));

#line default
#line hidden
            
            #line 88 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                                                                                                            
                                }

#line default
#line hidden
WriteLiteral("                            </div>\r\n                        </div>\r\n\r\n                        <div");

WriteLiteral(" class=\"ticket-description-body\"");

WriteLiteral(">\r\n                            <div>\r\n");

WriteLiteral("                                ");

            
            #line 97 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                           Write(Html.TextAreaFor(m => m.Message, new { id = "tbMessage", @class = "tinymce", @style = "visibility: hidden;" }));

#line default
#line hidden
WriteLiteral("\r\n                            </div>\r\n                            <div>\r\n                                <span");

WriteLiteral(" id=\"spanMessageRequired\"");

WriteLiteral(" class=\"hidden valid-error\"");

WriteLiteral(">");

            
            #line 100 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                                                                                                            Write(LocalResources.Tickets._TicketView.MessageRequired);

#line default
#line hidden
WriteLiteral("</span>\r\n                            </div>\r\n                        </div>\r\n\r\n                        <div");

WriteLiteral(" class=\"attachments-area-below-textarea flex-container\"");

WriteLiteral(">\r\n                            <div");

WriteLiteral(" style=\"flex: 1 1 auto;\"");

WriteLiteral(">\r\n                                <div");

WriteLiteral(" id=\"containerAttachments\"");

WriteLiteral(" class=\"containerAttachments\"");

WriteLiteral(">\r\n                                    <div");

WriteLiteral(" id=\"containerdroppable\"");

WriteLiteral(" class=\"droppable-area vertical-center-container horizontal-center-container\"");

WriteLiteral(" style=\"min-height: 32px;\"");

WriteLiteral(">\r\n                                        <div");

WriteLiteral(" style=\"text-align: center;\"");

WriteLiteral(" class=\"margin-top-small margin-bottom-small\"");

WriteLiteral(">\r\n                                            <i");

WriteLiteral(" class=\"fa fa-cloud-upload\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n");

WriteLiteral("                                            ");

            
            #line 109 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                       Write(GlobalResources.Global.DropFilesOrPrefix);

#line default
#line hidden
WriteLiteral("\r\n                                            <a");

WriteLiteral(" id=\"pickfiles\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(">");

            
            #line 110 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                                                    Write(GlobalResources.Global.Browse);

#line default
#line hidden
WriteLiteral("</a>.\r\n                                        </div>\r\n                                    </div>\r\n                                    <div");

WriteLiteral(" id=\"filelist\"");

WriteLiteral(">\r\n                                    </div>\r\n                                </div>\r\n\r\n                                <input");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" name=\"IdentifierForAsyncAttachments\"");

WriteAttribute("value", Tuple.Create(" value=\"", 8395), Tuple.Create("\"", 8439)
, Tuple.Create(Tuple.Create("", 8403), Tuple.Create<System.Object, System.Int32>(Model.IdentifierForAsyncAttachments
, 8403), false)
);

WriteLiteral(" /> ");

WriteLiteral("\r\n                                <div");

WriteLiteral(" class=\"clear\"");

WriteLiteral("></div>\r\n                            </div>\r\n\r\n                            <div");

WriteLiteral(" style=\"flex: 0 0 auto;\"");

WriteLiteral(">\r\n                                <i");

WriteLiteral(" class=\"far fa-save message-save-icon ready\"");

WriteLiteral(" data-id=\"tbMessage\"");

WriteAttribute("title", Tuple.Create(" title=\"", 8782), Tuple.Create("\"", 8840)
, Tuple.Create(Tuple.Create("", 8790), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView.SaveDraftReady
, 8790), false)
);

WriteLiteral("></i>\r\n                                <i");

WriteLiteral(" class=\"far fa-save message-save-icon success hidden\"");

WriteLiteral(" data-id=\"tbMessage\"");

WriteAttribute("title", Tuple.Create(" title=\"", 8955), Tuple.Create("\"", 9015)
, Tuple.Create(Tuple.Create("", 8963), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView.SaveDraftSuccess
, 8963), false)
);

WriteLiteral("></i>\r\n                                <i");

WriteLiteral(" class=\"fas fa-save message-save-icon error blinking-animation hidden\"");

WriteLiteral(" data-id=\"tbMessage\"");

WriteAttribute("title", Tuple.Create(" title=\"", 9147), Tuple.Create("\"", 9205)
, Tuple.Create(Tuple.Create("", 9155), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView.SaveDraftError
, 9155), false)
);

WriteLiteral("></i>\r\n                                <button");

WriteLiteral(" type=\"button\"");

WriteLiteral(" class=\"btn btn-default btDeleteMessage\"");

WriteLiteral(" data-id=\"tbMessage\"");

WriteAttribute("title", Tuple.Create(" title=\"", 9326), Tuple.Create("\"", 9364)
, Tuple.Create(Tuple.Create("", 9334), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.Delete
, 9334), false)
);

WriteLiteral("><i");

WriteLiteral(" class=\"far fa-trash-alt\"");

WriteLiteral("></i></button>\r\n\r\n");

            
            #line 120 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                    if (Model.UserCan.CanAddPublicMessage)
                                    {

#line default
#line hidden
WriteLiteral("                                    <div");

WriteAttribute("class", Tuple.Create(" class=\"", 9559), Tuple.Create("\"", 9647)
, Tuple.Create(Tuple.Create("", 9567), Tuple.Create("btn-group", 9567), true)
, Tuple.Create(Tuple.Create(" ", 9576), Tuple.Create<System.Object, System.Int32>(Model.MessageIsPrivate ? "hidden" : ""
, 9577), false)
, Tuple.Create(Tuple.Create(" ", 9618), Tuple.Create("btn-group-add-message-public", 9619), true)
);

WriteLiteral(">\r\n");

            
            #line 122 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                         if (Model.RequiredStepWhenReplying != null)
                                        {

#line default
#line hidden
WriteLiteral("                                            <button");

WriteLiteral(" type=\"button\"");

WriteLiteral(" id=\"add-message-public\"");

WriteAttribute("class", Tuple.Create(" class=\"", 9869), Tuple.Create("\"", 9958)
, Tuple.Create(Tuple.Create("", 9877), Tuple.Create("btn", 9877), true)
, Tuple.Create(Tuple.Create(" ", 9880), Tuple.Create("btn-inverse", 9881), true)
, Tuple.Create(Tuple.Create(" ", 9892), Tuple.Create("workflow-action-", 9893), true)
, Tuple.Create(Tuple.Create("", 9909), Tuple.Create<System.Object, System.Int32>(Model.RequiredStepWhenReplying.Action.ToString()
, 9909), false)
);

WriteLiteral(" onclick=\"WorkflowActionAndSendMessage();\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-comment-o\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i> ");

            
            #line 124 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                                                                                                                                                                        Write(LocalResources.Tickets._TicketView.AddPublicMessage);

#line default
#line hidden
WriteLiteral(" ");

            
            #line 124 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                                                                                                                                                                                                           Write(GlobalResources.Global.and);

#line default
#line hidden
WriteLiteral(" <strong>");

            
            #line 124 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                                                                                                                                                                                                                                     Write(Languages.GetText(Model.RequiredStepWhenReplying.Action));

#line default
#line hidden
WriteLiteral("</strong></button>\r\n");

            
            #line 125 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                        }
                                        else
                                        {

#line default
#line hidden
WriteLiteral("                                            <button");

WriteLiteral(" type=\"button\"");

WriteLiteral(" id=\"add-message-public\"");

WriteLiteral(" class=\"btn btn-inverse\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-comment-o\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i> ");

            
            #line 128 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                                                                                                                              Write(LocalResources.Tickets._TicketView.AddPublicMessage);

#line default
#line hidden
WriteLiteral("</button>\r\n");

            
            #line 129 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                        }

#line default
#line hidden
WriteLiteral("\r\n");

            
            #line 131 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                         if (Model.AvailableSteps.Where(x => x != Model.RequiredStepWhenReplying).Any())
                                        {

#line default
#line hidden
WriteLiteral("                                            <button");

WriteLiteral(" type=\"button\"");

WriteLiteral(" class=\"btn btn-inverse dropdown-toggle\"");

WriteLiteral(" data-toggle=\"dropdown\"");

WriteLiteral(" aria-haspopup=\"true\"");

WriteLiteral(" aria-expanded=\"false\"");

WriteLiteral(">\r\n                                                <span");

WriteLiteral(" class=\"caret\"");

WriteLiteral("></span>\r\n                                                <span");

WriteLiteral(" class=\"sr-only\"");

WriteLiteral(">Toggle Dropdown</span>\r\n                                            </button>\r\n");

WriteLiteral("                                            <ul");

WriteLiteral(" class=\"dropdown-menu\"");

WriteLiteral(">\r\n");

            
            #line 138 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                                 foreach (var item in Model.AvailableSteps.Where(x => x != Model.RequiredStepWhenReplying))
                                                {

#line default
#line hidden
WriteLiteral("                                                    <li><a");

WriteAttribute("class", Tuple.Create(" class=\"", 11519), Tuple.Create("\"", 11580)
, Tuple.Create(Tuple.Create("", 11527), Tuple.Create("dropdown-item", 11527), true)
, Tuple.Create(Tuple.Create(" ", 11540), Tuple.Create("workflow-action-", 11541), true)
, Tuple.Create(Tuple.Create("", 11557), Tuple.Create<System.Object, System.Int32>(item.Action.ToString()
, 11557), false)
);

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" onclick=\"WorkflowActionAndSendMessage();\"");

WriteLiteral(" data-toggle=\"tooltip\"");

WriteLiteral(" data-placement=\"left\"");

WriteAttribute("title", Tuple.Create(" title=\"", 11694), Tuple.Create("\"", 11732)
, Tuple.Create(Tuple.Create("", 11702), Tuple.Create<System.Object, System.Int32>(TicketActionHint(item.Action)
, 11702), false)
);

WriteLiteral(">");

            
            #line 140 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                                                                                              Write(LocalResources.Tickets._TicketView.AddPublicMessage);

#line default
#line hidden
WriteLiteral(" ");

            
            #line 140 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                                                                                                                                 Write(GlobalResources.Global.and);

#line default
#line hidden
WriteLiteral(" <strong>");

            
            #line 140 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                                                                                                                                                           Write(Languages.GetText(item.Action));

#line default
#line hidden
WriteLiteral("</strong></a></li>\r\n");

            
            #line 141 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                                }

#line default
#line hidden
WriteLiteral("                                            </ul>\r\n");

            
            #line 143 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                        }

#line default
#line hidden
WriteLiteral("                                    </div>\r\n");

            
            #line 145 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                    }

#line default
#line hidden
WriteLiteral("                                ");

            
            #line 146 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                 if (Model.UserCan.CanAddPrivateMessage)
                                    {

#line default
#line hidden
WriteLiteral("                                    <div");

WriteAttribute("class", Tuple.Create(" class=\"", 12247), Tuple.Create("\"", 12336)
, Tuple.Create(Tuple.Create("", 12255), Tuple.Create("btn-group", 12255), true)
, Tuple.Create(Tuple.Create(" ", 12264), Tuple.Create<System.Object, System.Int32>(Model.MessageIsPrivate ? "" : "hidden"
, 12265), false)
, Tuple.Create(Tuple.Create(" ", 12306), Tuple.Create("btn-group-add-message-private", 12307), true)
);

WriteLiteral(">\r\n                                        <button");

WriteLiteral(" type=\"button\"");

WriteLiteral(" id=\"add-message-private\"");

WriteLiteral(" class=\"btn btn-inverse\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-lock\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i> ");

            
            #line 148 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                                                                                                                             Write(LocalResources.Tickets._TicketView.AddPrivateMessage);

#line default
#line hidden
WriteLiteral("</button>\r\n\r\n");

            
            #line 150 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                         if (Model.AvailableSteps.Any())
                                        {

#line default
#line hidden
WriteLiteral("                                            <button");

WriteLiteral(" type=\"button\"");

WriteLiteral(" class=\"btn btn-inverse dropdown-toggle\"");

WriteLiteral(" data-toggle=\"dropdown\"");

WriteLiteral(" aria-haspopup=\"true\"");

WriteLiteral(" aria-expanded=\"false\"");

WriteLiteral(">\r\n                                                <span");

WriteLiteral(" class=\"caret\"");

WriteLiteral("></span>\r\n                                                <span");

WriteLiteral(" class=\"sr-only\"");

WriteLiteral(">Toggle Dropdown</span>\r\n                                            </button>\r\n");

WriteLiteral("                                            <ul");

WriteLiteral(" class=\"dropdown-menu\"");

WriteLiteral(">\r\n");

            
            #line 157 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                                 foreach (var item in Model.AvailableSteps)
                                                {

#line default
#line hidden
WriteLiteral("                                                    <li><a");

WriteAttribute("class", Tuple.Create(" class=\"", 13362), Tuple.Create("\"", 13423)
, Tuple.Create(Tuple.Create("", 13370), Tuple.Create("dropdown-item", 13370), true)
, Tuple.Create(Tuple.Create(" ", 13383), Tuple.Create("workflow-action-", 13384), true)
, Tuple.Create(Tuple.Create("", 13400), Tuple.Create<System.Object, System.Int32>(item.Action.ToString()
, 13400), false)
);

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" onclick=\"WorkflowActionAndSendMessage();\"");

WriteLiteral(" data-toggle=\"tooltip\"");

WriteLiteral(" data-placement=\"left\"");

WriteAttribute("title", Tuple.Create(" title=\"", 13537), Tuple.Create("\"", 13575)
, Tuple.Create(Tuple.Create("", 13545), Tuple.Create<System.Object, System.Int32>(TicketActionHint(item.Action)
, 13545), false)
);

WriteLiteral(">");

            
            #line 159 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                                                                                              Write(LocalResources.Tickets._TicketView.AddPrivateMessage);

#line default
#line hidden
WriteLiteral(" ");

            
            #line 159 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                                                                                                                                 Write(GlobalResources.Global.and);

#line default
#line hidden
WriteLiteral(" <strong>");

            
            #line 159 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                                                                                                                                                           Write(Languages.GetText(item.Action));

#line default
#line hidden
WriteLiteral("</strong></a></li>\r\n");

            
            #line 160 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                                }

#line default
#line hidden
WriteLiteral("                                            </ul>\r\n");

            
            #line 162 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                        }

#line default
#line hidden
WriteLiteral("                                    </div>\r\n");

            
            #line 164 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                    }

#line default
#line hidden
WriteLiteral("                            </div>\r\n                        </div>\r\n                    </div>\r\n");

            
            #line 167 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                }

#line default
#line hidden
WriteLiteral("\r\n");

            
            #line 169 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                 if (Model.UserCan.CanReplyViaOutboundEmail)
                {

#line default
#line hidden
WriteLiteral("                    <div");

WriteAttribute("class", Tuple.Create(" class=\"", 14164), Tuple.Create("\"", 14248)
, Tuple.Create(Tuple.Create("", 14172), Tuple.Create("message-via-outbound-email", 14172), true)
, Tuple.Create(Tuple.Create(" ", 14198), Tuple.Create<System.Object, System.Int32>(!Model.MessageViaOutboundEmail ? "hidden" : ""
, 14199), false)
);

WriteLiteral(">\r\n                        <div");

WriteLiteral(" class=\"form-horizontal\"");

WriteLiteral(">\r\n                            <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n                                <label");

WriteLiteral(" class=\"col-md-2 control-label\"");

WriteLiteral(">");

            
            #line 173 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                                                         Write(LocalResources.Tickets._TicketView_Toolbar.From);

#line default
#line hidden
WriteLiteral("</label>\r\n                                <div");

WriteLiteral(" class=\"col-md-10\"");

WriteLiteral(">\r\n");

WriteLiteral("                                    ");

            
            #line 175 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                               Write(Html.ExtendedDropDownListFor(m => m.MessageViaOutboundEmailServiceMailBoxIdAndEmailAddress, Model.MessageViaOutboundEmailServiceMailBoxesAndEmailAddresses, new { id = "ddlMessageViaOutboundEmailServiceMailBoxIdAndEmailAddress", @class = "form-control", @prompt = GlobalResources.Global.PleaseSelect }));

#line default
#line hidden
WriteLiteral("\r\n                                    <div");

WriteLiteral(" class=\"valid-error hidden\"");

WriteLiteral(" id=\"lbMessageViaOutboundEmailServiceMailBoxesError\"");

WriteLiteral(">");

            
            #line 176 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                                                                                                                                                                                                                                                        Write(LocalResources.Tickets._NewTicketBaseSubject.SelectMailBox);

#line default
#line hidden
WriteLiteral("</div>\r\n\r\n");

            
            #line 178 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                     if (!Model.MessageViaOutboundEmailServiceMailBoxesAndEmailAddresses.Any())
                                    {

#line default
#line hidden
WriteLiteral("                                        <div");

WriteLiteral(" class=\"valid-error\"");

WriteLiteral(">");

            
            #line 180 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                                                                  Write(LocalResources.Tickets._TicketView_EmailForward.EmailNotDefined);

#line default
#line hidden
WriteLiteral("</div>\r\n");

WriteLiteral("                                        <p>\r\n");

WriteLiteral("                                            ");

            
            #line 182 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                       Write(LocalResources.Tickets._TicketView_EmailForward.ContactYourAdministration);

#line default
#line hidden
WriteLiteral("\r\n                                        </p>\r\n");

            
            #line 184 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                    }

#line default
#line hidden
WriteLiteral("                                </div>\r\n                            </div>\r\n                            <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n                                <label");

WriteLiteral(" class=\"col-md-2 control-label\"");

WriteLiteral(">");

            
            #line 187 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                                                         Write(LocalResources.Tickets._TicketView_Toolbar.To);

#line default
#line hidden
WriteLiteral("</label>\r\n                                <div");

WriteLiteral(" class=\"col-md-10\"");

WriteLiteral(">\r\n                                    <div");

WriteLiteral(" class=\"form-control\"");

WriteLiteral(">\r\n                                        <div");

WriteLiteral(" class=\"right margin-left-big\"");

WriteLiteral(">\r\n                                            <a");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" id=\"aMessageViaOutboundEmailToAddressesCopy\"");

WriteAttribute("class", Tuple.Create(" class=\"", 16195), Tuple.Create("\"", 16296)
, Tuple.Create(Tuple.Create("", 16203), Tuple.Create<System.Object, System.Int32>((Model.MessageViaOutboundEmailToAddressesCopyPrefilled.Any(x => x.Selected) ? "hidden" : "")
, 16203), false)
);

WriteLiteral(">");

            
            #line 190 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                                                                                                                                                                                                  Write(LocalResources.Tickets._TicketView_EmailForward.Copy);

#line default
#line hidden
WriteLiteral("</a>\r\n                                            <a");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" id=\"aMessageViaOutboundEmailToAddressesBlindCopy\"");

WriteAttribute("class", Tuple.Create(" class=\"", 16480), Tuple.Create("\"", 16598)
, Tuple.Create(Tuple.Create("", 16488), Tuple.Create("margin-left", 16488), true)
, Tuple.Create(Tuple.Create(" ", 16499), Tuple.Create<System.Object, System.Int32>((Model.MessageViaOutboundEmailToAddressesBlindCopyPrefilled.Any(x => x.Selected) ? "hidden" : "")
, 16500), false)
);

WriteLiteral(">");

            
            #line 191 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                                                                                                                                                                                                                              Write(LocalResources.Tickets._TicketView_EmailForward.BlindCopy);

#line default
#line hidden
WriteLiteral("</a>\r\n                                        </div>\r\n                                        <a");

WriteAttribute("href", Tuple.Create(" href=\"", 16754), Tuple.Create("\"", 16807)
, Tuple.Create(Tuple.Create("", 16761), Tuple.Create("mailto:", 16761), true)
, Tuple.Create(Tuple.Create("", 16768), Tuple.Create<System.Object, System.Int32>(Model.MessageViaOutboundEmailToAddress
, 16768), false)
);

WriteLiteral(">");

            
            #line 193 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                                                                                                                     Write(Model.MessageViaOutboundEmailToAddress);

#line default
#line hidden
WriteLiteral("</a>\r\n");

WriteLiteral("                                        ");

            
            #line 194 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                   Write(Html.HiddenFor(m => m.MessageViaOutboundEmailToAddress));

#line default
#line hidden
WriteLiteral("\r\n                                    </div>\r\n                                </div>\r\n                            </div>\r\n                            <div");

WriteLiteral(" id=\"trMessageViaOutboundEmailToAddressesCopy\"");

WriteAttribute("class", Tuple.Create(" class=\"", 17150), Tuple.Create("\"", 17263)
, Tuple.Create(Tuple.Create("", 17158), Tuple.Create("form-group", 17158), true)
, Tuple.Create(Tuple.Create(" ", 17168), Tuple.Create<System.Object, System.Int32>((!Model.MessageViaOutboundEmailToAddressesCopyPrefilled.Any(x => x.Selected) ? "hidden" : "")
, 17169), false)
);

WriteLiteral(">\r\n                                <label");

WriteLiteral(" for=\"ddlMessageViaOutboundEmailToAddressesCopy\"");

WriteLiteral(" class=\"col-md-2 control-label\"");

WriteLiteral(">");

            
            #line 199 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                                                                         Write(LocalResources.Tickets._TicketView_EmailForward.Copy);

#line default
#line hidden
WriteLiteral("</label>\r\n                                <div");

WriteLiteral(" class=\"col-md-10\"");

WriteLiteral(">\r\n                                    <div");

WriteLiteral(" class=\"right\"");

WriteLiteral("><button");

WriteLiteral(" type=\"button\"");

WriteLiteral(" id=\"btMessageViaOutboundEmailToAddressesCopyClear\"");

WriteLiteral(" class=\"btn btn-default\"");

WriteLiteral(" style=\"width: 37px;\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-times\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i></button></div>\r\n");

WriteLiteral("                                    ");

            
            #line 201 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                               Write(Html.ListBoxFor(m => m.MessageViaOutboundEmailToAddressesCopy, Model.MessageViaOutboundEmailToAddressesCopyPrefilled, new { id = "ddlMessageViaOutboundEmailToAddressesCopy", @class = "form-control" }));

#line default
#line hidden
WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n                            <div");

WriteLiteral(" id=\"trMessageViaOutboundEmailToAddressesBlindCopy\"");

WriteAttribute("class", Tuple.Create(" class=\"", 18139), Tuple.Create("\"", 18257)
, Tuple.Create(Tuple.Create("", 18147), Tuple.Create("form-group", 18147), true)
, Tuple.Create(Tuple.Create(" ", 18157), Tuple.Create<System.Object, System.Int32>((!Model.MessageViaOutboundEmailToAddressesBlindCopyPrefilled.Any(x => x.Selected) ? "hidden" : "")
, 18158), false)
);

WriteLiteral(">\r\n                                <label");

WriteLiteral(" for=\"ddlMessageViaOutboundEmailToAddressesBlindCopy\"");

WriteLiteral(" class=\"col-md-2 control-label\"");

WriteLiteral(">");

            
            #line 204 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                                                                         Write(LocalResources.Tickets._TicketView_EmailForward.BlindCopy);

#line default
#line hidden
WriteLiteral("</label>\r\n                                <div");

WriteLiteral(" class=\"col-md-10\"");

WriteLiteral(">\r\n                                    <div");

WriteLiteral(" class=\"right\"");

WriteLiteral("><button");

WriteLiteral(" type=\"button\"");

WriteLiteral(" id=\"btMessageViaOutboundEmailToAddressesBlindCopyClear\"");

WriteLiteral(" class=\"btn btn-default\"");

WriteLiteral(" style=\"width: 37px;\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-times\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i></button></div>\r\n");

WriteLiteral("                                    ");

            
            #line 206 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                               Write(Html.ListBoxFor(m => m.MessageViaOutboundEmailToAddressesBlindCopy, Model.MessageViaOutboundEmailToAddressesBlindCopyPrefilled, new { id = "ddlMessageViaOutboundEmailToAddressesBlindCopy", @class = "form-control" }));

#line default
#line hidden
WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n                        </div>\r\n\r\n                        <div");

WriteLiteral(" class=\"ticket-description-body\"");

WriteLiteral(">\r\n                            <div>\r\n");

WriteLiteral("                                ");

            
            #line 214 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                           Write(Html.TextAreaFor(m => m.MessageViaEmail, new { id = "tbMessageViaEmail", @class = "tinymce", @style = "visibility: hidden;" }));

#line default
#line hidden
WriteLiteral("\r\n                            </div>\r\n                            ");

WriteLiteral("\r\n                            <div>\r\n                                <span");

WriteLiteral(" id=\"spanMessageViaEmailRequired\"");

WriteLiteral(" class=\"hidden valid-error\"");

WriteLiteral(">");

            
            #line 217 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                                                                                                    Write(LocalResources.Tickets._TicketView.MessageRequired);

#line default
#line hidden
WriteLiteral("</span>\r\n                            </div>\r\n                        </div>\r\n\r\n                        <div");

WriteLiteral(" class=\"attachments-area-below-textarea flex-container\"");

WriteLiteral(">\r\n                            <div");

WriteLiteral(" style=\"flex: 1 1 auto;\"");

WriteLiteral(">\r\n                                <div");

WriteLiteral(" id=\"containerAttachmentsViaEmail\"");

WriteLiteral(" class=\"containerAttachments\"");

WriteLiteral(">\r\n                                    <div");

WriteLiteral(" id=\"containerdroppableViaEmail\"");

WriteLiteral(" class=\"droppable-area vertical-center-container horizontal-center-container\"");

WriteLiteral(" style=\"min-height: 32px;\"");

WriteLiteral(">\r\n                                        <div");

WriteLiteral(" style=\"text-align: center;\"");

WriteLiteral(" class=\"margin-top-small margin-bottom-small\"");

WriteLiteral(">\r\n                                            <i");

WriteLiteral(" class=\"fa fa-cloud-upload\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n");

WriteLiteral("                                            ");

            
            #line 226 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                       Write(GlobalResources.Global.DropFilesOrPrefix);

#line default
#line hidden
WriteLiteral("\r\n                                            <a");

WriteLiteral(" id=\"pickfilesViaEmail\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(">");

            
            #line 227 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                                                            Write(GlobalResources.Global.Browse);

#line default
#line hidden
WriteLiteral("</a>.\r\n                                        </div>\r\n                                    </div>\r\n                                    <div");

WriteLiteral(" id=\"filelistViaEmail\"");

WriteLiteral(">\r\n                                    </div>\r\n                                </div>\r\n\r\n                                <input");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" name=\"IdentifierForAsyncAttachments\"");

WriteAttribute("value", Tuple.Create(" value=\"", 20937), Tuple.Create("\"", 20981)
, Tuple.Create(Tuple.Create("", 20945), Tuple.Create<System.Object, System.Int32>(Model.IdentifierForAsyncAttachments
, 20945), false)
);

WriteLiteral(" /> ");

WriteLiteral("\r\n                                <div");

WriteLiteral(" class=\"clear\"");

WriteLiteral("></div>\r\n                            </div>\r\n\r\n                            <div");

WriteLiteral(" style=\"flex: 0 0 auto;\"");

WriteLiteral(">\r\n\r\n                                <i");

WriteLiteral(" class=\"far fa-save message-save-icon ready\"");

WriteLiteral(" data-id=\"tbMessageViaEmail\"");

WriteAttribute("title", Tuple.Create(" title=\"", 21334), Tuple.Create("\"", 21392)
, Tuple.Create(Tuple.Create("", 21342), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView.SaveDraftReady
, 21342), false)
);

WriteLiteral("></i>\r\n                                <i");

WriteLiteral(" class=\"far fa-save message-save-icon success hidden\"");

WriteLiteral(" data-id=\"tbMessageViaEmail\"");

WriteAttribute("title", Tuple.Create(" title=\"", 21515), Tuple.Create("\"", 21575)
, Tuple.Create(Tuple.Create("", 21523), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView.SaveDraftSuccess
, 21523), false)
);

WriteLiteral("></i>\r\n                                <i");

WriteLiteral(" class=\"fas fa-save message-save-icon error blinking-animation hidden\"");

WriteLiteral(" data-id=\"tbMessageViaEmail\"");

WriteAttribute("title", Tuple.Create(" title=\"", 21715), Tuple.Create("\"", 21773)
, Tuple.Create(Tuple.Create("", 21723), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView.SaveDraftError
, 21723), false)
);

WriteLiteral("></i>\r\n\r\n                                <button");

WriteLiteral(" type=\"button\"");

WriteLiteral(" class=\"btn btn-default btDeleteMessage\"");

WriteLiteral(" data-id=\"tbMessageViaEmail\"");

WriteAttribute("title", Tuple.Create(" title=\"", 21904), Tuple.Create("\"", 21942)
, Tuple.Create(Tuple.Create("", 21912), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.Delete
, 21912), false)
);

WriteLiteral("><i");

WriteLiteral(" class=\"far fa-trash-alt\"");

WriteLiteral("></i></button>\r\n\r\n                                <div");

WriteLiteral(" class=\"btn-group\"");

WriteLiteral(">\r\n");

            
            #line 240 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                     if (Model.RequiredStepWhenReplying != null)
                                    {

#line default
#line hidden
WriteLiteral("                                        <button");

WriteLiteral(" type=\"button\"");

WriteLiteral(" id=\"add-message-via-email\"");

WriteAttribute("class", Tuple.Create(" class=\"", 22255), Tuple.Create("\"", 22344)
, Tuple.Create(Tuple.Create("", 22263), Tuple.Create("btn", 22263), true)
, Tuple.Create(Tuple.Create(" ", 22266), Tuple.Create("btn-inverse", 22267), true)
, Tuple.Create(Tuple.Create(" ", 22278), Tuple.Create("workflow-action-", 22279), true)
, Tuple.Create(Tuple.Create("", 22295), Tuple.Create<System.Object, System.Int32>(Model.RequiredStepWhenReplying.Action.ToString()
, 22295), false)
);

WriteLiteral(" onclick=\"WorkflowActionAndSendMessage();\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-envelope-o\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i> ");

            
            #line 242 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                                                                                                                                                                   Write(LocalResources.Tickets._TicketView.Send);

#line default
#line hidden
WriteLiteral(" ");

            
            #line 242 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                                                                                                                                                                                                    Write(GlobalResources.Global.and);

#line default
#line hidden
WriteLiteral(" <strong>");

            
            #line 242 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                                                                                                                                                                                                                              Write(Languages.GetText(Model.RequiredStepWhenReplying.Action));

#line default
#line hidden
WriteLiteral("</strong></button>\r\n");

            
            #line 243 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                    }
                                    else
                                    {

#line default
#line hidden
WriteLiteral("                                        <button");

WriteLiteral(" type=\"button\"");

WriteLiteral(" id=\"add-message-via-email\"");

WriteLiteral(" class=\"btn btn-inverse\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-envelope-o\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i> ");

            
            #line 246 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                                                                                                                     Write(LocalResources.Tickets._TicketView.Send);

#line default
#line hidden
WriteLiteral("</button>\r\n");

            
            #line 247 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                    }

#line default
#line hidden
WriteLiteral("\r\n");

            
            #line 249 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                     if (Model.AvailableSteps.Where(x => x != Model.RequiredStepWhenReplying).Any())
                                    {

#line default
#line hidden
WriteLiteral("                                        <button");

WriteLiteral(" type=\"button\"");

WriteLiteral(" class=\"btn btn-inverse dropdown-toggle\"");

WriteLiteral(" data-toggle=\"dropdown\"");

WriteLiteral(" aria-haspopup=\"true\"");

WriteLiteral(" aria-expanded=\"false\"");

WriteLiteral(">\r\n                                            <span");

WriteLiteral(" class=\"caret\"");

WriteLiteral("></span>\r\n                                            <span");

WriteLiteral(" class=\"sr-only\"");

WriteLiteral(">Toggle Dropdown</span>\r\n                                        </button>\r\n");

WriteLiteral("                                        <ul");

WriteLiteral(" class=\"dropdown-menu\"");

WriteLiteral(">\r\n");

            
            #line 256 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                             foreach (var item in Model.AvailableSteps.Where(x => x != Model.RequiredStepWhenReplying))
                                            {

#line default
#line hidden
WriteLiteral("                                                <li><a");

WriteAttribute("class", Tuple.Create(" class=\"", 23826), Tuple.Create("\"", 23887)
, Tuple.Create(Tuple.Create("", 23834), Tuple.Create("dropdown-item", 23834), true)
, Tuple.Create(Tuple.Create(" ", 23847), Tuple.Create("workflow-action-", 23848), true)
, Tuple.Create(Tuple.Create("", 23864), Tuple.Create<System.Object, System.Int32>(item.Action.ToString()
, 23864), false)
);

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" onclick=\"WorkflowActionAndSendMessage();\"");

WriteLiteral(" data-toggle=\"tooltip\"");

WriteLiteral(" data-placement=\"left\"");

WriteAttribute("title", Tuple.Create(" title=\"", 24001), Tuple.Create("\"", 24039)
, Tuple.Create(Tuple.Create("", 24009), Tuple.Create<System.Object, System.Int32>(TicketActionHint(item.Action)
, 24009), false)
);

WriteLiteral(">");

            
            #line 258 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                                                                                              Write(LocalResources.Tickets._TicketView.Send);

#line default
#line hidden
WriteLiteral(" ");

            
            #line 258 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                                                                                                                         Write(GlobalResources.Global.and);

#line default
#line hidden
WriteLiteral(" <strong>");

            
            #line 258 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                                                                                                                                                   Write(Languages.GetText(item.Action));

#line default
#line hidden
WriteLiteral("</strong></a></li>\r\n");

            
            #line 259 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                            }

#line default
#line hidden
WriteLiteral("                                        </ul>\r\n");

            
            #line 261 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                    }

#line default
#line hidden
WriteLiteral("                                </div>\r\n                            </div>\r\n                        </div>\r\n                        ");

WriteLiteral("\r\n                    </div>\r\n");

            
            #line 264 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                }

#line default
#line hidden
WriteLiteral("\r\n\r\n            </div>\r\n        </div>\r\n\r\n        <div");

WriteLiteral(" id=\"dialog-delete-message-confirm\"");

WriteAttribute("title", Tuple.Create(" title=\"", 24603), Tuple.Create("\"", 24641)
, Tuple.Create(Tuple.Create("", 24611), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.Delete
, 24611), false)
);

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n            <p><i");

WriteLiteral(" class=\"fas fa-exclamation-triangle\"");

WriteLiteral("></i>");

            
            #line 272 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                                                                                                Write(LocalResources.Tickets._TicketView.DoYouReallyWantToDeleteTheDraftMessage);

#line default
#line hidden
WriteLiteral(" </p>\r\n        </div>\r\n\r\n    </div>   \r\n");

            
            #line 276 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
}

#line default
#line hidden
WriteLiteral("\r\n<script");

WriteLiteral(" language=\"javascript\"");

WriteLiteral(">\r\n    $(document).ready(function () {\r\n        $(\"#ddlMessageViaOutboundEmailToAddressesCopy, #ddlMessageViaOutboundEmailToAddressesBlindCopy\").select2({\r\n            placeholder: \'");

            
            #line 280 "..\..\Views\Tickets\_TicketView_NewMessageBox.cshtml"
                     Write(Html.Raw(LocalResources.Tickets._TicketView_EmailForward.EnterEmailAddress));

#line default
#line hidden
WriteLiteral(@"',
            width: 'calc(100% - 40px)',
            minimumInputLength: 0,
            allowClear: false,
            multiple: true,
            tags: true,
            dropdownAutoWidth: true,
            tokenSeparators: [',', ';', ' '],
            createTag: function (tag) { //pro vlastni tagy
                if (isValidEmailAddress(tag.term)) { //kontrola validni email adresy
                    return {
                        id: tag.term,
                        text: tag.term
                    };
                }
                else return null;
            },
            ajax: {
                url: RQ_URL + '/Account/UsersWithEmailForSelect2Ajax',
                type: ""POST"",
                dataType: 'json',
                delay: 250,
                data: function (params) {
                    return {
                        pageSize: 10,
                        pageNum: params.page || 1,
                        term: params.term,
                    };
                },
                processResults: function (data, params) {
                    params.page = data.PageNum;

                    return {
                        results: data.Results,
                        pagination: {
                            more: (data.PageNum * data.PageSize) < data.Total
                        }
                    };
                },
                cache: true,
            },
            escapeMarkup: function (markup) { return typeof markup !== 'string' ? markup : markup.replace(/[&<>'""]/g, function (c) { return '&#' + c.charCodeAt(0) + ';'; }); },
        });

        //$('.select2-search__field').css('width', '100%');

        $('#aMessageViaOutboundEmailToAddressesCopy').click(function () {
            $('#trMessageViaOutboundEmailToAddressesCopy').show();
            $(this).hide();
        });

        $('#aMessageViaOutboundEmailToAddressesBlindCopy').click(function () {
            $('#trMessageViaOutboundEmailToAddressesBlindCopy').show();
            $(this).hide();
        });

        $('#btMessageViaOutboundEmailToAddressesCopyClear').click(function () {
            $('#ddlMessageViaOutboundEmailToAddressesCopy').val('').trigger('change')
            $('#trMessageViaOutboundEmailToAddressesCopy').hide();
            $('#aMessageViaOutboundEmailToAddressesCopy').show();
        });

        $('#btMessageViaOutboundEmailToAddressesBlindCopyClear').click(function () {
            $('#ddlMessageViaOutboundEmailToAddressesBlindCopy').val('').trigger('change')
            $('#trMessageViaOutboundEmailToAddressesBlindCopy').hide();
            $('#aMessageViaOutboundEmailToAddressesBlindCopy').show();
        });

        $('.btDeleteMessage').click(function () {
            var id = $(this).data('id');
            $('#dialog-delete-message-confirm').dialog({
                modal: true,
                autoOpen: true,
                width: 'auto',
                resizable: false,
                buttons: [
                    {
                        text: Localization_Yes,
                        click: function () {
                            window.tinyMCE.get(id).setContent('');
                            ClearMessageDraft(id);
                            $(this).dialog(""close"");
                        }
                    },
                    {
                        text: Localization_No,
                        click: function () {
                            $(this).dialog(""close"");
                        }
                    },
                ]
            });
        });

        $('#ddlMessageViaOutboundEmailServiceMailBoxIdAndEmailAddress').select2({
            width: '100%',
            minimumResultsForSearch: Infinity,
            escapeMarkup: function (markup) { return markup; },
            templateResult: formatEmailsAndAliases,
            templateSelection: formatEmailsAndAliases,
        });

    }); //end document ready

    function WorkflowActionAndSendMessage() {
        workflowActionAndSendMessageMode = true;
        $('#hiddenWorkflowActionAndSendMessage').val('True');
    }
</script>

");

        }
    }
}
#pragma warning restore 1591

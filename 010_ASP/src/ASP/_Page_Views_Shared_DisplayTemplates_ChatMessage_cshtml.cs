#pragma warning disable 1591

namespace ASP
{
    using Requestor.Application.Core.Chat;
    using Requestor.Domain.Enumerations;
    using Requestor.Domain.Model.DataTypes;
    using Requestor.Domain.Repository;
    using RequestorWebMVC;
    using RequestorWebMVC.Models;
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
    using System.Web.WebPages;
    
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Shared/DisplayTemplates/ChatMessage.cshtml")]
    public class _Page_Views_Shared_DisplayTemplates_ChatMessage_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.ChatGuestMessage>
    {
        #line hidden
        
        #line 541 "..\..\Views\Chat\Index.cshtml"
        
        private bool IsRightNotLeftMessage()
        {
            switch (Model.Type)
            {
                // To user messages and attachments are right.
                case ChatMessageType.Common:
                case ChatMessageType.Attachments:
                    return Model.UserProviderKey == Requestor.Application.Core.Users.MembershipR.GetUser().UserProviderKey;
                // Automation and bot messages are left.
                case ChatMessageType.Automation:
                case ChatMessageType.BotCommon:
                case ChatMessageType.BotOptions:
                    return false;
                default:
                    throw new Exception("Unexpected message type.");
            }
        }

        #line 542 "..\..\Views\Chat\Index.cshtml"
        





#line default
#line hidden

        public _Page_Views_Shared_DisplayTemplates_ChatMessage_cshtml()
        {
        }
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        public override void Execute()
        {
WriteLiteral("\r\n");

            
            #line 536 "..\..\Views\Chat\Index.cshtml"
                      
    
    

#line default
#line hidden


            
            #line 552 "..\..\Views\Chat\Index.cshtml"
  
if (Model.Type.SentByUser() || Model.Type.SentByBot() || Model.Type == ChatMessageType.Automation)
{

#line default
#line hidden
WriteLiteral("<li");

WriteLiteral(" class=\"chat-message-container\"");

WriteAttribute("style", Tuple.Create(" style=\"", 1177), Tuple.Create("\"", 1256)
            
            #line 555 "..\..\Views\Chat\Index.cshtml"
                                                            , Tuple.Create(Tuple.Create("", 1185), Tuple.Create("justify-content:", 1185), true)
            
            #line 555 "..\..\Views\Chat\Index.cshtml"
, Tuple.Create(Tuple.Create(" ", 1201), Tuple.Create<System.Object, System.Int32>(IsRightNotLeftMessage() ? "flex-end" : "flex-start" 
            
            #line default
            #line hidden
, 1202), false)
);

WriteLiteral(">\r\n    <div");

WriteAttribute("style", Tuple.Create(" style=\"", 1268), Tuple.Create("\"", 1322), Tuple.Create(Tuple.Create("", 1276), Tuple.Create("order:", 1276), true), Tuple.Create(Tuple.Create(" ", 1282), Tuple.Create<System.Object, System.Int32>(IsRightNotLeftMessage() ? "2" : "0" 
            
            #line default
            #line hidden
, 1283), false), Tuple.Create(Tuple.Create("", 1321), Tuple.Create(";", 1321), true));

            
            #line 560 "..\..\Views\Chat\Index.cshtml"
                                                                                         WriteAttribute("title", Tuple.Create(" title=\"", 1323), Tuple.Create("\"", 1348), Tuple.Create(Tuple.Create("", 1331), Tuple.Create<System.Object, System.Int32>(Model.FullName, 1331), false));

WriteLiteral(">\r\n");

            
            #line 561 "..\..\Views\Chat\Index.cshtml"
         if (Model.FromRequestorUser)
        {
            
            #line default
            #line hidden
            
            #line 563 "..\..\Views\Chat\Index.cshtml"
       Html.RenderPartial("~/Views/Shared/_UserAvatar.cshtml", new UserAvatarModel() { UserProviderKey = Model.UserProviderKey, Class = "chat-avatar", Title = Model.FullName });

            
            #line default
            #line hidden
            
            #line 563 "..\..\Views\Chat\Index.cshtml"
                                                                                                                                                                             
        }
        else
        {
            
            #line default
            #line hidden
            
            #line 567 "..\..\Views\Chat\Index.cshtml"
       Html.RenderPartial("~/Views/Chat/_ChatAvatar.cshtml", new ChatAvatarModel() { UserProviderKey = Model.UserProviderKey, FullName = Model.FullName, Type = Model.Type, ExternalGuest = Model.ExternalGuest, ChatProfile = Model.ChatProfile });

            
            #line default
            #line hidden
            
            #line 567 "..\..\Views\Chat\Index.cshtml"
                                                                                                                                                                                                                                                    
        }

#line default
#line hidden
WriteLiteral("    </div>\r\n    <div");

WriteLiteral(" class=\"chat-message-prebubble\"");

WriteLiteral(" style=\"order: 1; width: 17px;\"");

WriteLiteral(">\r\n\r\n    </div>\r\n<div");

WriteLiteral(" class=\"chat-message-bubble\"");

WriteAttribute("style", Tuple.Create(" style=\"", 2056), Tuple.Create("\"", 2313), Tuple.Create(Tuple.Create("", 2064), Tuple.Create("order:", 2064), true), Tuple.Create(Tuple.Create(" ", 2070), Tuple.Create<System.Object, System.Int32>(IsRightNotLeftMessage() ? "0" : "2" 
            
            #line default
            #line hidden
, 2071), false), Tuple.Create(Tuple.Create("", 2110), Tuple.Create(";", 2110), true), Tuple.Create(Tuple.Create("\r\n    ", 2111), Tuple.Create("background-color:", 2117), true), Tuple.Create(Tuple.Create("", 2134), Tuple.Create<System.Object, System.Int32>(Model.IsChatGuest() ? Model.ChatProfile.GuestMessageBackgroundColor : Model.ChatProfile.OperatorMessageBackgroundColor 
            
            #line default
            #line hidden
, 2134), false), Tuple.Create(Tuple.Create("", 2255), Tuple.Create(";", 2255), true), Tuple.Create(Tuple.Create("\r\n    ", 2256), Tuple.Create("border-radius:", 2262), true), Tuple.Create(Tuple.Create(" ", 2276), Tuple.Create<System.Object, System.Int32>(Model.ChatProfile.BorderRadius
            
            #line default
            #line hidden
, 2277), false), Tuple.Create(Tuple.Create("", 2310), Tuple.Create("px;", 2310), true));

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"chat-message-header\"");

WriteLiteral(">\r\n        <b><span");

WriteLiteral(" class=\"chat-message-header-name\"");

WriteLiteral(">");

            
            #line 574 "..\..\Views\Chat\Index.cshtml"
                                                   Write(Model.FullName);

            
            #line default
            #line hidden
WriteLiteral("</span></b>\r\n        &nbsp;\r\n        <span");

WriteLiteral(" class=\"chat-message-header-time\"");

WriteLiteral(">");

            
            #line 576 "..\..\Views\Chat\Index.cshtml"
                                                  Write(Model.Date.ToLocalTime().ToString("t"));

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n    </div>\r\n");

            
            #line 578 "..\..\Views\Chat\Index.cshtml"
     if (Model.Type == ChatMessageType.Common || Model.Type.SentByBot() || Model.Type == ChatMessageType.Automation)
    {

#line default
#line hidden
WriteLiteral("        <div");

WriteLiteral(" class=\"chat-common-message-body\"");

WriteLiteral(">\r\n            <p");

WriteAttribute("style", Tuple.Create(" style=\"", 2756), Tuple.Create("\"", 2880), Tuple.Create(Tuple.Create("", 2764), Tuple.Create("color:", 2764), true), Tuple.Create(Tuple.Create(" ", 2770), Tuple.Create<System.Object, System.Int32>(Model.IsChatGuest() ? Model.ChatProfile.GuestMessageTextColor : Model.ChatProfile.OperatorMessageTextColor 
            
            #line default
            #line hidden
, 2771), false));

WriteLiteral(">\r\n                ");

            
            #line 582 "..\..\Views\Chat\Index.cshtml"
           Write(Html.Raw(Model.Type == ChatMessageType.Automation ? Model.ProcessAutomationText(Model.Text) : Model.Text));

            
            #line default
            #line hidden
WriteLiteral("\r\n            </p>\r\n        </div>\r\n");

            
            #line 585 "..\..\Views\Chat\Index.cshtml"
    }
    else if (Model.Type == ChatMessageType.Attachments)
    {

#line default
#line hidden
WriteLiteral("        <div");

WriteLiteral(" class=\"chat-attachments-message-body\"");

WriteLiteral(">\r\n            <i");

WriteLiteral(" class=\"fa fa-paperclip\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteAttribute("style", Tuple.Create(" style=\"", 3283), Tuple.Create("\"", 3423), Tuple.Create(Tuple.Create("", 3291), Tuple.Create("flex:", 3291), true), Tuple.Create(Tuple.Create(" ", 3296), Tuple.Create("0", 3297), true), Tuple.Create(Tuple.Create(" ", 3298), Tuple.Create("0", 3299), true), Tuple.Create(Tuple.Create(" ", 3300), Tuple.Create("auto;", 3301), true), Tuple.Create(Tuple.Create(" ", 3306), Tuple.Create("color:", 3307), true), Tuple.Create(Tuple.Create(" ", 3313), Tuple.Create<System.Object, System.Int32>(Model.IsChatGuest() ? Model.ChatProfile.GuestMessageTextColor : Model.ChatProfile.OperatorMessageTextColor 
            
            #line default
            #line hidden
, 3314), false));

WriteLiteral("></i>\r\n            <div");

WriteLiteral(" style=\"flex: 1 1 auto;\"");

WriteLiteral(">\r\n");

            
            #line 588 "..\..\Views\Chat\Index.cshtml"
                
                if (Model.Text.StartsWith("{") && Model.Text.EndsWith("}"))
                {
                    Attachment att = new System.Web.Script.Serialization.JavaScriptSerializer().Deserialize<Attachment>(Model.Text);
                    string sizeStr = att.ContentLength < 1024 ? att.ContentLength + " B" :
                        att.ContentLength < 1048576 ? (att.ContentLength / 1024) + " kB" :
                        (att.ContentLength / 1048576) + " MB";
                    string displayText = "(" + sizeStr + ")";

#line default
#line hidden
WriteLiteral("                    <a");

WriteAttribute("href", Tuple.Create(" href='", 3970), Tuple.Create("'", 4120)
            
            #line 595 "..\..\Views\Chat\Index.cshtml"
                               , Tuple.Create(Tuple.Create("", 3977), Tuple.Create<System.Object, System.Int32>(String.Format("{0}Chat/GetAttachment/{1}?fileName={2}&contentType={3}", Url.Content("~/"), att.FileNameGuid, att.FileName, att.ContentType), 3977), false)
);

WriteLiteral(">\r\n                        <span>");

            
            #line 596 "..\..\Views\Chat\Index.cshtml"
                         Write(att.FileName);

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n                    </a>\r\n");

WriteLiteral("                    <span");

WriteAttribute("style", Tuple.Create(" style=\"", 4227), Tuple.Create("\"", 4351), Tuple.Create(Tuple.Create("", 4235), Tuple.Create("color:", 4235), true), Tuple.Create(Tuple.Create(" ", 4241), Tuple.Create<System.Object, System.Int32>(Model.IsChatGuest() ? Model.ChatProfile.GuestMessageTextColor : Model.ChatProfile.OperatorMessageTextColor 
            
            #line default
            #line hidden
, 4242), false));

WriteLiteral(">");

            
            #line 598 "..\..\Views\Chat\Index.cshtml"
                                                                                                                      Write(displayText);

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n");

            
            #line 599 "..\..\Views\Chat\Index.cshtml"


                }
                else
                {
                    Uri uriResult;
                    bool result = Uri.TryCreate(Model.Text, UriKind.Absolute, out uriResult);

                    if (result)
                    {

#line default
#line hidden
WriteLiteral("                        <a");

WriteAttribute("href", Tuple.Create(" href='", 4585), Tuple.Create("'", 4603)
            
            #line 608 "..\..\Views\Chat\Index.cshtml"
                               , Tuple.Create(Tuple.Create("", 4592), Tuple.Create<System.Object, System.Int32>(Model.Text, 4592), false)
);

WriteLiteral(">\r\n                            <span>");

            
            #line 609 "..\..\Views\Chat\Index.cshtml"
                             Write(Path.GetFileName(uriResult.LocalPath));

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n                        </a>\r\n");

            
            #line 611 "..\..\Views\Chat\Index.cshtml"
                    }

                }
                

#line default
#line hidden
WriteLiteral("            </div>\r\n        </div>\r\n");

            
            #line 618 "..\..\Views\Chat\Index.cshtml"
    }
                
#line default
#line hidden
WriteLiteral("\r\n</div>\r\n</li>\r\n");

            
            #line 622 "..\..\Views\Chat\Index.cshtml"
   }
    else
    {

#line default
#line hidden
WriteLiteral("        <li");

WriteLiteral(" class=\"chat-event-message-container\"");

WriteLiteral(">\r\n            <i><span");

WriteLiteral(" class=\"chat-event-message-time\"");

WriteLiteral(">");

            
            #line 625 "..\..\Views\Chat\Index.cshtml"
                                        Write(Model.Date.ToLocalTime().ToString("t"));

            
            #line default
            #line hidden
WriteLiteral(" </span><span");

WriteLiteral(" class=\"chat-event-message\"");

WriteLiteral(">");

            
            #line 625 "..\..\Views\Chat\Index.cshtml"
                                                                                                     Write(ChatUtils.EventMessageTypeToText(Model.Type, Model.Text, Model.FullName, Model.User2FullName));

            
            #line default
            #line hidden
WriteLiteral("</span></i>\r\n        </li>\r\n");

            
            #line 627 "..\..\Views\Chat\Index.cshtml"
    }

#line default
#line hidden
        }
    }
}
#pragma warning restore 1591

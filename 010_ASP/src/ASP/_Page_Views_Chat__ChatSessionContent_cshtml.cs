#pragma warning disable 1591

namespace ASP
{
    using RequestorWebMVC;
    using System;
    using System.Web.Mvc.Html;

    #line hidden
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "4.11.7524.29040")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Chat/_ChatSessionContent.cshtml")]
    public partial class _Page_Views_Chat__ChatSessionContent_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.ChatModel>
    {
        public _Page_Views_Chat__ChatSessionContent_cshtml()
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




bool guestMode = Convert.ToBoolean(ViewData["guestMode"]);
bool isMobile = Request.Browser["IsMobileDevice"] == "true";

WriteLiteral("\r\n\r\n<div");

WriteLiteral(" class=\"chat-content\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"chat-messages-container\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"chat-messages-header\"");

WriteLiteral(">\r\n");



    if (guestMode)
    {


WriteLiteral("                <div");

WriteLiteral(" class=\"chat-alert-container\"");

WriteLiteral(" data-bind=\"if: session\"");

WriteLiteral(">\r\n                    <span");

WriteLiteral(" data-bind=\"visible: session().WaitingMessage !== null && chatProfileOperatorsAvailab" +
"ility.queuedSessionsCount() === null\"");

WriteLiteral(" class=\"chat-alert\"");

WriteLiteral(">");

            Write(Model.Texts.WaitForOperatorsComing);

WriteLiteral("</span>\r\n                    <span");

WriteLiteral(" data-bind=\"visible: session().WaitingMessage !== null && chatProfileOperatorsAvail" +
"ability.queuedSessionsCount() !== null\"");

WriteLiteral(" class=\"chat-alert\"");

WriteLiteral(">\r\n");

WriteLiteral("                        ");

            Write(Model.Texts.AllOperatorsAreBusy);

WriteLiteral("\r\n");


                    if (Model.OfflineFormEnabled)
                    {


WriteLiteral("                            <a");

WriteLiteral(" class=\"link\"");

WriteLiteral(" style=\"cursor: pointer; color: #007bff;\"");

WriteLiteral(" data-bind=\"click: function() { leaveSession().then(chatSession.showOfflineFormTab);" +
" }\"");

WriteLiteral(">");

            Write(Model.Texts.WaitForSessionsQueue);

WriteLiteral("</a>\r\n");


                    }


WriteLiteral("\r\n");

WriteLiteral("                        ");

            Write(Model.Texts.YourQueueOrder);

WriteLiteral(" <span");

WriteLiteral(" data-bind=\"text: chatProfileOperatorsAvailability.queuedSessionsCount() + 1\"");

WriteLiteral("></span>.\r\n                    </span>\r\n                </div>\r\n");


        if (Model.CallOption.HasValue)
        {
    Html.RenderPartial("~/Views/Chat/_ChatMediaControls.cshtml");
}
    }
    else
    {


WriteLiteral("                <div");

WriteLiteral(" class=\"chat-alert-container\"");

WriteLiteral(" data-bind=\"if: session\"");

WriteLiteral(">\r\n                    <span");

WriteLiteral(" data-bind=\"visible: session().IsTerminated\"");

WriteLiteral(" class=\"chat-alert\"");

WriteLiteral(">");

            Write(LocalResources.Chat._Chat.GuestClosedChat);

WriteLiteral("</span>\r\n                    <span");

WriteLiteral(" data-bind=\"visible: session().IsInactiveDeliberately\"");

WriteLiteral(" class=\"chat-alert\"");

WriteLiteral(">");

            Write(LocalResources.Chat._Chat.GuestLeft);

WriteLiteral("</span>\r\n                    <span");

WriteLiteral(" data-bind=\"visible: !session().IsActive && !session().IsInactiveDeliberately\"");

WriteLiteral(" class=\"chat-alert\"");

WriteLiteral(">");

            Write(LocalResources.Chat._Chat.GuestLostConnection);

WriteLiteral("</span>\r\n                </div>\r\n");

    }

WriteLiteral("            <div");

WriteLiteral(" data-bind=\"visible: attachmentsUpload\"");

WriteLiteral(" class=\"chat-attachment-info\"");

WriteLiteral(">\r\n                <span");

WriteLiteral(" class=\"chat-alert\"");

WriteLiteral(" style=\"flex: 1 1 auto;\"");

WriteLiteral(" data-bind=\"text: attachmentsUpload() ? \'{0}: {1}%\'.format(attachmentsUpload().nam" +
"e, attachmentsUpload().percent) : null\"");

WriteLiteral("></span>\r\n                <i");

WriteLiteral(" class=\"fa fa-times chat-alert\"");

WriteLiteral(" style=\"flex: 0 0 auto; color: red; padding: 0px 10px;\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral(" data-bind=\"click: stopAttachmentsUpload\"");

WriteLiteral("></i>\r\n            </div>\r\n            <span");

WriteLiteral(" class=\"chat-alert\"");

WriteLiteral(" style=\"background-color: red;\"");

WriteLiteral(" data-bind=\"visible: attachmentsUploadError(), text: attachmentsUploadError() ? \'{0" +
"}: ({1}) {2}\'.format(attachmentsUploadError().file.name, attachmentsUploadError()" +
".code, attachmentsUploadError().message) : null\"");

WriteLiteral("></span>\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"chat-messages-content\"");

WriteLiteral(">\r\n            <ul");

WriteLiteral(" data-bind=\"template: {name: function (message) {return chatUtils.chatMessageTypeEnum" +
"2MessageTemplateName(message.Type);}, foreach: messages}, scrollDown: messages\"");

WriteLiteral("></ul>\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"chat-messages-footer\"");

WriteLiteral(">\r\n            <form");

WriteLiteral(" data-bind=\"submit: sendMessage\"");

WriteLiteral(" class=\"chat-messages-send-form\"");

WriteLiteral(">\r\n                <fieldset");

WriteLiteral(" data-bind=\"enable: !session() || !session().IsTerminated\"");

WriteLiteral(" class=\"chat-messages-send-form\"");

WriteLiteral(">\r\n");


                    if (!guestMode)
                    {


WriteLiteral("                        <!-- ko if: isAcceptedByAnybody() && getMyAttitude() !== true -->" +
"\r\n                        <div");

WriteLiteral(" class=\"chat-messages-send-container\"");

WriteLiteral(">\r\n                            <input");

WriteLiteral(" type=\"button\"");

WriteLiteral(" value=\"Připojit ke konverzaci\"");

WriteLiteral(" data-bind=\"click: function() { acceptSession(true); }\"");

WriteLiteral(" class=\"btn btn-primary chat-profile-button\"");

WriteLiteral(" />\r\n                        </div>\r\n");


                            WriteLiteral("                        <!-- /ko -->\r\n");

                        WriteLiteral("                        <!-- ko if: getMyAttitude() === true -->" +
"\r\n");

                    }



WriteLiteral("\r\n                <div");

WriteLiteral(" class=\"chat-messages-send-container3\"");

WriteLiteral(">\r\n                    <textarea");

WriteLiteral(" data-bind=\"attr: { id: \'msgInput_\' + sessionId }, event: { focus: function() { chat" +
"Utils.runAsynchronously(spot, \'runLocker_\' + sessionId) } }, textInput: messageT" +
"oSend, ");


                         if (!guestMode)
                         {
                         WriteLiteral(" ");

                         WriteLiteral(" resizeOnKeyup: true, ");

                         WriteLiteral(" ");
                         }

                         WriteLiteral(" executeOnEnter: sendMessage ");

                         if (!guestMode)
                         {
                         WriteLiteral(" ");

                         WriteLiteral(", hashtag: { executeOnFilter: filterHashtags, executeOnGetText: getTextOfHashtag }");

                         WriteLiteral(" ");
                         }



                         WriteLiteral("\"");

WriteAttribute("placeholder", Tuple.Create("\r\n                        placeholder=\"", 4500), Tuple.Create("\"", 4667)
, Tuple.Create(Tuple.Create("", 4539), Tuple.Create<System.Object, System.Int32>((isMobile & guestMode) ? LocalResources.Chat._Chat.WriteMessage : LocalResources.Chat._ChatSession.PressEnterToSend
, 4539), false)
);

WriteLiteral(" class=\"chat-messages-send-textarea\"");

WriteLiteral("></textarea>\r\n");


                        if (isMobile & guestMode)
                        {


WriteLiteral("                        <button");

WriteLiteral(" class=\"btn btn-default btn-xs\"");

WriteLiteral(" data-bind=\"click: sendMessage, enable: messageToSend().length > 0\"");

WriteLiteral(">\r\n                            <span>");

                Write(LocalResources.Chat._ChatSession.Send);

WriteLiteral("</span>\r\n                        </button>\r\n");


                        }


WriteLiteral("                </div>\r\n                <div");

WriteLiteral(" class=\"chat-messages-send-container2\"");

WriteLiteral(">\r\n                    <div");

WriteLiteral(" style=\"flex: 1 1 auto;\"");

WriteLiteral(" class=\"dropup\"");

WriteLiteral(">\r\n");


                        if (!isMobile || !guestMode)
                        {


WriteLiteral("                            <button");

WriteLiteral(" class=\"btn btn-default btn-xs\"");

WriteLiteral(" data-bind=\"plupload: {}\"");

WriteLiteral(">\r\n                                <i");

WriteLiteral(" class=\"fas fa-paperclip\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n                            </button>\r\n");


                        }
                        else
                        {


WriteLiteral("                            <a");

WriteLiteral(" href=\"#\"");

WriteLiteral(" style=\"font-size: larger\"");

WriteLiteral(" data-bind=\"plupload: {}\"");

WriteLiteral("><span>");

            Write(LocalResources.Chat._Chat.AddAttachment);

WriteLiteral("</span></a>\r\n");


                        }


WriteLiteral("                        ");

                         if (!guestMode)
                        {
    

WriteLiteral("                            <!-- ko if: answers() && answers().length > 0 -->\r\n" +
"                            <button");

WriteLiteral(" class=\"btn btn-default btn-xs\"");

WriteLiteral(" data-toggle=\"dropdown\"");

WriteLiteral(">\r\n                                <i");

WriteLiteral(" class=\"fa fa-hashtag\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n                            </button>\r\n");

WriteLiteral("                            <ul");

WriteLiteral(" class=\"dropdown-menu\"");

WriteLiteral(" role=\"menu\"");

WriteLiteral(" data-bind=\"foreach: answers\"");

WriteLiteral(">\r\n                                <li><a");

WriteLiteral(" tabindex=\"-1\"");

WriteLiteral(" href=\"#\"");

WriteLiteral(" data-bind=\"text: \'#\' + Shortcut, answerClick: { text: Text, inputValue: $parent.me" +
"ssageToSend, inputElementId: \'msgInput_\' + $parent.sessionId }\"");

WriteLiteral("></a></li>\r\n                            </ul>\r\n");

WriteLiteral("                            <!-- /ko -->\r\n");

    }
WriteLiteral("                    </div>\r\n");


                        if (!isMobile || !guestMode)
                        {


WriteLiteral("                        <button");

WriteLiteral(" class=\"btn btn-default btn-xs\"");

WriteLiteral(" data-bind=\"click: sendMessage, enable: messageToSend().length > 0\"");

WriteLiteral(">\r\n                            <i");

WriteLiteral(" class=\"fa fa-send\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n                            <span>");

            Write(LocalResources.Chat._ChatSession.Send);

WriteLiteral("</span>\r\n                        </button>\r\n");


                        }


WriteLiteral("                </div>\r\n");


                    if (!guestMode)
                    {


WriteLiteral("                        <!-- /ko -->\r\n");


                    }

                        WriteLiteral("                </fieldset>\r\n            </form>\r\n        </div>\r\n    </div>\r\n</div>\r\n");



        }
    }
}
#pragma warning restore 1591

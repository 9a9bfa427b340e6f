#pragma warning disable 1591

namespace ASP {
    using Microsoft.CSharp.RuntimeBinder;
    using System;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Http;
    using System.Web.Mvc;
    using System.Web.Mvc.Html;
    using System.Web.Mvc.Ajax;
    using System.Web.UI;
    using System.Web.WebPages;
    
    #line 1 "..\..\Views\_t_13302a7a18572ada0909\Chat\_MessengerTemplates.cshtml"
    
    
    #line default
    #line hidden
    
    #line 2 "..\..\Views\_t_13302a7a18572ada0909\Chat\_MessengerTemplates.cshtml"
    
    #line default
    #line hidden
    using RequestorWebMVC;
    
    #line 3 "..\..\Views\_t_13302a7a18572ada0909\Chat\_MessengerTemplates.cshtml"
    
    #line default
    #line hidden
    
    #line 4 "..\..\Views\_t_13302a7a18572ada0909\Chat\_MessengerTemplates.cshtml"
    
    #line default
    #line hidden
    using RequestorWebMVC.Models;
    
    #line 5 "..\..\Views\_t_13302a7a18572ada0909\Chat\_MessengerTemplates.cshtml"
    
    #line default
    #line hidden
    
    #line 6 "..\..\Views\_t_13302a7a18572ada0909\Chat\_MessengerTemplates.cshtml"
    
    #line default
    #line hidden
    
    #line 7 "..\..\Views\Chat\_MessengerTemplates.cshtml"
    using LocalResources;
    
    #line default
    #line hidden
    using Requestor.Application.Core.Chat;
    using Requestor.Application.Core.Config;
    
    #line 8 "..\..\Views\Chat\_MessengerTemplates.cshtml"
    
    #line default
    #line hidden
    
    #line 9 "..\..\Views\Chat\_MessengerTemplates.cshtml"
    
    #line default
    #line hidden
    using RequestorWebMVC.Models.Administration;
    
    #line 10 "..\..\Views\Chat\_MessengerTemplates.cshtml"
    
    #line default
    #line hidden
    using Requestor.Application.Core;
    using Requestor.Domain.Model;
    using Resources;
    using Requestor.Domain.Enumerations;
    
    
    #line 2 "..\..\Views\Chat\_MessengerTemplates.cshtml"
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Chat/_MessengerTemplates.cshtml")]
    public class _Page_Views_Chat__ChatMessengerTemplates_cshtml : System.Web.Mvc.WebViewPage<dynamic> {
        
#line hidden
        #line 2 "..\..\Views\Chat\_MessengerTemplates.cshtml"
        
#line default
#line hidden
        
        public _Page_Views_Chat__ChatMessengerTemplates_cshtml() {
        }
        
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
        
        [System.Diagnostics.DebuggerHiddenAttribute()]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void Execute() {
            WriteLiteral("<script");

WriteLiteral(" type=\"text/html\"");

WriteLiteral(" id=\"messengerSessionTemplate\"");

WriteLiteral(">\r\n    <div class=\"messenger-session\" style=\"position: relative;\" data-bind=\"with: vie" +
"wModel, attr: { id: sessionId }\">\r\n        <input type=\"hidden\" id=\"currentic" +
"ity\" data-bind=\"value: chatMessenger.loadMessengerSessionTime(sessionId)\" />\r\n " +
"       <input type=\"hidden\" id=\"chatMessengerIsSelected\" data-bind=\"value: $pa" +
"rent.isSelected\" />\r\n        <div class=\"messenger-session-button\" data-bind=" +
"\"visible: !chatMessenger.loadMessengerFragmentIsMaximized(sessionId), click: f" +
"unction() { $parent.isSelected(true); }\">\r\n            <div>\r\n                " +
"<!-- ko if: userSessions().length === 1 -->\r\n                <!-- ko with: " +
"userSessions()[0].us.User -->\r\n                <div style=\"position: relative;" +
"\">\r\n");

            
            #line 20 "..\..\Views\Chat\_MessengerTemplates.cshtml"
                     Html.RenderPartial("~/Views/Shared/_UserAvatar.cshtml", new UserAvatarModel { UseServerData = false, Class = "timeline-badge badge-small" });
            
#line default
#line hidden
            WriteLiteral("\r\n                    <div class=\"color-indication\" style=\"position: absolute;" +
" right: 0; bottom: 0;\" data-bind=\"style: { backgroundColor: IsActive ? chatUtil" +
"s.chatUserStatusEnum2Color(Status) : \'darkgray\' }, tooltipbs: IsActive ? chatUt" +
"ils.chatUserStatusEnum2Name(Status) : \'Offline\'\"></div>\r\n                </div" +
">\r\n                &nbsp;\r\n                <span data-bind=\"text: FullName\"></s" +
"pan>\r\n                <!-- /ko -->\r\n                <!-- /ko -->\r\n            " +
"    &nbsp;\r\n                <span class=\"sum-notification\" data-bind=\"text: u" +
"nspottedEventsCounter, visible: unspottedEventsCounter() > 0\"></span>\r\n");

            
            #line 32 "..\..\Views\Chat\_MessengerTemplates.cshtml"
                
            
            #line default
#line hidden
            
            #line 32 "..\..\Views\Chat\_MessengerTemplates.cshtml"
                 Html.RenderPartial("~/Views/Chat/_MessengerMediaContainer.cshtml", false);
            
#line default
#line hidden
            WriteLiteral("\r\n                <a href=\"#\" data-bind=\"click: stopSighting\" onclick=\"even" +
"t.stopPropagation();\">\r\n                    <i class=\"fa fa-times\" aria-hidde" +
"n=\"true\"></i>\r\n                </a>\r\n            </div>\r\n");

            
            #line 37 "..\..\Views\Chat\_MessengerTemplates.cshtml"
            Html.RenderPartial("~/Views/Chat/_MessengerMediaControlsContainer.cshtml", false);
            
#line default
#line hidden
            WriteLiteral("\r\n        </div>\r\n        <div class=\"messenger-session-head\" data-bind=\"visible" +
": chatMessenger.loadMessengerFragmentIsMaximized(sessionId), clickToggleVisibil" +
"ity: {parent: \'.messenger-session\', show: \'.messenger-session-head, .messenger" +
"-session-body\', hide: \'.messenger-session-button\', revert: true}\">\r\n          " +
"  <!-- ko if: userSessions().length === 1 -->\r\n            <!-- ko with: use" +
"rSessions()[0].us.User -->\r\n            <div style=\"position: relative;\">\r\n");

            
            #line 43 "..\..\Views\Chat\_MessengerTemplates.cshtml"
                 Html.RenderPartial("~/Views/Shared/_UserAvatar.cshtml", new UserAvatarModel {UseServerData = false, Class = "timeline-badge badge-small"});
            
#line default
#line hidden
            WriteLiteral("\r\n                <div class=\"color-indication\" style=\"position: absolute; r" +
"ight: 0; bottom: 0;\" data-bind=\"style: { backgroundColor: IsActive ? chatUtils." +
"chatUserStatusEnum2Color(Status) : \'darkgray\' }, tooltipbs: IsActive ? chatUtil" +
"s.chatUserStatusEnum2Name(Status) : \'Offline\'\"></div>\r\n            </div>\r\n  " +
"          &nbsp;\r\n            <span data-bind=\"text: FullName\"></span>\r\n      " +
"      <!-- /ko -->\r\n            <!-- /ko -->\r\n            <div class=\"messe" +
"nger-session-head-toolbox\" onclick=\"event.stopPropagation();\">\r\n               " +
" <a data-toggle=\"tab\" data-bind=\"attr: { href: \'#tabMessagesContainer_\' + sessi" +
"onId }\" style=\"display: none;\"></a>\r\n                <a data-toggle=\"tab\" data" +
"-bind=\"attr: { href: \'#tabSearchingContainer_\' + sessionId }\" style=\"display: " +
"none;\"></a>\r\n");

            
            #line 55 "..\..\Views\Chat\_MessengerTemplates.cshtml"
                
            
            #line default
#line hidden
            
            #line 55 "..\..\Views\Chat\_MessengerTemplates.cshtml"
                 Html.RenderPartial("~/Views/Chat/_MessengerMediaContainer.cshtml", false);
            
#line default
#line hidden
            WriteLiteral("\r\n                <a href=\"#\" data-bind=\"click: function() { chatMessenger.toggl" +
"eSearching($data); }\">\r\n                    <i class=\"fa fa-search\" aria-hi" +
"dden=\"true\"></i>\r\n                </a>\r\n                <a href=\"#\" data-bind=\"" +
"click: stopSighting\">\r\n                    <i class=\"fa fa-times\" aria-hidden=" +
"\"true\"></i>\r\n                </a>\r\n            </div>\r\n        </div>\r\n      " +
"  <div class=\"messenger-session-body tab-content\" data-bind=\"visible: chatMess" +
"enger.loadMessengerFragmentIsMaximized(sessionId)\">\r\n            <div class=\"t" +
"ab-pane active\" data-bind=\"attr: { id: \'tabMessagesContainer_\' + sessionId }\"" +
">\r\n                <div class=\"messenger-messages-container\">\r\n               " +
"     <div class=\"messenger-messages-header\">\r\n");

            
            #line 71 "..\..\Views\Chat\_MessengerTemplates.cshtml"
                    
            
            #line default
#line hidden
            
            #line 71 "..\..\Views\Chat\_MessengerTemplates.cshtml"
                     Html.RenderPartial("~/Views/Chat/_MessengerMediaControlsContainer.cshtml", false);
            
#line default
#line hidden
            WriteLiteral("\r\n");

            
            #line 72 "..\..\Views\Chat\_MessengerTemplates.cshtml"
                    
            
            #line default
#line hidden
            
            #line 72 "..\..\Views\Chat\_MessengerTemplates.cshtml"
                     Html.RenderPartial("~/Views/Chat/_MessengerChatSearchingBox.cshtml", false);
            
#line default
#line hidden
            WriteLiteral("\r\n                        <div data-bind=\"visible: attachmentsUpload\" class=\"me" +
"ssenger-attachment-info\">\r\n                            <span class=\"messenger" +
"-info\" style=\"flex: 1 1 auto;\" data-bind=\"text: attachmentsUpload() ? \'{0}: {1}" +
"%\'.format(attachmentsUpload().name, attachmentsUpload().percent) : null\"></span>" +
"\r\n                            <i class=\"fa fa-times messenger-info\" style=\"flex" +
": 0 0 auto; color: red; padding: 0px 10px;\" aria-hidden=\"true\" data-bind=\"click:" +
" stopAttachmentsUpload\"></i>\r\n                        </div>\r\n                  " +
"      <span class=\"messenger-info\" style=\"background-color: red;\" data-bind=\"vis" +
"ible: attachmentsUploadError(), text: attachmentsUploadError() ? \'{0}: ({1}) {2" +
"}\'.format(attachmentsUploadError().file.name, attachmentsUploadError().code, att" +
"achmentsUploadError().message) : null\"></span>\r\n                    </div>\r\n   " +
"                 <div class=\"messenger-messages-content\" data-bind=\"onScrollEdg" +
"e: { topHandler: function() { loadTresholdMessages(messages, false); } }\">\r\n  " +
"                      <ul data-bind=\"template: {name: function (message) {retur" +
"n chatUtils.chatMessengerMessageTypeEnum2MessageTemplateName(message.Type);}, fo" +
"reach: messages}, scrollDown: messages\"></ul>\r\n                    </div>\r\n    " +
"                <div class=\"messenger-messages-footer\">\r\n                   " +
"     <form data-bind=\"submit: sendMessage\" class=\"messenger-messages-send-form" +
"\">\r\n                            <fieldset class=\"messenger-messages-send-form" +
"\">\r\n                                <textarea data-bind=\"textInput: messageToSe" +
"nd, executeOnEnter: sendMessage, needFocus: $parent.isSelected, visibilityChange" +
"r: { parent: \'.messenger-session\', show: \'.messenger-session-head, .messenger-s" +
"ession-body\', hide: \'.messenger-session-button\' }\" placeholder=\"");

            
            #line 83 "..\..\Views\Chat\_MessengerTemplates.cshtml"
                                                                                                                                                                                                                                                          Write(LocalResources.Chat._ChatSession.PressEnterToSend);
            
#line default
#line hidden
            WriteLiteral("\" class=\"messenger-messages-send-textarea\"></textarea>\r\n                   " +
"             <div class=\"messenger-messages-send-container\">\r\n                       " +
"         <div style=\"flex: 1 1 auto;\" class=\"dropup\">\r\n                           " +
"             <button class=\"btn btn-default btn-xs\" data-bind=\"plupload: {}\">\r\n  " +
"                                          <i class=\"fa fa-paperclip\" aria-hidd" +
"en=\"true\"></i>\r\n                                        </button>\r\n             " +
"                       </div>\r\n                                    <button class" +
"=\"btn btn-default btn-xs\" data-bind=\"click: sendMessage, enable: messageToSend(" +
").length > 0\">\r\n                                        <i class=\"fa fa-send\" ari" +
"a-hidden=\"true\"></i>\r\n                                        <span>");

            
            #line 87 "..\..\Views\Chat\_MessengerTemplates.cshtml"
                                          Write(LocalResources.Chat._ChatSession.Send);
            
#line default
#line hidden
            WriteLiteral("</span>\r\n                                    </button>\r\n                   " +
"             </div>\r\n                            </fieldset>\r\n                   " +
"     </form>\r\n                    </div>\r\n                </div>\r\n            " +
"</div>\r\n            <div class=\"tab-pane\" data-bind=\"attr: { id: \'tabSearchingC" +
"ontainer_\' + sessionId }\">\r\n                <div class=\"messenger-searching-co" +
"ntainer\">\r\n");

            
            #line 96 "..\..\Views\Chat\_MessengerTemplates.cshtml"
                    
            
            #line default
#line hidden
            
            #line 96 "..\..\Views\Chat\_MessengerTemplates.cshtml"
                     Html.RenderPartial("~/Views/Chat/_MessengerChatSearchingBox.cshtml", true);
            
#line default
#line hidden
            WriteLiteral("\r\n                    <div class=\"messenger-messages-content\" style=\"position" +
": relative;\" data-bind=\"onScrollEdge: { topHandler: function() { loadTresholdMes" +
"sages(messageOccurrenceCluster, false); }, bottomHandler: function() { loadTres" +
"holdMessages(messageOccurrenceCluster, true); }, expressionToSearch: expressionT" +
"oSearch(), lastMessageOccurrenceIndexInCluster: lastMessageOccurrenceIndexInClus" +
"ter }\">\r\n                        <ul data-bind=\"template: {name: function (mess" +
"age) {return chatUtils.chatMessengerMessageTypeEnum2MessageTemplateName(message." +
"Type);}, foreach: messageOccurrenceCluster}\"></ul>\r\n                        <" +
"span data-bind=\"visible: messagesOccurencesIds() && messagesOccurencesIds().len" +
"gth === 0\" style=\"text-align: center; position:absolute; left: 50%; top: 50%; tr" +
"ansform: translate(-50%, -50%);\">\r\n");

WriteLiteral("                            ");

            
            #line 107 "..\..\Views\Chat\_MessengerTemplates.cshtml"
                        Write(LocalResources.Chat._Chat.NoMessagesFound);
            
#line default
#line hidden
            WriteLiteral("\r\n                        </span>\r\n                    </div>\r\n         " +
"       </div>\r\n            </div>\r\n        </div>\r\n        <div class=\'loadin" +
"g-32\' data-bind=\"visible: messagesLoading\" style=\"position:absolute; left: 50%;" +
" top: 50%; transform: translate(-50%, -50%);\"></div>\r\n        <audio src=\"");

            
            #line 113 "..\..\Views\Chat\_MessengerTemplates.cshtml"
            Write(Url.Action("old_phone.mp3", "Sounds"));
            
#line default
#line hidden
            WriteLiteral("\" data-bind=\"playerSwitch: callOptions().isRinging\" typeof=\"audio/mpeg\" loop></a" +
"udio>\r\n    </div>\r\n</script>\r\n\r\n<script");

WriteLiteral(" type=\"text/html\"");

WriteLiteral(" id=\"commonAndAttachmentsMessengerMsgTemplate\"");

WriteLiteral(">\r\n    <li class=\"messenger-message-container\" data-bind=\"style: { justifyConten" +
"t: UserProviderKey === $parent.userProviderKey ? \'flex-end\' : \'flex-start\' }\">\r\n" +
"        <!-- ko if: Date -->\r\n        <div style=\"flex: 0 0 auto;\" data-bind" +
"=\"style: { order: UserProviderKey === $parent.userProviderKey ? \'2\' : \'0\' }\">\r\n");

            
            #line 119 "..\..\Views\Chat\_MessengerTemplates.cshtml"
             Html.RenderPartial("~/Views/Shared/_UserAvatar.cshtml", new UserAvatarModel { UseServerData = false, Class = "timeline-badge badge-small" });
            
#line default
#line hidden
            WriteLiteral("\r\n        </div>\r\n        <!-- /ko -->\r\n        <div class=\"messenger-message-" +
"prebubble\" style=\"order: 1\">\r\n            <svg class=\"messenger-message-trian" +
"gle\" data-bind=\"style: {\r\n                left: UserProviderKey === $parent." +
"userProviderKey ? \'-2px\' : \'2px\'}\">\r\n                <polygon class=\"messenger" +
"-message-triangle\" points=\"17,0 0,0 0,9\" data-bind=\"style: {\r\n               " +
"         fill: UserProviderKey === $parent.userProviderKey ? \'#ececec\' : \'#fbfbfb" +
"\',\r\n                        stroke: tinycolor(UserProviderKey === $parent.userP" +
"roviderKey ? \'#ececec\' : \'#fbfbfb\').darken() }, attr: {\r\n                  " +
"      transform: UserProviderKey !== $parent.userProviderKey ? \'translate(18) sca" +
"le(-1,2)\' : \'scale(1,2)\' }\" />\r\n            </svg>\r\n            <!-- ko if: " +
"\'spot\' in $data -->\r\n            <i class=\"fa fa-eye\" style=\"position: absolut" +
"e; bottom: 0;\" data-bind=\"tooltipbs: function () { return chatSession.spots2Tex" +
"t(spot()); }, visible: spot, style: { right: UserProviderKey === $parent.userPro" +
"viderKey ? \'0\' : \'initial\', left: UserProviderKey === $parent.userProviderKey " +
"? \'initial\' : \'0\' }\" aria-hidden=\"true\"></i>\r\n            <!-- ko if: \'deli" +
"very\' in $data -->\r\n            <i class=\"fa fa-check\" title=\"");

            
            #line 131 "..\..\Views\Chat\_MessengerTemplates.cshtml"
                                                                 Write(LocalResources.Chat._ChatSession.Sent);
            
#line default
#line hidden
            WriteLiteral("\" style=\"position: absolute; bottom: 0;\" data-bind=\"visible: delivery() && !spo" +
"t(), style: { right: UserProviderKey === $parent.userProviderKey ? \'0\' : \'initia" +
"l\', left: UserProviderKey === $parent.userProviderKey ? \'initial\' : \'0\' }\" aria" +
"-hidden=\"true\"></i>\r\n            <!-- /ko -->\r\n            <!-- /ko -->\r\n      " +
"  </div>\r\n        <div class=\"messenger-message-bubble\" data-bind=\"style: {\r\n " +
"                   order: UserProviderKey === $parent.userProviderKey ? \'0\' : " +
"\'2\',\r\n                    \'background-color\': UserProviderKey === $parent.user" +
"ProviderKey ? \'#ececec\' : \'#fbfbfb\',\r\n                    \'border-color\': tiny" +
"color(UserProviderKey === $parent.userProviderKey ? \'#ececec\' : \'#fbfbfb\').dar" +
"ken(),\r\n                    }\">\r\n            <!-- ko if: Date -->\r\n          " +
"  <div class=\"messenger-message-header\">\r\n                <!-- ko if: FullNa" +
"me.length > 0 -->\r\n                <b><span class=\"messenger-message-header-na" +
"me\" data-bind=\"text: FullName\"></span></b>\r\n                <!-- /ko -->\r\n    " +
"            <!-- ko if: \'writingNotErasing\' in $data -->\r\n                <i " +
"class=\"fa\" data-bind=\"css: {\'fa-pencil\': writingNotErasing() === true, \'fa-era" +
"ser\': writingNotErasing() === false}\" aria-hidden=\"true\"></i>\r\n               " +
" <!-- /ko -->\r\n                &nbsp;\r\n                <span class=\"messenger" +
"-message-header-time\" data-bind=\"text: moment.utc(Date).local().format(chatUtil" +
"s.isToday(Date) ? \'LT\' : \'l LT\')\"></span>\r\n            </div>\r\n            <" +
"!-- /ko -->\r\n            <!-- ko if: Type === chatUtils.ChatMessageTypeEnum.COM" +
"MON || Type === chatUtils.ChatMessageTypeEnum.COMMON_INCOMPLETE -->\r\n          " +
"  <div class=\"messenger-common-message-body\">\r\n                <p data-bind=\"h" +
"tml: Text, style: {fontStyle: Type === chatUtils.ChatMessageTypeEnum.COMMON_INCO" +
"MPLETE ? \'italic\' : \'normal\'}\"></p>\r\n            </div>\r\n            <!-- /ko" +
" -->\r\n            <!-- ko if: Type === chatUtils.ChatMessageTypeEnum.ATTACHMENT" +
"S -->\r\n            <div class=\"messenger-attachments-message-body\" data-bind" +
"=\"with: JSON.parse(Text)\">\r\n                <i class=\"fa fa-paperclip\" aria-h" +
"idden=\"true\" style=\"flex: 0 0 auto;\"></i>\r\n                <div style=\"flex: 1 1" +
" auto;\">\r\n                    <a target=\"_blank\" data-bind=\"attr: { href: \'{0}" +
"/Chat/GetAttachment/{1}?fileName={2}&contentType={3}\'.format(RQ_URL, FileNameGu" +
"id, FileName, ContentType) }\" href=\"#\">\r\n                        <span data-b" +
"ind=\"text: FileName\"></span>\r\n                    </a>\r\n                    " +
"<span data-bind=\"text: \'(\' + chatUtils.numSizeToTextSize(ContentLength) + \')\'" +
"\"></span>\r\n                </div>\r\n            </div>\r\n            <!-- /ko " +
"-->\r\n        </div>\r\n    </li>\r\n</script>\r\n\r\n<script");

WriteLiteral(" type=\"text/html\"");

WriteLiteral(" id=\"messengerEventTemplate\"");

WriteLiteral(">\r\n    <li class=\"messenger-event-message-container\">\r\n        <i><span data-" +
"bind=\"text: \'{0} \'.format(moment.utc(Date).local().format(chatUtils.isToday(Dat" +
"e) ? \'LT\' : \'l LT\'))\" class=\"messenger-event-message-time\"></span><span class=" +
"\"messenger-event-message\" data-bind=\"template: { name: function (message) {retur" +
"n chatUtils.chatMessengerMessageTypeEnum2EventTemplateName(message.Type);} }\"></" +
"span></i>\r\n    </li>\r\n</script>\r\n\r\n<script");

WriteLiteral(" type=\"text/html\"");

WriteLiteral(" id=\"messengerStartCallTemplate\"");

WriteLiteral(">\r\n    <span data-bind=\"text: \'");

            
            #line 174 "..\..\Views\Chat\_MessengerTemplates.cshtml"
                        Write(Requestor.Application.Core.Chat.Chat.OperatorStartedCall);
            
#line default
#line hidden
            WriteLiteral("\'.format(FullName)\"></span>\r\n</script>\r\n\r\n<script");

WriteLiteral(" type=\"text/html\"");

WriteLiteral(" id=\"messengerEndCallTemplate\"");

WriteLiteral(">\r\n    <span data-bind=\"text: \'");

            
            #line 177 "..\..\Views\Chat\_MessengerTemplates.cshtml"
                        Write(Requestor.Application.Core.Chat.Chat.UserEndedCall);
            
#line default
#line hidden
            WriteLiteral("\'.format(FullName)\"></span>\r\n</script>\r\n");

        }
    }
}
#pragma warning restore 1591

#pragma warning disable 1591

namespace ASP
{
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
    using System.Web.WebPages;
    using Requestor;
    using Trirand.Web.Mvc;
    
    #line 2 "..\..\Views\Chat\_ChatSessionContentTemplates.cshtml"
    using LocalResources.Chat;
    
    #line default
    #line hidden
    using MvcSiteMapProvider.Web.Html;
    using MvcSiteMapProvider.Web.Html.Models;
    using Requestor.Application.Core.Chat;
    using Requestor.Domain.Model;
    
    #line 3 "..\..\Views\Chat\_ChatSessionContentTemplates.cshtml"
    using RequestorWebMVC.Models;
    
    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "5.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Chat/_ChatSessionContentTemplates.cshtml")]
    public partial class _Page_Views_Chat__ChatSessionContentTemplates_cshtml : System.Web.Mvc.WebViewPage<dynamic>
    {
        public _Page_Views_Chat__ChatSessionContentTemplates_cshtml()
        {
        }
        protected RequestorWebMVC.global_asax ApplicationInstance
        {
            get
            {
                return ((RequestorWebMVC.global_asax)(this.Context.ApplicationInstance));
            }
        }
        public override void Execute()
        {
            
            #line 1 "..\..\Views\Chat\_ChatSessionContentTemplates.cshtml"
            
            
            #line default
            #line hidden
            
            #line 5 "..\..\Views\Chat\_ChatSessionContentTemplates.cshtml"
 
    bool guestMode = Convert.ToBoolean(ViewData["guestMode"]);

#line default
#line hidden
WriteLiteral("\r\n\r\n\r\n<script");

WriteLiteral(" type=\"text/html\"");

WriteLiteral(" id=\"userSessionTemplate\"");

WriteLiteral(">\r\n    <span data-bind=\"text: User.FullName\"></span>: isActive -\r\n    <span data" +
"-bind=\"text: IsActive\"></span>, callingState -\r\n    <span data-bind=\"text: chatU" +
"tils.ChatUserSessionCallStateEnum.properties[CallState].name\"></span>\r\n</script" +
">\r\n\r\n<script");

WriteLiteral(" type=\"text/html\"");

WriteLiteral(" id=\"myUserSessionTemplate\"");

WriteLiteral(">\r\n    <div data-bind=\"template: \'userSessionTemplate\'\"></div>\r\n    <div data-" +
"bind=\"if: ($parent.userAgent && $parent.clientMedia)\">\r\n        (myOS - <span da" +
"ta-bind=\"text: $parent.userAgent.os.name\"></span>\r\n        ,myUA - <span data-bi" +
"nd=\"text: \'{0} {1}\'.format($parent.userAgent.browser.name, $parent.userAgent.br" +
"owser.version)\"></span>\r\n        ,myLan - <span data-bind=\"text: navigator.lang" +
"uage\"></span>\r\n        ,myMic - <input type=\"checkbox\" data-bind=\"checked: $parent" +
".clientMedia.isMicrophoneAvailable\" disabled />\r\n        ,myCam - <input type=\"" +
"checkbox\" data-bind=\"checked: $parent.clientMedia.isCameraAvailable\" disabled />)" +
"\r\n    </div>\r\n</script>\r\n\r\n<script");

WriteLiteral(" type=\"text/html\"");

WriteLiteral(" id=\"userSessionElementTemplate\"");

WriteLiteral(">\r\n    <li>\r\n        <div data-bind=\"template: {name: \'userSessionTemplate\', da" +
"ta: us}\"></div>\r\n        <div d" +
"ata-bind=\"if: (us.User.LastConnection && co)\">\r\n            (OS - <span data-bind" +
"=\"text: us.User.LastConnection.UserAgent.OS.name\"></span>\r\n            ,UA - <" +
"span data-bind=\"text: \'{0} {1}\'.format(us.User.LastConnection.UserAgent.Browser.n" +
"ame, us.User.LastConnection.UserAgent.Browser.version)\"></span>\r\n            ,A" +
"C - <input type=\"checkbox\" data-bind=\"checked: co.isAudioCompatible\" disabled />" +
"\r\n            ,VC - <input type=\"checkbox\" data-bind=\"checked: co.isVideoCompatib" +
"le\" disabled />\r\n            ,Lan - <span data-bind=\"text: us.User.LastConnectio" +
"n.Language\"></span>\r\n            ,Mic - <input type=\"checkbox\" data-bind=\"checked" +
": us.User.LastConnection.IsMicrophoneAvailable\" disabled />\r\n            ,Cam - " +
"<input type=\"checkbox\" data-bind=\"checked: us.User.LastConnection.IsCameraAvailab" +
"le\" disabled />)\r\n        </div>\r\n    </li>\r\n</script>\r\n\r\n<script");

WriteLiteral(" type=\"text/html\"");

WriteLiteral(" id=\"bubbleMsgTemplate\"");

WriteLiteral(">\r\n    <li class=\"chat-message-container\" data-bind=\"let: { userFullName: FullName ||" +
" (UserProviderKey ? $parent.guestUserSession().User.FullName : \'\'),\r\n        ch" +
"atAvatarStyle: UserProviderKey === \'\' || !FromOperator },\r\n        style: { justify" +
"Content: chatSession.isRightNotLeftMessage($data, $parent) ? \'flex-end\' : \'flex-st" +
"art\' }\">\r\n        <!-- ko if: Date -->\r\n        <div data-bind=\"style: { order: ch" +
"atSession.isRightNotLeftMessage($data, $parent) ? \'2\' : \'0\' }\">\r\n            <!" +
"-- ko ifnot: chatAvatarStyle -->\r\n");

                
                #line 49 "..\..\Views\Chat\_ChatSessionContentTemplates.cshtml"
   Html.RenderPartial("~/Views/Shared/_UserAvatar.cshtml", new UserAvatarModel { UseServerData = false, Class = "chat-avatar" });

                
                #line default
                #line hidden
WriteLiteral("\r\n            <!-- /ko -->\r\n            <!-- ko if: chatAvatarStyle -->\r\n" +
"");

                
                #line 52 "..\..\Views\Chat\_ChatSessionContentTemplates.cshtml"
   Html.RenderPartial("~/Views/Chat/_ChatAvatar.cshtml", null);

                
                #line default
                #line hidden
WriteLiteral("\r\n            <!-- /ko -->\r\n        </div>\r\n        <!-- /ko -->\r\n        <d" +
"iv class=\"chat-message-prebubble\" style=\"order: 1;\">\r\n            <!-- ko if: \'" +
"spot\' in $data -->\r\n            <i class=\"fa fa-eye\" style=\"position: absolute; bo" +
"ttom: 0;\" data-bind=\"tooltipbs: function () { return chatSession.spots2Text(spot(" +
")); }, visible: spot, style: { right: chatSession.isRightNotLeftMessage($data, $p" +
"arent) ? \'0\' : \'initial\', left: chatSession.isRightNotLeftMessage($data, $parent" +
") ? \'initial\' : \'0\' }\" aria-hidden=\"true\"></i>\r\n            <!-- ko if: \'deliv" +
"ery\' in $data -->\r\n            <i class=\"fa fa-check\" title=\"");

                                                              Write(_ChatSession.Sent);

WriteLiteral("\" style=\"position: absolute; bottom: 0;\" data-bind=\"visible: delivery() &" +
"& !spot(), style: { right: chatSession.isRightNotLeftMessage($data, $parent) ? \'0" +
"\' : \'initial\', left: chatSession.isRightNotLeftMessage($data, $parent) ? \'initial" +
"\' : \'0\' }\" aria-hidden=\"true\"></i>\r\n            <!-- /ko -->\r\n            <!-- " +
"/ko -->\r\n        </div>\r\n        <div class=\"chat-message-bubble\" data-bind=\"sty" +
"le: {\r\n                 order: chatSession.isRightNotLeftMessage($data, $parent) ? \'0\' : \'2\',\r\n" +
"                 \'background-color\': !FromOperator ? $parent.appearance().GuestMess" +
"ageBackgroundColor : $parent.appearance().OperatorMessageBackgroundColor,\r\n" +
"                 \'border-color\': tinycolor(!FromOperator ? $parent.appearance().Gues" +
"tMessageBackgroundColor : $parent.appearance().OperatorMessageBackgroundColor).darken(),\r\n" +
"                 \'bord" +
"er-bottom-left-radius\': $parent.appearance().BorderRadius + \'px\',\r\n            " +
"     \'border-bottom-right-radius\': $parent.appearance().BorderRadius + \'px\',\r\n   " +
"              \'border-top-left-radius\': $parent.appearance().BorderRadius + \'px" +
"\',\r\n                 \'border-top-right-radius\': $parent.appearance().BorderRad" +
"ius + \'px\'}\">\r\n            <div class=\"chat-message-header\">\r\n                <!" +
"-- ko if: userFullName.length > 0 -->\r\n                <b><span class=\"chat-messa" +
"ge-header-name\" data-bind=\"text: userFullName, style: { color: chatUtils.getChatMe" +
"ssageHeaderTextColor(!FromOperator ? $parent.appearance().GuestMessageTextColor : $pa" +
"rent.appearance().OperatorMessageTextColor, !FromOperator ? $parent.appearance().Gues" +
"tMessageBackgroundColor : $parent.appearance().OperatorMessageBackgroundColor).toHexSt" +
"ring() }\"></span></b>\r\n                <!-- /ko -->\r\n                <!-- ko if: Date -->\r\n   " +
"             <!-- ko if: \'writingNotErasing\' in $data -->\r\n                <i cl" +
"ass=\"fa\" data-bind=\"css: {\'fa-pencil\': writingNotErasing() === true, \'fa-eraser\': " +
"writingNotErasing() === false}, style: { color: chatUtils.getChatMessageHeaderTex" +
"tColor(!FromOperator ? $parent.appearance().GuestMessageTextColor : $parent.appearanc" +
"e().OperatorMessageTextColor, !FromOperator ? $parent.appearance().GuestMessageBackgr" +
"oundColor : $parent.appearance().OperatorMessageBackgroundColor).toHexString() }\" aria-hidden=\"t" +
"rue\"></i>\r\n                <!-- /ko -->\r\n                &nbsp;\r\n                <s" +
"pan class=\"chat-message-header-time\" data-bind=\"text: moment.utc(Date).local().fo" +
"rmat(\'LT\'), style: { color: chatUtils.getChatMessageHeaderTextColor(!FromOperator ? " +
"$parent.appearance().GuestMessageTextColor : $parent.appearance().OperatorMessageText" +
"Color, !FromOperator ? $parent.appearance().GuestMessageBackgroundColor : $parent.app" +
"earance().OperatorMessageBackgroundColor).toHexString() }\"></span>\r\n                <!-- /ko -->\r\n" +
"            </div>\r\n            <!-- ko if: Type === chatUtils.ChatMessageTypeEnum." +
"COMMON || Type === chatUtils.ChatMessageTypeEnum.COMMON_INCOMPLETE || Type === cha" +
"tUtils.ChatMessageTypeEnum.BOT_COMMON || Type === chatUtils.ChatMessageTypeEnum.BO" +
"T_OPTIONS-->\r\n            <div class=\"chat-common-message-body\">\r\n                " +
"<p data-bind=\"html: Text, style: {fontStyle: Type === chatUtils.ChatMessageTypeEn" +
"um.COMMON_INCOMPLETE ? \'italic\' : \'normal\', color: !FromOperator ? $parent.appear" +
"ance().GuestMessageTextColor : $parent.appearance().OperatorMessageTextColor }\"></p>\r\n");

                 if (guestMode)
                {

WriteLiteral("                    <!-- ko if: \'ChatBot\' in $data && ChatBot -->\r\n");

WriteLiteral("                    <!-- ko if: \'Options\' in $data && Options.length > 0 && (" +
"!$parent.session() || $parent.session().ChatBotMode) && $index() === $parent.mess" +
"ages().length - 1 -->\r\n");

WriteLiteral("                    <ul");

WriteLiteral(" data-bind=\"foreach: Options\"");

WriteLiteral(" style=\"margin-left: 0; padding-left: 0;\"");

WriteLiteral(">\r\n                        <li");

WriteLiteral(" class=\"btn btn-default\"");

WriteLiteral(" style=\"white-space: normal; display:block; margin: 2px;\"");

WriteLiteral(" onclick=\"$(this).prop(\'disabled\', true );\"");

WriteLiteral(" data-bind=\"text: Message, click: $root.sendOptionsMessage.bind($parent.Options" +
", $index(), $parent.Id);\"");

WriteLiteral("></li>\r\n                    </ul>\r\n");

WriteLiteral("                    <!-- /ko -->\r\n");

WriteLiteral("                    <!-- ko if: \'EndChatBotModeOption\' in $data && EndChatBotMo" +
"deOption && (!$parent.session() || $parent.session().ChatBotMode) && $index() ===" +
" $parent.messages().length - 1 -->\r\n");

WriteLiteral("                    <div");

WriteLiteral(" class=\"btn btn-default\"");

WriteLiteral(" style=\"display: block; white-space: normal; margin: 2px;\"");

WriteLiteral(" onclick=\"$(this).hide();\"");

WriteLiteral(" data-bind=\"visible: $root.chatProfile.OfflineFormEnabled || $root.chatProfileO" +
"peratorsAvailability.canChatWithOperator(), text: $root.chatProfileOperatorsAvail" +
"ability.canChatWithOperator() ? \'");

                                                                                                                                                                                                           Write(_ChatSession.ContactOperator);

WriteLiteral("\' : \'");

                                                                                                                                                                                                                                                              Write(_ChatSession.LeaveMessage);

WriteLiteral("\', click: $root.setChatBotMode.bind(this, false);\"");

WriteLiteral("></div>\r\n");

WriteLiteral("                    <!-- /ko -->\r\n");

WriteLiteral("                    <!-- /ko -->\r\n");

                }

WriteLiteral("\r\n            </div>\r\n            <!-- /ko -->\r\n            <!-- ko if: Type" +
" === chatUtils.ChatMessageTypeEnum.AUTOMATION -->\r\n            <div class=\"chat-com" +
"mon-message-body\">\r\n                <p data-bind=\"automationHtml: Text, style: { " +
"color: $parent.appearance().OperatorMessageTextColor }\"></p>\r\n            </div>\r\n            <!-- /k" +
"o -->\r\n            <!-- ko if: Type === chatUtils.ChatMessageTypeEnum.ATTACHMENTS " +
"-->\r\n            <div class=\"chat-attachments-message-body\">\r\n                <" +
"i class=\"fas fa-paperclip\" aria-hidden=\"true\" style=\"flex: 0 0 auto;\"></i>\r\n       " +
"         <div style=\"flex: 1 1 auto;\" data-bind=\"let: { textIsJson: Text.startsWit" +
"h(\'{\') && Text.endsWith(\'}\') }\">\r\n                    <!-- ko if: textIsJson -->" +
"\r\n                    <!-- ko with: JSON.parse(Text) -->\r\n                    <a" +
" target=\"_blank\" data-bind=\"attr: { href: \'{0}/Chat/GetAttachment/{1}?fileName={2}" +
"&contentType={3}\'.format(RQ_URL, FileNameGuid, FileName, ContentType) }\" href=\"#\">\r\n   " +
"                     <span data-bind=\"text: FileName\"></span>\r\n                  " +
"  </a>\r\n                    <span data-bind=\"text: \'(\' + chatUtils.numSizeToTextSi" +
"ze(ContentLength) + \')\'\"></span>\r\n                    <!-- /ko -->\r\n           " +
"         <!-- /ko -->\r\n                    <!-- ko ifnot: textIsJson -->\r\n          " +
"          <a target=\"_blank\" data-bind=\"attr: { href: Text }\" href=\"#\">\r\n         " +
"               <span data-bind=\"text: Text.split(\'/\').pop().split(\'?\')[0]\"></span>\r\n" +
"                    </a>\r\n                    <!-- /ko -->\r\n                </div>" +
"\r\n            </div>\r\n            <!-- /ko -->\r\n        </div>\r\n    </li>\r\n   " +
"         </script>\r\n\r\n<script");

WriteLiteral(" type=\"text/html\"");

WriteLiteral(" id=\"eventTemplate\"");

WriteLiteral(">\r\n    <li class=\"chat-event-message-container\">\r\n        <i><span data-bind=\"" +
"text: \'{0} \'.format(moment.utc(Date).local().format(\'LT\'))\" class=\"chat-event-mess" +
"age-time\"></span><span class=\"chat-event-message\" data-bind=\"template: { name: fun" +
"ction (message) {return chatUtils.chatMessageTypeEnum2EventTemplateName(message.T" +
"ype);} }\"></span></i>\r\n    </li>\r\n</script>\r\n\r\n<script");

WriteLiteral(" type=\"text/html\"");

WriteLiteral(" id=\"joinMsgTemplate\"");

WriteLiteral(">\r\n    <span data-bind=\"text: \'");

          Write(Chat.UserJoinedChat);

WriteLiteral("\'.format(FullName)\"></span>\r\n</script>\r\n\r\n<script");

WriteLiteral(" type=\"text/html\"");

WriteLiteral(" id=\"addMsgTemplate\"");

WriteLiteral(">\r\n    <span data-bind=\"text: \'");

          Write(Chat.UserAcceptedChatFromOperator);

WriteLiteral("\'.format(FullName, User2FullName)\"></span>\r\n</script>\r\n\r\n<script");

WriteLiteral(" type=\"text/html\"");

WriteLiteral(" id=\"passOnMsgTemplate\"");

WriteLiteral(">\r\n    <span data-bind=\"text: \'");

          Write(Chat.UserPassedChatOnFromOperator);

WriteLiteral("\'.format(FullName, User2FullName)\"></span>\r\n</script>\r\n\r\n<script");

WriteLiteral(" type=\"text/html\"");

WriteLiteral(" id=\"offerMsgTemplate\"");

WriteLiteral(">\r\n    <span data-bind=\"text: \'");

          Write(Chat.OperatorOfferedChat);

WriteLiteral("\'.format(FullName, User2FullName)\"></span>\r\n</script>\r\n\r\n<script");

WriteLiteral(" type=\"text/html\"");

WriteLiteral(" id=\"refuseMsgTemplate\"");

WriteLiteral(">\r\n    <!-- ko if: User2ProviderKey -->\r\n    <span data-bind=\"text: \'");

                             Write(Chat.UserRefusedChatFromOperator);

WriteLiteral("\'.format(FullName, User2FullName)\"></span>\r\n    <!-- /ko -->\r\n    <!-- ko ifno" +
"t: User2ProviderKey -->\r\n    <span data-bind=\"text: \'");

                                   Write(Chat.UserRefusedChat);

WriteLiteral("\'.format(FullName)\"></span>\r\n    <!-- /ko -->\r\n</script>\r\n\r\n<script");

WriteLiteral(" type=\"text/html\"");

WriteLiteral(" id=\"closeMsgTemplate\"");

WriteLiteral(">\r\n    <span data-bind=\"text: \'");

          Write(Chat.OperatorClosedChat);

WriteLiteral("\'.format(FullName)\"></span>\r\n</script>\r\n\r\n<script");

WriteLiteral(" type=\"text/html\"");

WriteLiteral(" id=\"enterMsgTemplate\"");

WriteLiteral(">\r\n    <span data-bind=\"text: \'");

          Write(Chat.OperatorEnteredToChat);

WriteLiteral("\'.format(FullName)\"></span>\r\n</script>\r\n\r\n<script");

WriteLiteral(" type=\"text/html\"");

WriteLiteral(" id=\"leaveMsgTemplate\"");

WriteLiteral(">\r\n    <span data-bind=\"text: \'");

          Write(Chat.OperatorLeftChat);

WriteLiteral("\'.format(FullName)\"></span>\r\n</script>\r\n\r\n<script");

WriteLiteral(" type=\"text/html\"");

WriteLiteral(" id=\"connectionLostMsgTemplate\"");

WriteLiteral(">\r\n    <span data-bind=\"text: \'");

          Write(Chat.OperatorLostConnectionWithChat);

WriteLiteral("\'.format(FullName)\"></span>\r\n</script>\r\n\r\n<script");

WriteLiteral(" type=\"text/html\"");

WriteLiteral(" id=\"startCallTemplate\"");

WriteLiteral(">\r\n    <span data-bind=\"text: \'");

          Write(Chat.OperatorStartedCall);

WriteLiteral("\'.format(FullName)\"></span>\r\n</script>\r\n\r\n<script");

WriteLiteral(" type=\"text/html\"");

WriteLiteral(" id=\"endCallTemplate\"");

WriteLiteral(">\r\n    <span data-bind=\"text: \'");

          Write(Chat.UserEndedCall);

WriteLiteral("\'.format(FullName)\"></span>\r\n</script>");

        }
    }
}
#pragma warning restore 1591

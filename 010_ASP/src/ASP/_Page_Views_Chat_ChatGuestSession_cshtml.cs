#pragma warning disable 1591

namespace ASP {
    #line hidden
    using System;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    
    #line 1 "..\..\Views\Chat\ChatGuestSession.cshtml"
    using Requestor.Domain.Model;
    
    #line default
    #line hidden
    using RequestorWebMVC;
    
    #line 32 "..\..\Views\Chat\ChatGuestSession.cshtml"
    using Requestor.Domain.Model.Enumerations;
    
    #line default
    #line hidden
    
    #line 2 "..\..\Views\Chat\ChatGuestSession.cshtml"
    using Trirand.Web.Mvc;
    
    #line default
    #line hidden
    using LocalResources;
    
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Chat/ChatGuestSession.cshtml")]
    public class _Page_Views_Chat_ChatGuestSession_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.ChatModel> {

#line 63 "..\..\Views\Chat\ChatGuestSession.cshtml"


    	private string GetHeaderContainerHeight(ChatProfilePositionEnum position, bool mobileDeviceRequest)
    	{
    		return position.IsBottom() ? "2.6rem" : GetAllHeight(Model.WidgetSize, mobileDeviceRequest);
    	}

    	private string SetHeaderContainerSize(ChatProfilePositionEnum position)
    	{
    		return position.IsBottom() ? "height: 2.6rem;" : "width: 2.6rem;";
    	}
    	private string SetHeaderContainerPadding(ChatProfilePositionEnum position)
    	{
    		int padding = (this.Model.BorderRadius / 3) + 50;
    		return position.IsBottom() ? ("padding-right: " + padding + "px; padding-left: " + padding + "px;") : ("padding-top: " + padding + "px; padding-bottom: " + padding + "px;");
    	}

    	private string SetGuestHeaderToolboxMargin(ChatProfilePositionEnum position)
    	{
    		int margin = (this.Model.BorderRadius / 3) + 3;
    		return position.IsBottom() ? ("margin-right: " + margin + "px;") : ("margin-top: " + margin + "px;"); 
    	}

    	private string GetMainFlexDirection(ChatProfilePositionEnum position)
    	{
    		return "flex-direction: " + (position.IsBottom() ? "column;" : "row;");
    	}
    	private string GetHeaderFlexDirection(ChatProfilePositionEnum position)
    	{
    		return "flex-direction: " + (position.IsBottom() ? "row;" : "column;");
    	}
    	private string GetHeaderToolboxPosition(ChatProfilePositionEnum position)
    	{
    		return position.IsBottom() ? "right: 2px;" : "top: 2px;";
    	}
    	private string GetHeaderToolboxSize(ChatProfilePositionEnum position)
    	{
    		return Request.Browser.Browser == "InternetExplorer" ? ((position.IsBottom() ? "height" : "width") + ": 0px;") : String.Empty;
    	}
    	private string GetRQGuestHeaderTitleParams(ChatProfilePositionEnum position, bool mobileDeviceRequest)
    	{
    		return position.IsBottom() ? String.Empty : (" transform: rotate(-90deg); width: calc(" + GetAllHeight(Model.WidgetSize, mobileDeviceRequest) + " - 120px);");
    	}
    	private string GetAllHeight(ChatProfileWindowSizeEnum size, bool mobileDeviceRequest)
    	{
    		return (size == ChatProfileWindowSizeEnum.Large) || mobileDeviceRequest ? "500px" : size == ChatProfileWindowSizeEnum.Medium ? "420px" : "360px";
    	}
    	private string GetFontSize(ChatProfileWindowSizeEnum size, bool mobileDeviceRequest)
    	{
    		return (size == ChatProfileWindowSizeEnum.Large) || mobileDeviceRequest ? "80%" : size == ChatProfileWindowSizeEnum.Medium ? "70%" : "60%";
    	}
    	private string GetInputFontSize(ChatProfileWindowSizeEnum size, bool mobileDeviceRequest)
    	{
    		return !mobileDeviceRequest ? (size == ChatProfileWindowSizeEnum.Large ? "120%" : size == ChatProfileWindowSizeEnum.Medium ? "115%" : "110%") : "16px";
    	}

#line default
#line hidden

public _Page_Views_Chat_ChatGuestSession_cshtml() {
}
protected global_asax ApplicationInstance {
	get {
		return ((global_asax)(this.Context.ApplicationInstance));
	}
}
public override void Execute() {
  
    this.Layout = "~/Views/Shared/_LayoutChatGuest.cshtml";
    string ver = RequestorWebMVC.App_Start.Version._Current.VersionQueryString;
    ViewDataDictionary chatSessionViewDataDictionary = new ViewDataDictionary
    {
        { "guestMode", true }
    };

    var appCulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
    System.Threading.Thread.CurrentThread.CurrentUICulture = Requestor.Application.Core.Localization.Languages.GetUsersCultureInfo(Request);
    try {
    bool mobileDeviceRequest = Request.Browser["IsMobileDevice"] == "true";

#line default
#line hidden
WriteLiteral("\r\n\r\n");



WriteLiteral("\r\n<div");

WriteLiteral(" class=\"chat-all\"");

WriteLiteral(" data-profilekey=\"");

#line 100 "..\..\Views\Chat\ChatGuestSession.cshtml"
           Write(Model.Key);

#line default
#line hidden
WriteLiteral("\"");

WriteLiteral(" }\">\r\n    <div");

WriteLiteral(" class=\"chat-all-header\"");

WriteLiteral(">\r\n");

#line 102 "..\..\Views\Chat\ChatGuestSession.cshtml"
        
        
#line default
#line hidden
#line 102 "..\..\Views\Chat\ChatGuestSession.cshtml"
   Html.RenderPartial("_ChatGuestHeader");

#line default
#line hidden
WriteLiteral("\r\n    </div>\r\n    <div");

WriteLiteral(" class='chat-all-content center-container'");

WriteLiteral(" data-bind=\"visible: isLoading\"");

WriteLiteral(">\r\n        <span>");

#line 104 "..\..\Views\Chat\ChatGuestSession.cshtml"
         Write(LocalResources.Chat._ChatSession.Connecting);

#line default
#line hidden
WriteLiteral("&hellip;</span>\r\n    </div>\r\n    <div");

WriteLiteral(" class=\"chat-all-content\"");

WriteLiteral(" data-bind=\"visible: !isLoading()\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" style=\"display: none;\"");

WriteLiteral(" class=\"list-group\"");

WriteLiteral(">\r\n            <a");

WriteLiteral(" href=\"#\"");

WriteLiteral(" data-bind=\"attr: { href: \'#tabOfflineForm_\' + sessionId }\"");

WriteLiteral(" role=\"tab\"");

WriteLiteral(" data-toggle=\"tab\"");

WriteLiteral("></a>\r\n            <a");

WriteLiteral(" href=\"#\"");

WriteLiteral(" data-bind=\"attr: { href: \'#tabFilledOfflineForm_\' + sessionId }\"");

WriteLiteral(" role=\"tab\"");

WriteLiteral(" data-toggle=\"tab\"");

WriteLiteral("></a>\r\n            <a");

WriteLiteral(" href=\"#\"");

WriteLiteral(" data-bind=\"attr: { href: \'#tabChat_\' + sessionId }\"");

WriteLiteral(" role=\"tab\"");

WriteLiteral(" data-toggle=\"tab\"");

WriteLiteral("></a>\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"tab-content\"");

WriteLiteral(">\r\n");

#line 117 "..\..\Views\Chat\ChatGuestSession.cshtml"
              
                
#line default
#line hidden
#line 117 "..\..\Views\Chat\ChatGuestSession.cshtml"
           Html.RenderPartial("_OfflineForm");

#line default
#line hidden
WriteLiteral("\r\n            <div");

WriteLiteral(" class=\"tab-pane\"");

WriteLiteral(" data-bind=\"attr: { id: \'tabChat_\' + sessionId }, css: { active: chatProfileOpera" +
"torsAvailability.canReceiveNewGuests() || isAcceptedByAnybody() }\"");

WriteLiteral(">\r\n");

#line 119 "..\..\Views\Chat\ChatGuestSession.cshtml"
                  
                    
#line default
#line hidden
#line 119 "..\..\Views\Chat\ChatGuestSession.cshtml"
               Html.RenderPartial("_ChatGuestContent");

#line default
#line hidden
WriteLiteral("\r\n");

#line 120 "..\..\Views\Chat\ChatGuestSession.cshtml"
                  
                    
#line default
#line hidden
#line 120 "..\..\Views\Chat\ChatGuestSession.cshtml"
               Html.RenderPartial("_ChatSessionContentTemplates", null, chatSessionViewDataDictionary);

#line default
#line hidden
WriteLiteral("\r\n");

#line 121 "..\..\Views\Chat\ChatGuestSession.cshtml"
                  
                    
#line default
#line hidden
#line 121 "..\..\Views\Chat\ChatGuestSession.cshtml"
               Html.RenderPartial("_ChatFormTemplates");

#line default
#line hidden
WriteLiteral("\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>\r\n\r\n");

DefineSection("head", () => {

WriteLiteral("\r\n    <script");

WriteAttribute("src", Tuple.Create(" src=\"", 4860), Tuple.Create("\"", 4915)
, Tuple.Create(Tuple.Create("", 4866), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/tinycolor.js?ver=" + ver)
, 4866), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script>\r\n    <script");

WriteAttribute("src", Tuple.Create(" src=\"", 4962), Tuple.Create("\"", 4994)
, Tuple.Create(Tuple.Create("", 4968), Tuple.Create<System.Object, System.Int32>(Href("~/Scripts/ua-parser.min.js")
, 4968), false)
);

WriteLiteral("></script>\r\n    <script");

WriteAttribute("src", Tuple.Create(" src=\"", 5018), Tuple.Create("\"", 5081)
, Tuple.Create(Tuple.Create("", 5024), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/functions-General.js?ver=" + ver)
, 5024), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script>\r\n    <script");

WriteAttribute("src", Tuple.Create(" src=\"", 5128), Tuple.Create("\"", 5192)
, Tuple.Create(Tuple.Create("", 5134), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/functions-UrlUtils.js?ver=" + ver)
, 5134), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script>\r\n    <script");

WriteAttribute("src", Tuple.Create(" src=\"", 5239), Tuple.Create("\"", 5309)
, Tuple.Create(Tuple.Create("", 5245), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/chat/functions-ChatUtils.js?ver=" + ver)
, 5245), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script>\r\n    <script");

WriteAttribute("src", Tuple.Create(" src=\"", 5356), Tuple.Create("\"", 5428)
, Tuple.Create(Tuple.Create("", 5362), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/chat/viewModel-ChatSession.js?ver=" + ver)
, 5362), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script>\r\n    <script");

WriteAttribute("src", Tuple.Create(" src=\"", 5475), Tuple.Create("\"", 5542)
, Tuple.Create(Tuple.Create("", 5481), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/chat/view-ChatSession.js?ver=" + ver)
, 5481), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script>\r\n    <script>\r\n        \'use strict\';\r\n\r\n        var urlQueryParams = urlUtils.getQueryParameters();\r\n");

#line 136 "..\..\Views\Chat\ChatGuestSession.cshtml"
          
            if (Model != null)
            {

#line default
#line hidden
WriteLiteral("            ");

WriteLiteral("urlQueryParams.chatProfileKey = \'");

#line 138 "..\..\Views\Chat\ChatGuestSession.cshtml"
                                      Write(Model.Key);

#line default
#line hidden
WriteLiteral("\';\r\n");

#line 139 "..\..\Views\Chat\ChatGuestSession.cshtml"
            }
            

#line default
#line hidden
WriteLiteral("\r\n        $(function () {\r\n            ko.validation.init({\r\n                insert" +
"Messages: false,\r\n                decorateElementOnModified: true,\r\n       " +
"         decorateInputElement: true,\r\n                errorsAsTitle: false,\r\n " +
"               errorElementClass: \'form-input-invalid\'\r\n            }, true);" +
"\r\n\r\n            var chatSessionViewModel = new ChatSessionViewModel(\r\n        " +
"        chatUtils.getGuestProviderKey(),\r\n                chatUtils.getSession" +
"Storage(\'");

#line 150 "..\..\Views\Chat\ChatGuestSession.cshtml"
                                             Write(Model.Key);

#line default
#line hidden
WriteLiteral("\').id, null,\r\n                {\r\n                    chatProfileKey: \'");

#line 152 "..\..\Views\Chat\ChatGuestSession.cshtml"
                               Write(Model != null ? Model.Key : null);

#line default
#line hidden
WriteLiteral("\',\r\n                    freeMode: typeof urlQueryParams.protocol === \"string\" &&" +
" urlQueryParams.protocol.startsWith(\"file\"),\r\n                    hostUrl: u" +
"rlQueryParams.host ? decodeURIComponent(\'{0}//{1}{2}\'.format(urlQueryParams.p" +
"rotocol, urlQueryParams.host, urlQueryParams.path)) : null,\r\n                 " +
"   hostDocumentTitle: decodeURIComponent(decodeURIComponent(urlQueryParams.docu" +
"mentTitle)),\r\n                    preferContextUser: true\r\n                });" +
"\r\n\r\n            chatSession.subscribeViewModel(chatSessionViewModel);\r\n        " +
"    chatSessionViewModel.init().then(function () {\r\n                ko.applyBin" +
"dings(chatSessionViewModel, document.body);\r\n            });\r\n        });\r\n    " +
"</script>\r\n    <link");

WriteAttribute("href", Tuple.Create(" href=\"", 7108), Tuple.Create("\"", 7168)
, Tuple.Create(Tuple.Create("", 7115), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/chat-session.css?ver=" + ver)
, 7115), false)
);

WriteLiteral(" rel=\"stylesheet\"");

WriteLiteral(" type=\"text/css\"");

WriteLiteral(" />\r\n    <link");

WriteAttribute("href", Tuple.Create(" href=\"", 7216), Tuple.Create("\"", 7275)
, Tuple.Create(Tuple.Create("", 7223), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/chat-widget.css?ver=" + ver)
, 7223), false)
);

WriteLiteral(" rel=\"stylesheet\"");

WriteLiteral(" type=\"text/css\"");

WriteLiteral(" />\r\n\r\n\r\n    <script>\r\n");

#line 179 "..\..\Views\Chat\ChatGuestSession.cshtml"
          
            switch (System.Threading.Thread.CurrentThread.CurrentCulture.Name)
            {
                case "cs-CZ":
                    {

#line default
#line hidden
WriteLiteral("                    ");

WriteLiteral("var Localization_Chat_JustWriting = \"právě píše\";\r\n");

#line 183 "..\..\Views\Chat\ChatGuestSession.cshtml"
                        break;
                    }
                case "sk-SK":
                    {

#line default
#line hidden
WriteLiteral("                    ");

WriteLiteral("var Localization_Chat_JustWriting = \"práve píše\";\r\n");

#line 186 "..\..\Views\Chat\ChatGuestSession.cshtml"
                        break;
                    }
                case "de-DE":
                    {

#line default
#line hidden
WriteLiteral("                    ");

WriteLiteral("var Localization_Chat_JustWriting = \"nur schreiben\";\r\n");

#line 189 "..\..\Views\Chat\ChatGuestSession.cshtml"
                        break;
                    }
                default:
                    {

#line default
#line hidden
WriteLiteral("                    ");

WriteLiteral("var Localization_Chat_JustWriting = \"just writing\";\r\n");

#line 192 "..\..\Views\Chat\ChatGuestSession.cshtml"
                        break;
                    }
            }

#line default
#line hidden
WriteLiteral("\r\n    </script>\r\n    <style>\r\n        .chat-all {\r\n");

#line 197 "..\..\Views\Chat\ChatGuestSession.cshtml"
              
                
#line default
#line hidden
WriteLiteral("            ");

#line 198 "..\..\Views\Chat\ChatGuestSession.cshtml"
       Write(GetMainFlexDirection(Model.Position));

#line default
#line hidden
WriteLiteral("\r\n        }\r\n\r\n        .chat-all-content {\r\n            height: calc(100% - ");

#line 202 "..\..\Views\Chat\ChatGuestSession.cshtml"
                              
                                
#line default
#line hidden
#line 202 "..\..\Views\Chat\ChatGuestSession.cshtml"
                           Write(Model.Position.IsBottom() ? GetHeaderContainerHeight(Model.Position, mobileDeviceRequest) : "0px");

#line default
#line hidden
WriteLiteral(");\r\n            order: ");

#line 203 "..\..\Views\Chat\ChatGuestSession.cshtml"
              
                
#line default
#line hidden
#line 203 "..\..\Views\Chat\ChatGuestSession.cshtml"
           Write(Model.Position != ChatProfilePositionEnum.LeftBottom ? "1" : "0");

#line default
#line hidden
WriteLiteral(";\r\n        }\r\n\r\n");

#line 206 "..\..\Views\Chat\ChatGuestSession.cshtml"
          
            if (mobileDeviceRequest)
            {

#line default
#line hidden
WriteLiteral("            ");

WriteLiteral("\r\n            .chat-all-content .chat-messages-send-container3 > button {\r\n       " +
"         height: 4.1em;\r\n            }\r\n            ");

WriteLiteral("\r\n");

#line 212 "..\..\Views\Chat\ChatGuestSession.cshtml"
            }
            

#line default
#line hidden
WriteLiteral("\r\n        .chat-all-header {\r\n            order: ");

#line 214 "..\..\Views\Chat\ChatGuestSession.cshtml"
              
                
#line default
#line hidden
#line 214 "..\..\Views\Chat\ChatGuestSession.cshtml"
           Write(Model.Position != ChatProfilePositionEnum.LeftBottom ? "0" : "1");

#line default
#line hidden
WriteLiteral(";\r\n");

#line 215 "..\..\Views\Chat\ChatGuestSession.cshtml"
          
            WriteLiteral("            ");

#line default
#line hidden
#line 216 "..\..\Views\Chat\ChatGuestSession.cshtml"
       Write(SetHeaderContainerSize(Model.Position));

#line default
#line hidden
WriteLiteral("\r\n");

#line 217 "..\..\Views\Chat\ChatGuestSession.cshtml"
          
            WriteLiteral("            ");

#line default
#line hidden
#line 218 "..\..\Views\Chat\ChatGuestSession.cshtml"
       Write(SetHeaderContainerPadding(Model.Position));

#line default
#line hidden
WriteLiteral("\r\n");

#line 219 "..\..\Views\Chat\ChatGuestSession.cshtml"
          
            WriteLiteral("            ");

#line default
#line hidden
#line 220 "..\..\Views\Chat\ChatGuestSession.cshtml"
       Write(GetHeaderFlexDirection(Model.Position));

#line default
#line hidden
WriteLiteral("\r\n            background-color: ");

#line 221 "..\..\Views\Chat\ChatGuestSession.cshtml"
                         Write(Model.BackgroundColor);

#line default
#line hidden
WriteLiteral(";\r\n        }\r\n\r\n        .guest-header-toolbox {\r\n");

#line 224 "..\..\Views\Chat\ChatGuestSession.cshtml"
          
            WriteLiteral("            ");

#line default
#line hidden
#line 225 "..\..\Views\Chat\ChatGuestSession.cshtml"
       Write(GetHeaderFlexDirection(Model.Position));

#line default
#line hidden
WriteLiteral("\r\n");

#line 226 "..\..\Views\Chat\ChatGuestSession.cshtml"
          
            WriteLiteral("            ");

#line default
#line hidden
#line 227 "..\..\Views\Chat\ChatGuestSession.cshtml"
       Write(GetHeaderToolboxSize(Model.Position));

#line default
#line hidden
WriteLiteral("\r\n        }\r\n\r\n        .guest-header-toolbox > a {\r\n        color: ");

#line 231 "..\..\Views\Chat\ChatGuestSession.cshtml"
          Write(Model.FontColor);

#line default
#line hidden
WriteLiteral(";\r\n        }\r\n\r\n        .guest-header-toolbox-minimize {\r\n        order: ");

#line 234 "..\..\Views\Chat\ChatGuestSession.cshtml"
          
            Write(Model.Position.IsBottom() ? "0" : "1");

#line default
#line hidden
WriteLiteral(";\r\n");

#line 235 "..\..\Views\Chat\ChatGuestSession.cshtml"
              
                if (Request.Browser.Browser == "Safari")
                {

#line default
#line hidden
WriteLiteral("                ");

WriteLiteral("position: relative;\r\n");

#line 238 "..\..\Views\Chat\ChatGuestSession.cshtml"
                    if (Model.Position.IsBottom())
                    {

#line default
#line hidden
WriteLiteral("                    ");

WriteLiteral("top: 50%; transform: translateY(6px);\r\n");

#line 240 "..\..\Views\Chat\ChatGuestSession.cshtml"
                    }
                    else
                    {

#line default
#line hidden
WriteLiteral("                    ");

WriteLiteral("left: 50%; transform: translateX(0px);\r\n");

#line 243 "..\..\Views\Chat\ChatGuestSession.cshtml"
                    }
                }
                

#line default
#line hidden
WriteLiteral("        }\r\n\r\n        .guest-header-toolbox-close {\r\n            order: ");

#line 249 "..\..\Views\Chat\ChatGuestSession.cshtml"
              
                Write(Model.Position.IsBottom() ? "1" : "0");

#line default
#line hidden
WriteLiteral(";\r\n");

#line 250 "..\..\Views\Chat\ChatGuestSession.cshtml"
              
                if (Request.Browser.Browser == "Safari")
                {

#line default
#line hidden
WriteLiteral("                ");

WriteLiteral("position: relative;\r\n");

#line 252 "..\..\Views\Chat\ChatGuestSession.cshtml"
                    if (Model.Position.IsBottom())
                    {

#line default
#line hidden
WriteLiteral("                    ");

WriteLiteral("top: 50%; transform: translateY(6px);\r\n");

#line 254 "..\..\Views\Chat\ChatGuestSession.cshtml"
                    }
                    else
                    {

#line default
#line hidden
WriteLiteral("                    ");

WriteLiteral("left: 50%; transform: translateX(0px);\r\n");

#line 257 "..\..\Views\Chat\ChatGuestSession.cshtml"
                    }
                }
            

#line default
#line hidden
WriteLiteral("        }\r\n\r\n        .guest-header-title {\r\n");

#line 261 "..\..\Views\Chat\ChatGuestSession.cshtml"
          
            WriteLiteral("            ");

#line default
#line hidden
#line 262 "..\..\Views\Chat\ChatGuestSession.cshtml"
       Write(GetRQGuestHeaderTitleParams(Model.Position, mobileDeviceRequest));

#line default
#line hidden
WriteLiteral("\r\n        }\r\n\r\n        .chat-profile-button\r\n        {\r\n            background-" +
"color: ");

#line 267 "..\..\Views\Chat\ChatGuestSession.cshtml"
           Write(Model.ButtonBackgroundColor);

#line default
#line hidden
WriteLiteral(";\r\n            color: ");

#line 268 "..\..\Views\Chat\ChatGuestSession.cshtml"
              Write(Model.ButtonColor);

#line default
#line hidden
WriteLiteral(";\r\n        }\r\n\r\n        body {\r\n            font-size: ");

#line 271 "..\..\Views\Chat\ChatGuestSession.cshtml"
                  Write(GetFontSize(Model.WidgetSize, mobileDeviceRequest));

#line default
#line hidden
WriteLiteral(";\r\n            margin: 0px;\r\n            height: 100vh;\r\n        }\r\n\r\n        body" +
" > div:first-child {\r\n            height: 100%;\r\n        }\r\n\r\n        form.chat" +
"-form textarea,\r\n        form.chat-form input[type=text],\r\n        form.chat-" +
"form input[type=number],\r\n        form.chat-form input[type=email],\r\n       " +
" form.chat-form input[type=tel],\r\n        form.chat-messages-send-form textar" +
"ea,\r\n        form.chat-messages-send-form input[type=text],\r\n        form.ch" +
"at-messages-send-form input[type=number],\r\n        form.chat-messages-send-fo" +
"rm input[type=email],\r\n        form.chat-messages-send-form input[type=tel] {" +
"\r\n            font-size: ");

#line 288 "..\..\Views\Chat\ChatGuestSession.cshtml"
                  Write(GetInputFontSize(Model.WidgetSize, mobileDeviceRequest));

#line default
#line hidden
WriteLiteral(";\r\n        }\r\n\r\n        form.chat-form {\r\n            border: 0px none;\r\n     " +
"       background-color: rgba(0, 0, 0, 0);\r\n            margin-top: 0px;\r\n     " +
"       margin-bottom: 0px;\r\n        }\r\n    </style>\r\n");

});

WriteLiteral("\r\n");

#line 301 "..\..\Views\Chat\ChatGuestSession.cshtml"

#line default
#line hidden
WriteLiteral("\r\n");

    } finally {
  System.Threading.Thread.CurrentThread.CurrentUICulture = appCulture; 
    }
}
}
}
#pragma warning restore 1591

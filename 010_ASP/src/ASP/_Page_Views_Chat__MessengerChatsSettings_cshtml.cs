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
    
    #line 1 "..\..\Views\_t_13302a7a18572ada0909\Chat\_MessengerChatsSettings.cshtml"
    
    
    #line default
    #line hidden
    
    #line 2 "..\..\Views\Chat\_MessengerChatsSettings.cshtml"
    
    #line default
    #line hidden
    using RequestorWebMVC;
    
    #line 3 "..\..\Views\Chat\_MessengerChatsSettings.cshtml"
    
    #line default
    #line hidden
    
    #line 4 "..\..\Views\Chat\_MessengerChatsSettings.cshtml"
    
    #line default
    #line hidden
    using RequestorWebMVC.Models;
    
    #line 5 "..\..\Views\Chat\_MessengerChatsSettings.cshtml"
    
    #line default
    #line hidden
    
    #line 6 "..\..\Views\Chat\_MessengerChatsSettings.cshtml"
    
    #line default
    #line hidden
    
    #line 7 "..\..\Views\Chat\_MessengerChatsSettings.cshtml"
    using LocalResources;
    
    #line default
    #line hidden
    using Requestor.Application.Core.Chat;
    using Requestor.Application.Core.Config;
    
    #line 8 "..\..\Views\Chat\_MessengerChatsSettings.cshtml"
    
    #line default
    #line hidden
    using RequestorWebMVC.Models.Administration;
    
    #line 9 "..\..\Views\Chat\_MessengerChatsSettings.cshtml"
    
    #line default
    #line hidden
    using Requestor.Application.Core;
    
    #line 10 "..\..\Views\Chat\_MessengerChatsSettings.cshtml"
    
    #line default
    #line hidden
    
    #line 11 "..\..\Views\Chat\_MessengerChatsSettings.cshtml"
    
    #line default
    #line hidden
    using Requestor.Domain.Model;
    using Resources;
    using Requestor.Domain.Enumerations;
    
    
    #line 2 "..\..\Views\Chat\_MessengerChatsSettings.cshtml"
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Chat/_MessengerChatsSettings.cshtml")]
    public class _Page_Views_Chat__MessengerChatsSettings_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.ChatMessengerModel> {
        
#line hidden
        #line 2 "..\..\Views\Chat\_MessengerChatsSettings.cshtml"
        
#line default
#line hidden
        
        public _Page_Views_Chat__MessengerChatsSettings_cshtml() {
        }
        
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
        
        [System.Diagnostics.DebuggerHiddenAttribute()]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void Execute() {
            WriteLiteral("<div");

WriteLiteral(" id=\"dialog-messengerSettings\"");

WriteAttribute("title", Tuple.Create(" title=\"", 129), Tuple.Create("\"", 186)
            
            #line 13 "..\..\Views\Chat\_MessengerChatsSettings.cshtml"
, Tuple.Create(Tuple.Create("", 137), Tuple.Create<System.Object, System.Int32>(LocalResources.Chat._Messenger.MessengerSettings
            
            #line default
            #line hidden
, 137), false)
);

WriteLiteral(" class=\"hidden\"");

WriteLiteral(" style=\"min-width: 300px;\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\'loading-32\'");

WriteLiteral(" style=\"display: none;\"");

WriteLiteral("></div>\r\n    <div");

WriteLiteral(" style=\"padding: 10px; min-height: 100px; max-height: 300px; overflow: auto;\"" +
"");

WriteLiteral(" class=\"control-round-box\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"col-md-offset-1 col-md-10\"");

WriteLiteral(">\r\n");

WriteLiteral("            ");

            
            #line 17 "..\..\Views\Chat\_MessengerChatsSettings.cshtml"
       Write(Html.CheckBoxFor(m => m.NotMinimization, new { @id = "messengerMinimization" }));
            
            #line default
            #line hidden
WriteLiteral("\r\n            <label");

WriteLiteral(" class=\"control-label\"");

WriteLiteral(" for=\"messengerMinimization\"");

WriteLiteral(">\r\n");

WriteLiteral("                ");

            
            #line 19 "..\..\Views\Chat\_MessengerChatsSettings.cshtml"
           Write(LocalResources.Chat._Messenger.AlwaysOpenNewMessages);
            
            #line default
            #line hidden
WriteLiteral("\r\n            </label>\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"col-md-offset-1 col-md-10\"");

WriteLiteral(">\r\n");

WriteLiteral("            ");

            
            #line 22 "..\..\Views\Chat\_MessengerChatsSettings.cshtml"
       Write(Html.CheckBoxFor(m => m.Sounds, new { @id = "messengerSounds" }));
            
            #line default
            #line hidden
WriteLiteral("\r\n            <label");

WriteLiteral(" class=\"control-label\"");

WriteLiteral(" for=\"messengerSounds\"");

WriteLiteral(">\r\n");

WriteLiteral("                ");

            
            #line 24 "..\..\Views\Chat\_MessengerChatsSettings.cshtml"
           Write(LocalResources.Chat._Messenger.Sounds);
            
            #line default
            #line hidden
WriteLiteral("\r\n            </label>\r\n        </div>\r\n    </div>\r\n</div>\r\n\r\n");

            
            #line 29 "..\..\Views\Chat\_MessengerChatsSettings.cshtml"
  
    if (Model.Sounds)
    {
    
            
            #line default
            #line hidden
WriteLiteral("    <audio");

WriteLiteral(" id=\"chatMessengerSound\"");

WriteAttribute("src", Tuple.Create(" src=\"", 1091), Tuple.Create("\"", 1124)
            
            #line 32 "..\..\Views\Chat\_MessengerChatsSettings.cshtml"
, Tuple.Create(Tuple.Create("", 1097), Tuple.Create<System.Object, System.Int32>(Href("~/Sounds/chat_messenger.mp3")
            
            #line default
            #line hidden
, 1097), false)
);

WriteLiteral(" typeof=\"audio/mpeg\"");

WriteLiteral("></audio>\r\n");

            
            #line 33 "..\..\Views\Chat\_MessengerChatsSettings.cshtml"
    }

            
            #line default
            #line hidden
WriteLiteral("\r\n<input");

WriteLiteral(" id=\"chatMessengerMinimization\"");

WriteAttribute("value", Tuple.Create(" value=\"", 1198), Tuple.Create("\"", 1244)
, Tuple.Create(Tuple.Create("", 1206), Tuple.Create<System.Object, System.Int32>((!Model.NotMinimization).ToString()
, 1206), false)
);

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" />\r\n<input");

WriteLiteral(" id=\"chatMessengerMessageReceivedNotification\"");

WriteAttribute("value", Tuple.Create(" value=\"", 1316), Tuple.Create("\"", 1369)
, Tuple.Create(Tuple.Create("", 1324), Tuple.Create<System.Object, System.Int32>(Model.MessageReceivedNotification.ToString()
, 1324), false)
);

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" />\r\n<input");

WriteLiteral(" id=\"chatMessengerAutoAwayTimeoutSec\"");

WriteAttribute("value", Tuple.Create(" value=\"", 1432), Tuple.Create("\"", 1502)
, Tuple.Create(Tuple.Create("", 1440), Tuple.Create<System.Object, System.Int32>(Requestor.Application.Core.Config.RequestorConfig.loadedConfig.ChatMessenger.AutoAwayTimeoutSec
, 1440), false)
);

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" />\r\n");

        }
    }
}
#pragma warning restore 1591

namespace ASP {
    using System;
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Net.Http;
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.Helpers;
    using System.Web.Http;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Profile;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.WebPages;
    using System.Web.WebPages.Html;
    using global::RequestorWebMVC;
    
    #line 1 "..\..\Views\Shared\_SignalRConnection.cshtml"
    using global::Requestor.Application.Core.Config;
    
    #line default
    #line hidden
    
    #line 2 "..\..\Views\Shared\_SignalRConnection.cshtml"
    using global::Requestor.Application.Core.Users;
    
    #line default
    #line hidden
    
    #line 3 "..\..\Views\Shared\_SignalRConnection.cshtml"
    using global::Requestor.Application.Interfaces;
    
    #line default
    #line hidden
    
    #line 4 "..\..\Views\Shared\_SignalRConnection.cshtml"
    using global::Requestor.Domain.Enumerations;
    
    #line default
    #line hidden
    
    #line 5 "..\..\Views\Shared\_SignalRConnection.cshtml"
    using global::Requestor.Domain.Model;
    using global::Requestor.Domain.Model.Enumerations;
    
    #line default
    #line hidden
    
    #line 6 "..\..\Views\Shared\_SignalRConnection.cshtml"
    using global::Requestor.Domain.Model.Entities;
    
    #line default
    #line hidden
    
    #line 7 "..\..\Views\Shared\_SignalRConnection.cshtml"
    using global::Requestor.IoC;
    
    #line default
    #line hidden
    
    #line 8 "..\..\Views\Shared\_SignalRConnection.cshtml"
    using global::RequestorWebMVC.Views.Call;
    
    #line default
    #line hidden
    
    #line 9 "..\..\Views\Shared\_SignalRConnection.cshtml"
    using global::RequestorWebMVC.Views.Chat;
    
    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Shared/_SignalRConnection.cshtml")]
    public partial class _Page_Views_Shared__SignalRConnection_cshtml : System.Web.Mvc.WebViewPage<dynamic> {
        
        #line hidden


#line 33 "..\..\Views\Shared\_SignalRConnection.cshtml"
          
    public bool IsNewCallWebNotificationAvailable(string userProviderKey)
    {
        IUserDetailService userDetailService = IoCWorker.Resolve<IUserDetailService>();
        List<UserWebNotification> userWebNotifications = userDetailService.GetUserWebNotifications(userProviderKey);
        return userWebNotifications
            .SingleOrDefault(wn => wn.NotificationResource == WebNotificationResourceEnum.NewCall)
            ?.Send ?? false;
    }

#line default
#line hidden

        public _Page_Views_Shared__SignalRConnection_cshtml() {
        }
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        public override void Execute() {
WriteLiteral("\r\n");

            
            #line 3 "..\..\Views\Shared\_SignalRConnection.cshtml"
  
    string jsVerQs = global::RequestorWebMVC.App_Start.Version._Current.VersionQueryString;
    MembershipUserR user = this.Model as MembershipUserR;

#line default
#line hidden
WriteLiteral("\r\n\r\n");

WriteLiteral("\r\n<script");

WriteAttribute("src", Tuple.Create(" src=\"", 768), Tuple.Create("\"", 841)
, Tuple.Create(Tuple.Create("", 774), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/functions-SignalRConnection.js?ver=" + jsVerQs)
, 774), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script>\r\n");

            
            #line 12 "..\..\Views\Shared\_SignalRConnection.cshtml"
    if (!RequestorConfig.loadedConfig.SignalR.DisableChatHub)
    {
            
            #line default
            #line hidden
            
            #line 12 "..\..\Views\Shared\_SignalRConnection.cshtml"
                          
        if (ChatHelp.AnyInternalChat(user))
        {

#line default
#line hidden
            
            #line 15 "..\..\Views\Shared\_SignalRConnection.cshtml"
Html.RenderPartial("~/Views/Chat/_InternalChatsHeadScripts.cshtml", ChatHelp.GetInternalChatModels(this.Request));

            
            #line default
            #line hidden
            
            #line 15 "..\..\Views\Shared\_SignalRConnection.cshtml"
                                                                                                                  
        }
    }

#line default
#line hidden
WriteLiteral("    \r\n<script>\r\n    \'use strict\';\r\n    var SIGNALR_REPEAT_TIMEOUT = ");

            
            #line 20 "..\..\Views\Shared\_SignalRConnection.cshtml"
                             Write(RequestorConfig.loadedConfig.SignalR.RepeatTimeout);

            
            #line default
            #line hidden
WriteLiteral(";\r\n\r\n    $(function () {\r\n");

            
            #line 23 "..\..\Views\Shared\_SignalRConnection.cshtml"
         if (user != null)
        {
            
            #line default
            #line hidden
WriteLiteral("            ");

WriteLiteral("var userProviderKey = \'");

            
            #line 25 "..\..\Views\Shared\_SignalRConnection.cshtml"
                                Write(user.UserProviderKey);

            
            #line default
            #line hidden
WriteLiteral("\';\r\n");

            
            #line 26 "..\..\Views\Shared\_SignalRConnection.cshtml"
        }
        else
        {
            
            #line default
            #line hidden
WriteLiteral("            ");

WriteLiteral("var userProviderKey = chatUtils.getGuestProviderKey();\r\n");

            
            #line 29 "..\..\Views\Shared\_SignalRConnection.cshtml"
        }

            
            #line default
            #line hidden
WriteLiteral("\r\n        var queryParameters = urlUtils.getQueryParameters();\r\n");

            
            #line 31 "..\..\Views\Shared\_SignalRConnection.cshtml"
         if (!RequestorConfig.loadedConfig.SignalR.DisableCallHub && CallHelper.IsFENROMEXAvailable(user))
        {
            
            #line default
            #line hidden
WriteLiteral("        ");

WriteLiteral(@"
        var callSummaryViewModel = typeof callSummary !== 'undefined' ? new CallSummaryViewModel(queryParameters.UniqueId, {
            isNewCallWebNotificationAvailable: '");

            
            #line 35 "..\..\Views\Shared\_SignalRConnection.cshtml"
                                          Write(IsNewCallWebNotificationAvailable(user.UserProviderKey));

            
            #line default
            #line hidden
WriteLiteral("\' === \'True\',\r\n            isFENROMEX_API_Available: \'");

            
            #line 36 "..\..\Views\Shared\_SignalRConnection.cshtml"
                                Write(!string.IsNullOrEmpty(FENROMEXConfig.loadedConfig.LineHooks.SingleOrDefault(lh => lh.Value.UserProviderKey == user.UserProviderKey).Value?.Password));

            
            #line default
            #line hidden
WriteLiteral(@"' === 'True'
        }) : null;

        if (callSummaryViewModel)
            callMainboard.subscribeViewModel(callSummaryViewModel);
        ");

WriteLiteral("    \r\n");

            
            #line 41 "..\..\Views\Shared\_SignalRConnection.cshtml"
        }

            
            #line default
            #line hidden
WriteLiteral("\r\n        var promises = [];\r\n\r\n");

            
            #line 45 "..\..\Views\Shared\_SignalRConnection.cshtml"
         if (!RequestorConfig.loadedConfig.SignalR.DisableChatHub)
        {
            
            #line default
            #line hidden
WriteLiteral("            ");

WriteLiteral("\r\n            var sessionId = queryParameters.SessionId ? queryParameters.SessionId : " +
"null;\r\n            var operatorMode =  ");

            
            #line 47 "..\..\Views\Shared\_SignalRConnection.cshtml"
                            Write(user != null && user.IsOperator ? "true" : "false");

            
            #line default
            #line hidden
WriteLiteral(@";
            var chatSummaryViewModel = new ChatSummaryViewModel(userProviderKey, operatorMode, sessionId,
            operatorMode && (typeof chatMessenger === 'undefined' || !chatMessenger.loadMessengerFragmentIsMaximized('messengerContent_messengerButton')),
            !window.chatDashboard);
            chatMainboard.subscribeViewModel(chatSummaryViewModel);
            ");

WriteLiteral("\r\n");

            
            #line 54 "..\..\Views\Shared\_SignalRConnection.cshtml"
            
            
            #line default
            #line hidden
            
            #line 54 "..\..\Views\Shared\_SignalRConnection.cshtml"
             if (ChatHelp.ChatMessengerAvailable(user))
            {
            
            #line default
            #line hidden
WriteLiteral("            ");

WriteLiteral(@"
            if (typeof chatMessenger !== ""undefined"")
                chatMessenger.subscribeViewModel(chatSummaryViewModel);

            let $chatMessengerTemplates = $('#chatMessengerTemplates');
            if ($chatMessengerTemplates.length === 1) {
                promises.push(
                    new Promise(function (resolve, reject) {
                        $chatMessengerTemplates.load(RQ_URL + '/Chat/ChatMessengerTemplates/?ver=");

            
            #line 63 "..\..\Views\Shared\_SignalRConnection.cshtml"
                                                                                                     Write(jsVerQs);

            
            #line default
            #line hidden
WriteLiteral("&lng=");

            
            #line 63 "..\..\Views\Shared\_SignalRConnection.cshtml"
                                                                                                                  Write(user.Language);

            
            #line default
            #line hidden
WriteLiteral(@"', function (response, status, xhr) {
                            if (status === ""success"")
                                resolve();
                            else
                                reject();
                        });
                    })
                );
            }
            ");

WriteLiteral("\r\n");

            
            #line 73 "..\..\Views\Shared\_SignalRConnection.cshtml"
            }

            
            #line default
            #line hidden
            
            #line 73 "..\..\Views\Shared\_SignalRConnection.cshtml"
             if (ChatHelp.AnyInternalChat(user))
            {
            
            #line default
            #line hidden
WriteLiteral("                ");

WriteLiteral(@"
                window.addEventListener('message', function (e) {
                    if (e.data.terminate === true) {
                        location.reload();
                    }
                });

                promises.push(
                    new Promise(function (resolve, reject) {
                        $.getJSON(RQ_URL + ""/Chat/GetAllInternalChatProfiles"").done(function (chatProfiles) {
                            var internalChatSessionViewModels = [];
                            if (Array.isArray(chatProfiles) && chatProfiles.length > 0) {
                                for (var i = 0; i < chatProfiles.length; i++) {
                                    var chatSessionViewModel = new ChatSessionViewModel(
                                        userProviderKey,
                                        chatUtils.getSessionStorage(chatProfiles[i].Key).id, null,
                                        {
                                            chatProfileKey: chatProfiles[i].Key,
                                            freeMode:");

WriteLiteral(@" window.location.protocol.startsWith(""file""),
                                            hostUrl: decodeURIComponent('{0}{1}'.format(window.location.origin, window.location.pathname)),
                                            hostDocumentTitle: decodeURIComponent(document.title)
                                        }, chatProfiles[i]);

                                    internalChatSessionViewModels.push(chatSessionViewModel);
                                    chatSession.subscribeViewModel(chatSessionViewModel);
                                    ko.applyBindings(chatSessionViewModel, document.getElementById('internalChatWidget_' + chatProfiles[i].Key));
                                }

                                chatSummaryViewModel.init(internalChatSessionViewModels).then(function (initResult) {
                                    resolve({
                                        initCallback: function () {
                                            initResult.initCallback();
                                            internalChatSessionViewModels.forEach(function (internalChatSessionViewModel) {
                                                internalChatSessionViewModel" +
                    ".init(null, chatSummaryViewModel.getChatHub());\r\n                                            });\r\n                                        },\r\n                                        queryString: initResult.queryString\r\n                                    });\r\n                                });\r\n                            } else {\r\n                                resolve(chatSummaryViewModel.init());\r\n                            }\r\n                        }).fail(function () {\r\n                            resolve(chatSummaryViewModel.init());\r\n                        });\r\n                    })\r\n                );\r\n                ");

WriteLiteral("\r\n");

            
            #line 98 "..\..\Views\Shared\_SignalRConnection.cshtml"
            }
            else
            {
            
            #line default
            #line hidden
WriteLiteral("                ");

WriteLiteral("promises.push(chatSummaryViewModel.init());\r\n");

            
            #line 101 "..\..\Views\Shared\_SignalRConnection.cshtml"
            }
        }

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 103 "..\..\Views\Shared\_SignalRConnection.cshtml"
         if (!RequestorConfig.loadedConfig.SignalR.DisableCallHub && CallHelper.IsFENROMEXAvailable(user))
        {
            
            #line default
            #line hidden
WriteLiteral("            ");

WriteLiteral(@"
            if (callSummaryViewModel) {
                promises.push(callSummaryViewModel.init());
            }
            ");

WriteLiteral("\r\n");

            
            #line 108 "..\..\Views\Shared\_SignalRConnection.cshtml"
        }

            
            #line default
            #line hidden
WriteLiteral("\r\n        var callbacks = [], queryStrings = [];\r\n        Promise.all(promises).the" +
"n(function (results) {\r\n            $(results).each(function (index, res) {\r\n " +
"               if (res) {\r\n                    callbacks.push(res.initCallback);\r" +
"\n                    queryStrings.push(res.queryString);\r\n                }\r" +
"\n            });\r\n\r\n");

            
            #line 118 "..\..\Views\Shared\_SignalRConnection.cshtml"
             if (!RequestorConfig.loadedConfig.SignalR.DisableChatHub)
            {
                
            
            #line default
            #line hidden
            
            #line 120 "..\..\Views\Shared\_SignalRConnection.cshtml"
                 if (user != null && user.IsOperator)
                { 
                
            #line default
            #line hidden
WriteLiteral("                ");

WriteLiteral("ko.applyBindings(chatSummaryViewModel, document.getElementById(\'chatActiveUs" +
"ers\'));\r\n");

            
            #line 122 "..\..\Views\Shared\_SignalRConnection.cshtml"
                    
                    
            #line default
            #line hidden
            
            #line 122 "..\..\Views\Shared\_SignalRConnection.cshtml"
                     if (ChatHelp.ChatMessengerAvailable(user))
                    { 
                    
            #line default
            #line hidden
WriteLiteral("                    ");

WriteLiteral(@"
                    let messengerContainerElement = document.getElementById('messengerContainer');
                    if (messengerContainerElement)
                        ko.applyBindings(chatSummaryViewModel, messengerContainerElement);
                    ");

WriteLiteral("\r\n");

            
            #line 127 "..\..\Views\Shared\_SignalRConnection.cshtml"
                    }
                }

            
            #line default
            #line hidden
            
            #line 128 "..\..\Views\Shared\_SignalRConnection.cshtml"
                 if (ChatHelp.AnyAvailableChatProfile(user, this.Request))
                {
            
            #line default
            #line hidden
WriteLiteral("                ");

WriteLiteral(@"
                ko.applyBindings(chatSummaryViewModel, document.getElementById('chatLink'));
                ko.applyBindings(chatSummaryViewModel, document.getElementById('chatCanReceiveNewGuests'));
                ko.applyBindings(chatSummaryViewModel, document.getElementById('divChatAlerts'));
                ");

WriteLiteral("\r\n");

            
            #line 133 "..\..\Views\Shared\_SignalRConnection.cshtml"
                }
            }

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");

            
            #line 136 "..\..\Views\Shared\_SignalRConnection.cshtml"
             if (!RequestorConfig.loadedConfig.SignalR.DisableCallHub && CallHelper.IsFENROMEXAvailable(user))
            {
            
            #line default
            #line hidden
WriteLiteral("                ");

WriteLiteral(@"
                if (callSummaryViewModel) {
                    ko.applyBindings(callSummaryViewModel, document.getElementById('divCallAlerts'));
                    ko.applyBindings(callSummaryViewModel, document.getElementById('dialog-callPanel'));
                    ko.applyBindings(callSummaryViewModel, document.getElementById('callSum'));
                    ko.applyBindings(callSummaryViewModel, document.getElementById('callLink'));
                    $(""[data-name='makeCall']"").each(function () {
                        ko.applyBindings(callSummaryViewModel, this);
                    });
                }
                ");

WriteLiteral("\r\n");

            
            #line 147 "..\..\Views\Shared\_SignalRConnection.cshtml"
            }

            
            #line default
            #line hidden
WriteLiteral(@"
            signalRConnection.startConnection(callbacks, queryStrings);
        }).catch(function (error) {
            console.error(error);
        });
     });
</script>
");

        }
    }
}
#pragma warning restore 1591

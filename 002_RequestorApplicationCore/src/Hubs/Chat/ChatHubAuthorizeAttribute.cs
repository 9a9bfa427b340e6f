using System;
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hubs;
using Requestor.Application.Core.Config;

namespace Requestor.Application.Core.Hubs.Chat
{
    public class ChatHubAuthorizeAttribute : Attribute, IAuthorizeHubConnection, IAuthorizeHubMethodInvocation
    {
        /// <summary>
        /// Some reference: https://www.hanselman.com/blog/mastering-signalr-security-posts-authorization-and-more
        /// </summary>
        public bool AuthorizeHubConnection(HubDescriptor hubDescriptor, IRequest request)
        {
            //check if chat is disabled by setting "disable_chathub" to true in Web.Config appSetting section 
            //we intentionally disable the chat feature because chat page and chat widget are loaded with ajax into the page at runtime
            //when an user switched from an account to another, there is no way to completely disconnect from the server and reconnect the chat
            //Solution: disable chathub and implement an alternative feature for chat
            return RequestorConfig.loadedConfig != null && !RequestorConfig.loadedConfig.SignalR.DisableChatHub;
            
        }


        /// <summary>
        /// Method calls get the same check as the connection, so existing connections stop working
        /// as soon as the setting turns chat off. If the configuration is not yet loaded, both
        /// connecting and calling are refused.
        /// </summary>
        public bool AuthorizeHubMethodInvocation(IHubIncomingInvokerContext hubIncomingInvokerContext, bool appliesToMethod)
        {
            //check if chat is disabled by setting "disable_chathub" to true in Web.Config appSetting section 
            //we intentionally disable the chat feature because chat page and chat widget are loaded with ajax into the page at runtime
            //when an user switched from an account to another, there is no way to completely disconnect from the server and reconnect the chat
            //Solution: disable chathub and implement an alternative feature for chat
            return RequestorConfig.loadedConfig != null && !RequestorConfig.loadedConfig.SignalR.DisableChatHub;
        }
    }
}

/*
 * Authorizes every hub method call solely on the global ChatMessengerEnabled setting, without
 * looking at the caller or the method.
 */
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hubs;
using Requestor.Application.Core.Config;

namespace Requestor.Application.Core.Hubs.Chat
{
    public class ChatMessengerAuthorizeAttribute : AuthorizeAttribute
    {
        public override bool AuthorizeHubMethodInvocation(IHubIncomingInvokerContext hubIncomingInvokerContext, bool appliesToMethod)
        {
            return RequestorConfig.loadedConfig.ChatMessenger.ChatMessengerEnabled;
        }
    }
}

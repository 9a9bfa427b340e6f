/*
 * Gates SignalR call hub access on the loaded configuration's DisableCallHub flag: connections and
 * each incoming method invocation are allowed only while that flag is false.
 */
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hubs;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Users;
using Requestor.Application.Security;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model;
using Requestor.IoC;
using System;

namespace Requestor.Application.Core.Hubs
{
    public class CallHubAuthorizeAttribute : Attribute, IAuthorizeHubConnection, IAuthorizeHubMethodInvocation
    {
        public bool AuthorizeHubConnection(HubDescriptor hubDescriptor, IRequest request)
        {
            // The null-conditional makes a missing configuration compare null == false, which is
            // false, so connections are refused.
            return RequestorConfig.loadedConfig?.SignalR.DisableCallHub == false;
        }
        public bool AuthorizeHubMethodInvocation(IHubIncomingInvokerContext hubIncomingInvokerContext, bool appliesToMethod)
        {
            return !RequestorConfig.loadedConfig.SignalR.DisableCallHub;
        }
    }
}

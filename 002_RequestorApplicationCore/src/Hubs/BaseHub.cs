/*
 * Finds the membership user behind the current SignalR connection, so derived hubs can key their
 * connection maps by that user's provider key. With Windows integrated authentication it maps the
 * identity name to an LDAP account. Otherwise it reads the provider key from the
 * forms-authentication ticket cookie.
 */
using System;
using Microsoft.AspNet.SignalR;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Users;
using Requestor.Domain.Model.Enumerations;
using System.Web.Security;
using Requestor.Application.Security;

namespace Requestor.Application.Core.Hubs
{
    public class BaseHub : Hub
    {
        protected MembershipUserR GetUser()
        {
            // Stays null when there is no context, no authenticated identity or no forms cookie.
            // The connection hooks in derived hubs then skip registration.
            MembershipUserR user = null;
            if (Context != null && Context.User != null && Context.User.Identity.IsAuthenticated)
            {
                if (RequestorConfig.loadedConfig.WindowsIntegratedAuthentication)
                {
                    var loginUser = Context.User.Identity.Name;
                    UserAccountStorageEnum userAccountStorage;
                    // LDAP is the only account storage accepted for Windows logins. If the Active
                    // Directory LDAP module is off, the call throws instead of returning null.
                    if (RequestorConfig.loadedConfig.AuthentificationModules.ActiveDirectoryLdap.Active)
                    {
                        userAccountStorage = UserAccountStorageEnum.LDAP;
                    }
                    else
                    {
                        throw new Exception("GetUser WindowsIntegratedAuthentication LDAP must be enabled.");
                    }
                    var domainLogin = new DomainUserName(loginUser);
                    user = MembershipR.GetUser(domainLogin, userAccountStorage);
                }
                else
                {
                    var cookieAuth = Context.Request.Cookies[FormsAuthentication.FormsCookieName];
                    if (cookieAuth != null)
                    {
                        var cookie = FormsAuthentication.Decrypt(cookieAuth.Value);
                        // The provider key is derived from the decrypted ticket's UserData.
                        user = MembershipR.GetUserByUserProviderKey(UserIdentityHelper.GetUserProviderKey(cookie.UserData));
                    }
                }
            }

            return user;
        }
    }
}

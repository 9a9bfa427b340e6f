/*
 * Maps the authenticated principal of a Web API request to a MembershipUserR. It returns null when
 * there is no context, no principal, or an unauthenticated identity.
 */
using System;
using System.Security.Principal;
using System.Web.Http.Controllers;
using Requestor.Domain.Model.Enumerations;
using Requestor.Application.Core.Users;
using Requestor.Application.Core.Config;
using Requestor.Application.Security;

namespace RequestorWebMVC.Controllers.API.BasicAuthentication
{
    public static class RequestContextApiUser
    {
        public static MembershipUserR GetUser(HttpRequestContext context)
        {
            MembershipUserR user = null;
            if (context != null && context.Principal != null)
            {
                IPrincipal principal = context.Principal;
                if (principal.Identity.IsAuthenticated)
                {
                    string userName = principal.Identity.Name;
                    UserAccountStorageEnum storage;
                    if (userName.Contains("\\") && (RequestorConfig.loadedConfig.AuthentificationModules.ActiveDirectoryLdap.Active || RequestorConfig.loadedConfig.AuthentificationModules.ActiveDirectoryGlobalCatalog.Active))
                    {
                        if (RequestorConfig.loadedConfig.AuthentificationModules.ActiveDirectoryLdap.Active)
                            storage = UserAccountStorageEnum.LDAP;
                        else
                            storage = UserAccountStorageEnum.LDAP;
                    }
                    else if (RequestorConfig.loadedConfig.AuthentificationModules.Sql.Active)
                        storage = UserAccountStorageEnum.SQL;
                    else
                        throw new Exception("BaseApiController GetUser() ERROR, cannot identify user storage.");

                    user = MembershipR.GetUser(new DomainUserName(userName), storage);
                }
            }
            return user;
        }
    }
}

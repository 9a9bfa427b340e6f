 using Requestor.Application.Core.Config;
using Requestor.Application.Core.Users;
using Requestor.Application.Security;
using Requestor.Domain.Model.Enumerations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;

namespace RequestorWebMVC.Controllers.OData.BasicAuthentication
{
    /// <summary>
    /// Lets only administrators into the OData feed. Every failed check returns null, which the
    /// base attribute turns into a 401.
    /// </summary>
    public class IdentityBasicAuthenticationAttribute : BasicAuthenticationAttribute
    {
        protected override async Task<IPrincipal> AuthenticateAsync(string userName, string password, CancellationToken cancellationToken)
        {
            // This is only a starting value. It is overwritten by the store that was last asked to
            // validate.
            UserAccountStorageEnum userAccountStorage = UserAccountStorageEnum.LDAP;
            cancellationToken.ThrowIfCancellationRequested();
            bool isValidUserName = false;

            bool reat = false;
            int count = 0;
            // Any exception from a store retries the whole check, up to 10 attempts, one second
            // apart. Thread.Sleep blocks the request thread for those waits.
            do
            {
                count++;
                reat = false; // Inici, reintents

                try
                {
                    if (userName.Contains('\\'))
                    {
                        if (RequestorConfig.loadedConfig.AuthentificationModules.ActiveDirectoryLdap.Active)
                        {
                            isValidUserName = MembershipR.ValidateUser(userName, password, UserAccountStorageEnum.LDAP, false);
                            userAccountStorage = UserAccountStorageEnum.LDAP;
                        }
                        else if (RequestorConfig.loadedConfig.AuthentificationModules.ActiveDirectoryGlobalCatalog.Active)
                        {
                            isValidUserName = MembershipR.ValidateUser(userName, password, UserAccountStorageEnum.LDAP, false);
                            userAccountStorage = UserAccountStorageEnum.LDAP;
                        }
                    }

                    // SQL is the fallback when directory validation failed or was never tried.
                    if (!isValidUserName && RequestorConfig.loadedConfig.AuthentificationModules.Sql.Active)
                    {
                        isValidUserName = MembershipR.ValidateUser(userName, password, UserAccountStorageEnum.SQL, false);
                        userAccountStorage = UserAccountStorageEnum.SQL;
                    }
                }
                catch (Exception ex)
                {
                    reat = true; // Activa reintent
                    Thread.Sleep(1000); // Espera 1 segon
                }


            } while (count < 10 && reat);



            // if the user name or password are incorrect, we return null, the server will return a 401 status code
            if (!isValidUserName)
            {
                return null;
            }
            else
            {
                // we get the user data to see if it's an administrator
                var user = MembershipR.GetUser(new DomainUserName(userName), userAccountStorage);

                // GetUser reads from the store that accepted the password, so the admin flag comes
                // from the same account.
                if (user.IsAdministrator)
                {
                    // if it's an administrator we return a claims principal for that user
                    var claims = new List<Claim>()
                    {
                        new Claim(ClaimTypes.Name, userName)
                    };
                    // A non-empty authentication type makes the identity count as authenticated.
                    var authTypeName = "Basic";
                    var identity = new ClaimsIdentity(claims, authTypeName);
                    var principal = new ClaimsPrincipal(identity);

                    return principal; // User has been authenticated. return a new ClaimsPrincipal for that user
                }
                else
                {
                    // if its not an admnistrator we return null, the server will return a 401 status code
                    return null;
                }
            }
        }
    }
}

/*
 * Turns basic-auth credentials into a principal for the API. It validates them against the
 * configured user storage and caches each success in a static set for 30 minutes, so repeat
 * requests skip the membership call. It then builds a GenericIdentity whose name has the form
 * RequestContextApiUser expects. The basic-auth message handler calls CreatePrincipal under a
 * shared lock and assigns the result as the request principal.
 */
using System;
using System.Security.Principal;
using Requestor.Domain.Model.Enumerations;
using Requestor.Application.Core;
using Requestor.Application.Core.Users;
using Requestor.Application.Core.Config;
using Requestor.Application.Security;
using System.Net;
using System.Collections.Generic;
using System.Linq;

namespace RequestorWebMVC.Controllers.API.BasicAuthentication
{
    public class RequestorApiPrincipalProvider : IProvidePrincipal
    {
        private class ValidatedUser
        {
            public NetworkCredential Credential;
            public DateTime CreatedUtc;
        }
        private static HashSet<ValidatedUser> cache_ValidatedUsers = new HashSet<ValidatedUser>();

        /// <summary>
        /// Matches on user name, password and domain together. A match has its timestamp renewed,
        /// which restarts its 30-minute window; otherwise a new entry is added.
        /// </summary>
        public static void AddValidatedUserToCache(NetworkCredential nc)
        {
            var ah = cache_ValidatedUsers.FirstOrDefault(x => x.Credential.UserName == nc.UserName && x.Credential.Password == nc.Password && x.Credential.Domain == nc.Domain);
            if (ah == null)
            {
                cache_ValidatedUsers.Add(new ValidatedUser
                {
                    Credential = nc,
                    CreatedUtc = DateTime.UtcNow,
                });
            }
            else
                ah.CreatedUtc = DateTime.UtcNow;
        }

        private static bool IsUserValidated(NetworkCredential nc)
        {
            // When Windows-integrated client authentication is configured, every credential counts
            // as validated and no storage check runs.
            if (RequestorConfig.loadedConfig.ApiClientUsersHaveWindowsIntegratedAuthentication)
                return true;

            // An entry counts only while it is less than 30 minutes old: one created at minute 0
            // stops matching from minute 30, so the next request is validated afresh.
            return cache_ValidatedUsers.Any(x => x.Credential.UserName == nc.UserName && x.Credential.Password == nc.Password && x.Credential.Domain == nc.Domain && x.CreatedUtc.AddMinutes(30) > DateTime.UtcNow);
        }

        public IPrincipal CreatePrincipal(NetworkCredential nc)
        {
            if (!IsUserValidated(nc))
            {
                UserAccountStorageEnum uas;
                // If a domain is supplied, LDAP is chosen when either directory module is on.
                // Without a domain, LDAP is chosen only when SQL is off and either the LDAP module
                // has exactly one domain controller or the global catalog is on. Otherwise SQL is
                // used if active, and if not, the method throws.
                if (RequestorConfig.loadedConfig.AuthentificationModules.ActiveDirectoryLdap.Active && !string.IsNullOrEmpty(nc.Domain))
                    uas = UserAccountStorageEnum.LDAP;
                else if (RequestorConfig.loadedConfig.AuthentificationModules.ActiveDirectoryGlobalCatalog.Active && !string.IsNullOrEmpty(nc.Domain))
                    uas = UserAccountStorageEnum.LDAP;
                else if (RequestorConfig.loadedConfig.AuthentificationModules.ActiveDirectoryLdap.Active && string.IsNullOrEmpty(nc.Domain) && !RequestorConfig.loadedConfig.AuthentificationModules.Sql.Active && RequestorConfig.loadedConfig.AuthentificationModules.ActiveDirectoryLdap.DomainControllers.Count == 1)
                    uas = UserAccountStorageEnum.LDAP;
                else if (RequestorConfig.loadedConfig.AuthentificationModules.ActiveDirectoryGlobalCatalog.Active && string.IsNullOrEmpty(nc.Domain) && !RequestorConfig.loadedConfig.AuthentificationModules.Sql.Active)
                    uas = UserAccountStorageEnum.LDAP;
                else if (RequestorConfig.loadedConfig.AuthentificationModules.Sql.Active)
                    uas = UserAccountStorageEnum.SQL;
                else
                    throw new Exception("CreatePrincipal cannot recognize user storage.");

                string userName;
                if (!string.IsNullOrEmpty(nc.Domain) && !nc.UserName.Contains("\\"))
                    userName = $"{ nc.Domain}\\{nc.UserName}";
                else
                    userName = nc.UserName;

                // A failed check returns null and caches nothing, so the next request with the
                // same credentials is checked again.
                if (MembershipR.ValidateUser(userName, nc.Password, uas, false, null))
                    AddValidatedUserToCache(nc);
                else
                    return null;
            }

            string identityName;
            if (!string.IsNullOrEmpty(nc.Domain))
                identityName = $"{nc.Domain}\\{nc.UserName}";
            else
                identityName = nc.UserName;

            // The identity uses authentication type Basic and the single role User. Its name
            // carries the domain prefix, so RequestContextApiUser picks directory storage for it.
            var identity = new GenericIdentity(identityName, "Basic");
            var principal = new GenericPrincipal(identity, new[] { "User" });
            return principal;
        }
    }
}

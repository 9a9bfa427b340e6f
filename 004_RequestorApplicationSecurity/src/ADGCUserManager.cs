/*
 * Authenticates and looks up users against Active Directory through a global-catalog user store,
 * and mirrors them into the local user list. The connection string and credentials given to the
 * constructor live in the store, and the properties read them back from it. Find and FindByName
 * both query the directory first, then search Users by user name and domain. They create a local
 * record when none matches, or flag an existing one as stored in both AD and the internal
 * database.
 */
using Microsoft.AspNet.Identity;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Enumerations;
using System;
using System.Collections.Generic;
using System.DirectoryServices.AccountManagement;
using System.Linq;
using System.Text.RegularExpressions;

namespace Requestor.Application.Security
{
    public class ADGCUserManager : Microsoft.AspNet.Identity.UserManager<Domain.Model.Entities.User>, IUserManager
    {
        public string GCConnectionString { get { return ((ADGCUserStore)Store).GCConnectionString; } }
        public string GCUserName { get { return ((ADGCUserStore)Store).GCUserName; } }
        public string GCPassword { get { return ((ADGCUserStore)Store).GCPassword; } }
        public Dictionary<string, DomainController> DomainControllers { get { return ((ADUserStore)Store).DomainControllers; } }

        public ADGCUserManager(string gcConnectionString, string gcUserName, string gcPassword) : base(new ADGCUserStore(gcConnectionString, gcUserName, gcPassword)) 
        { 

        }
        /// <summary>
        /// Returns null when the directory rejects the credentials. On success, the directory user
        /// gets the requested name and domain and a null password hash before the local search, and
        /// the directory object, not the local match, is returned.
        /// </summary>
        public Domain.Model.Entities.User Find(DomainUserName dun, string password)
        {
            var s = Store as ADGCUserStore;
            var user = s.ValidateUserInAD(dun, password);
            if (user != null)
            {
                user.UserName = dun.UserName;
                user.PasswordHash = null;
                user.Domain = dun.Domain;

                var u = Users.FirstOrDefault(x => x.UserName == dun.UserName && x.Domain == user.Domain);

                if (u == null)
                {
                    Create(user);
                }
                else
                {
                    // The local record is rewritten only when its storage flag differs from the
                    // directory user's, so later logins leave an already flagged record alone.
                    if (u.AccountStorage != user.AccountStorage)
                    {
                        u.AccountStorage = UserAccountStorageEnum.AD | UserAccountStorageEnum.InternalDatabase;
                        this.Update(u);
                    }
                }
            }
            return user;
        }

        public Domain.Model.Entities.User FindByName(DomainUserName dun)
        {
            var s = Store as ADGCUserStore;
            // Waits synchronously on the store lookup, which takes the domain-qualified name.
            var user = s.FindByNameAsync(dun.GetUsernameWithDomain()).Result;
            if (user != null)
            {
                var u = Users.FirstOrDefault(x => x.UserName == dun.UserName && x.Domain == user.Domain);

                if (u == null)
                {
                    Create(user);
                }
                else
                {
                    // Unlike Find, an existing local record is always re-flagged and updated, and
                    // that local record is returned.
                    u.AccountStorage = UserAccountStorageEnum.AD | UserAccountStorageEnum.InternalDatabase;
                    this.Update(u);
                    return u;
                }

            }

            return user;
        }

        public IdentityResult AccessFailed(string userId)
        {
            var store = Store as ADGCUserStore;
            if (store == null)
            {
                return new IdentityResult(new[] { "Current UserStore doesn't implement ADGCUserStore" });
            }
            store.AccessFailedAsync(userId);
            return IdentityResult.Success;
        }

        public PrincipalContext GetADPrincipalContext(string connectionString, string userName = null, string password = null)
        {

            Regex gcRegex = new Regex("GC://[^/]*/", RegexOptions.IgnoreCase);
            Match match = gcRegex.Match(connectionString);
            string machineName = match.Value.Substring("GC://".Length).TrimEnd('/');
            string otherAttributes = connectionString.Substring(match.Value.Length).TrimEnd('/');

            userName = !String.IsNullOrEmpty(userName) ? userName : this.GCUserName;
            password = !String.IsNullOrEmpty(password) ? password : this.GCPassword;


            // Explicit credentials are used only when both a name and a password are present after
            // falling back to the GC ones; otherwise the context binds with the running process's
            // identity.
            if (!string.IsNullOrEmpty(userName) && !string.IsNullOrEmpty(password))
            {
                return new PrincipalContext(ContextType.Domain, machineName,
                    otherAttributes,
                    userName,
                    password);
            }
            else
            {
                return new PrincipalContext(ContextType.Domain, machineName,
                    otherAttributes);
            }


        }

        public void Create(Domain.Model.Entities.User user)
        {
            var s = Store as ADGCUserStore;
            // Hands the user straight to the store's CreateAsync; Find and FindByName use this for
            // users that have no local match.
            s.CreateAsync(user);
        }
    }
}

/*
 * Exposes Active Directory accounts through ASP.NET Identity's UserManager by forwarding each
 * operation to the ADUserStore built in the constructor, reached by casting Store. The store's
 * user-creation event is re-raised through the manager's own event with the manager as sender, so
 * subscribers attach here rather than to the store. Domain controllers given at construction are
 * read back through the store's dictionary, and GetADPrincipalContext opens an LDAP context for
 * one of them.
 */
using System;
using System.Collections.Generic;
using Requestor.Application.Interfaces;
using Microsoft.AspNet.Identity;
using Requestor.Domain.Model.Entities;
using Microsoft.AspNet.Identity.Owin;
using Microsoft.Owin.Security.DataProtection;
using Microsoft.Owin.Security;
using System.DirectoryServices.AccountManagement;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model;

namespace Requestor.Application.Security
{
    public class ADUserManager : UserManager<User>, IUserManager
    {
        /// <summary>
        /// Raised whenever the underlying ADUserStore raises its own CreateAdUserEvent.
        /// </summary>
        public event EventHandler<CreateAdUserEventArgs> CreateAdUserEvent;

        public Dictionary<String, DomainController> DomainControllers
        {
            get
            {
                // Returns the dictionary held by the store, not a copy made here.
                return (Store as ADUserStore).DomainControllers;
            }
        }

        /// <summary>
        /// Subscribing here is what lets CreateAdUserEvent fire at all.
        /// </summary>
        public ADUserManager(List<DomainController> domainControllers) : base(new ADUserStore(domainControllers))
        {
            (Store as ADUserStore).CreateAdUserEvent += Store_CreateAdUserEvent;
        }

        public delegate string TextInputHandler(string question);


        private void Store_CreateAdUserEvent(object sender, CreateAdUserEventArgs e)
        {
            // Null-conditional invoke: with no subscribers the store's event is simply dropped.
            CreateAdUserEvent?.Invoke(this, e);
        }

        public UserFromAD Find(DomainUserName dun, string password)
        {
            return (Store as ADUserStore).ValidateUserInAD(dun, password);
        }

        public User FindByName(DomainUserName dun)
        {
            // Looks up by the combined username-with-domain string and blocks on the async result.
            return (Store as ADUserStore).FindByNameAsync(dun.GetUsernameWithDomain()).Result;
        }

        public IdentityResult AccessFailed(string userId)
        {
            ADUserStore store = Store as ADUserStore;

            // The as-cast yields null for any other store type, so this reports a failed result
            // instead of throwing.
            if (store == null)
            {
                return new IdentityResult("Current UserStore doesn't implement ADUserStore");
            }

            store.AccessFailedAsync(userId);

            return IdentityResult.Success;
        }

        public PrincipalContext GetADPrincipalContext(DomainController dc)
        {
            // The SSL branch passes Negotiate plus SecureSocketLayer; the other branch uses the
            // constructor overload's default options.
            if (dc.Ssl)
            {
                return new PrincipalContext(ContextType.Domain, dc.Server, dc.Container, ContextOptions.Negotiate | ContextOptions.SecureSocketLayer, dc.LDAPUserName, dc.LDAPPassword);
            }

            return new PrincipalContext(ContextType.Domain, dc.Server, dc.Container, dc.LDAPUserName, dc.LDAPPassword);
        }

        public void Create(User user)
        {
            (Store as ADUserStore).CreateAsync(user);
        }

        public void Update(User user)
        {
            (Store as ADUserStore).UpdateAsync(user);
        }

        public void UpdateStorage(User user)
        {
            (Store as ADUserStore).UpdateStorageAsync(user);
        }

    }
}

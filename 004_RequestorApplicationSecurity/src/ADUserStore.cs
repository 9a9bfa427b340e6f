using Microsoft.AspNet.Identity;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Infrastructure.Repository.EF;
using System;
using System.Collections.Generic;
using System.Data.Entity.Migrations;
using System.DirectoryServices;
using System.Linq;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;

namespace Requestor.Application.Security
{
    /// <summary>
    /// Identity store for Active Directory accounts (AccountStorage LDAP): the accounts are kept in
    /// the database like the others, while their passwords are checked against the domain
    /// controller of their domain. Lookups answer at once (no awaiting), since ADUserManager
    /// blocks on them.
    /// </summary>
    public class ADUserStore : IUserStore<User>, IUserRoleStore<User>, IQueryableUserStore<User>, IUserEmailStore<User>
    {
        /// <summary>
        /// Role links, e-mail fields and deletion work on any account by its id, so they are
        /// handed to the database store.
        /// </summary>
        private readonly SQLUserStore _databaseStore = new SQLUserStore();

        private RequestorDBContext database
        {
            get
            {
                return DbContextManager.GetDbContext();
            }
        }

        /// <summary>
        /// The domain controllers by their domain name (LDAPDomain), in any case.
        /// </summary>
        public Dictionary<string, DomainController> DomainControllers { get; private set; }

        /// <summary>
        /// Raised when a directory account is asked for by name but has no database account yet,
        /// so that a handler can create it.
        /// </summary>
        public event EventHandler<CreateAdUserEventArgs> CreateAdUserEvent;

        public ADUserStore(List<DomainController> domainControllers)
        {
            DomainControllers = domainControllers.ToDictionary(dc => dc.LDAPDomain, StringComparer.OrdinalIgnoreCase);
        }

        public IQueryable<User> Users
        {
            get { return database.Users; }
        }

        /// <summary>
        /// Checks the password by binding to the user's domain controller as the user; null when
        /// the domain is unknown, the credentials are refused or the account is not found.
        /// </summary>
        public UserFromAD ValidateUserInAD(DomainUserName dun, string password)
        {
            DomainController dc = GetDomainController(dun.Domain);
            if (dc == null)
            {
                return null;
            }

            try
            {
                return SearchAD(dc, new DirectoryEntry(dc.LDAPConnectionString, dc.LDAPDomain + "\\" + dun.UserName, password), dun.UserName);
            }
            catch (DirectoryServicesCOMException)
            {
                return null;
            }
        }

        /// <summary>
        /// With no domain given, the only domain controller is meant, when there is just one.
        /// </summary>
        private DomainController GetDomainController(string domain)
        {
            if (string.IsNullOrEmpty(domain))
            {
                return DomainControllers.Count == 1 ? DomainControllers.Values.First() : null;
            }

            DomainController dc;
            return DomainControllers.TryGetValue(domain, out dc) ? dc : null;
        }

        private static UserFromAD SearchAD(DomainController dc, DirectoryEntry entry, string userName)
        {
            using (entry)
            using (var searcher = new DirectorySearcher(entry) { Filter = string.Format("(SAMAccountName={0})", EscapeLdapFilterValue(userName)) })
            {
                SearchResult result = searcher.FindOne();
                return result == null ? null : new UserFromAD(result, dc.LDAPDomain, new Dictionary<string, int>());
            }
        }

        /// <summary>
        /// Escapes the characters that have a special meaning in an LDAP search filter.
        /// </summary>
        private static string EscapeLdapFilterValue(string value)
        {
            return (value ?? string.Empty).Replace("\\", "\\5c").Replace("*", "\\2a").Replace("(", "\\28").Replace(")", "\\29").Replace("\0", "\\00");
        }

        public Task<User> FindByIdAsync(string userId)
        {
            return Task.FromResult(database.Users.FirstOrDefault(u => u.Id == userId && u.AccountStorage == UserAccountStorageEnum.LDAP));
        }

        /// <summary>
        /// Finds the account by domain\username. A directory account with no database account yet
        /// is offered to CreateAdUserEvent first.
        /// </summary>
        public Task<User> FindByNameAsync(string userName)
        {
            var dun = new DomainUserName(userName);
            User user = FindInDatabase(dun);
            if (user == null && CreateAdUserEvent != null)
            {
                DomainController dc = GetDomainController(dun.Domain);
                UserFromAD adUser = dc == null ? null : SearchAD(dc, new DirectoryEntry(dc.LDAPConnectionString, dc.LDAPUserName, dc.LDAPPassword), dun.UserName);
                if (adUser != null)
                {
                    CreateAdUserEvent(this, new CreateAdUserEventArgs(adUser));
                    user = FindInDatabase(new DomainUserName(adUser.Domain, adUser.UserName));
                }
            }
            return Task.FromResult(user);
        }

        private User FindInDatabase(DomainUserName dun)
        {
            return database.Users.FirstOrDefault(u => u.UserName == dun.UserName && u.Domain == dun.Domain && u.AccountStorage == UserAccountStorageEnum.LDAP);
        }

        public Task<User> FindByEmailAsync(string email)
        {
            // The primary address first, then the secondary ones; case is ignored.
            var user = database.Users.FirstOrDefault(u => u.Email.ToLower() == email.ToLower() && u.AccountStorage == UserAccountStorageEnum.LDAP)
                ?? database.Users.Where(u => u.AccountStorage == UserAccountStorageEnum.LDAP)
                    .FirstOrDefault(u => u.SecondaryEmails.Select(x => x.Email.ToLower()).Contains(email.ToLower()));
            return Task.FromResult(user);
        }

        public Task CreateAsync(User user)
        {
            if (string.IsNullOrEmpty(user.Id))
            {
                user.Id = Guid.NewGuid().ToString();
            }
            user.AccountStorage = UserAccountStorageEnum.LDAP;

            using (var db = new RequestorDBContext())
            {
                db.Users.Add(user);
                db.SaveChanges();
            }
            return Task.FromResult(0);
        }

        public Task UpdateAsync(User user)
        {
            using (var db = new RequestorDBContext())
            {
                user.AccountStorage = UserAccountStorageEnum.LDAP;
                user.LastActivityDateUtc = DateTime.UtcNow;
                // AddOrUpdate writes every mapped column from this object.
                db.Set<User>().AddOrUpdate(user);
                db.SaveChanges();
            }
            return Task.FromResult(0);
        }

        /// <summary>
        /// Stores only the account storage the user now has.
        /// </summary>
        public Task UpdateStorageAsync(User user)
        {
            using (var db = new RequestorDBContext())
            {
                var dbUser = db.Users.FirstOrDefault(u => u.Id == user.Id);
                if (dbUser != null)
                {
                    dbUser.AccountStorage = user.AccountStorage;
                    db.SaveChanges();
                }
            }
            return Task.FromResult(0);
        }

        /// <summary>
        /// Counts a failed sign-in on the directory account's database row; the directory keeps
        /// its own lockout.
        /// </summary>
        public Task AccessFailedAsync(string userId)
        {
            using (var db = new RequestorDBContext())
            {
                var dbUser = db.Users.FirstOrDefault(u => u.Id == userId && u.AccountStorage == UserAccountStorageEnum.LDAP);
                if (dbUser != null)
                {
                    dbUser.AccessFailedCount = dbUser.AccessFailedCount + 1;
                    db.SaveChanges();
                }
            }
            return Task.FromResult(0);
        }

        public Task DeleteAsync(User user)
        {
            return _databaseStore.DeleteAsync(user);
        }

        public Task AddToRoleAsync(User user, string roleName)
        {
            return _databaseStore.AddToRoleAsync(user, roleName);
        }

        public Task RemoveFromRoleAsync(User user, string roleName)
        {
            return _databaseStore.RemoveFromRoleAsync(user, roleName);
        }

        public Task<IList<string>> GetRolesAsync(User user)
        {
            return _databaseStore.GetRolesAsync(user);
        }

        public Task<bool> IsInRoleAsync(User user, string roleName)
        {
            return _databaseStore.IsInRoleAsync(user, roleName);
        }

        public Task SetEmailAsync(User user, string email)
        {
            return _databaseStore.SetEmailAsync(user, email);
        }

        public Task<string> GetEmailAsync(User user)
        {
            return _databaseStore.GetEmailAsync(user);
        }

        public Task<bool> GetEmailConfirmedAsync(User user)
        {
            return _databaseStore.GetEmailConfirmedAsync(user);
        }

        public Task SetEmailConfirmedAsync(User user, bool confirmed)
        {
            return _databaseStore.SetEmailConfirmedAsync(user, confirmed);
        }

        public void Dispose()
        {
            // Releases the thread's shared context, like the other stores.
            DbContextManager.RemoveCurrentThreadDbContext();
        }
    }
}

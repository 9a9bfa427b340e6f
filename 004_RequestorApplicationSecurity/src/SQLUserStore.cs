/*
 * Implements the ASP.NET Identity user, password, role, email and lockout stores for the User
 * entity on top of the Entity Framework context RequestorDBContext. FindByIdAsync,
 * FindByNameAsync, FindByEmailAsync and Users read through a shared context obtained from
 * DbContextManager. Dispose releases that shared context. The other database work opens a fresh
 * RequestorDBContext per call and disposes it before returning. The email, confirmation,
 * lockout-flag and failed-count getters and setters only read or change the in-memory User, so
 * their changes reach the database only through a later UpdateAsync. AccessFailedAsync,
 * SetPasswordHashAsync and UnlockUser load the row themselves and save it directly.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Data.Entity.Validation;
using System.Linq;
using System.Security.Claims;
using System.Text;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using Microsoft.AspNet.Identity;
using Requestor.Domain.Model.Entities;
using Requestor.Infrastructure.Repository.EF;

namespace Requestor.Application.Security
{
    /// <summary>
    /// Several Identity interfaces are implemented in both their one- and two-type-argument forms
    /// with a string key. The lockout store appears only in the two-argument form.
    /// </summary>
    public  class SQLUserStore 
        : IUserStore<User>, 
          IUserStore<User, string>, 
          IDisposable, 
          IUserPasswordStore<User>, 
          IUserPasswordStore<User, string>, 
          IUserRoleStore<User>, 
          IUserRoleStore<User, string>, 
          IQueryableUserStore<User>, 
          IQueryableUserStore<User, string>,
          IUserLockoutStore<User, string>,
          IUserEmailStore<User>, 
          IUserEmailStore<User, string>
    {
        /// <summary>
        /// Each access calls DbContextManager.GetDbContext() and never disposes the result here;
        /// Dispose hands it back through RemoveCurrentThreadDbContext.
        /// </summary>
        private RequestorDBContext database
        {
            get
            {
                return DbContextManager.GetDbContext();
            }
        }

        /// <summary>
        /// The user is reloaded by Id into a fresh context so the new link is tracked and saved
        /// there; First throws if no row has that Id, and an unknown role name leaves everything
        /// unchanged. The work runs synchronously and a completed task is returned.
        /// </summary>
        public Task AddToRoleAsync(User user, string roleName)
        {
            using (RequestorDBContext context = new RequestorDBContext())
            {
                user = context.Users.First(u => u.Id == user.Id);

                var role = context.Roles
                    .Where(r => r.Name == roleName)
                    .FirstOrDefault();

                if (role != null)
                {
                    // Both the Role navigation and the two key columns are set on the link before
                    // it is added to the user's Roles collection.
                    var ur = new RequestorUserRole { Role = role };
                    ur.RoleId = role.Id;
                    ur.UserId = user.Id;

                    user.Roles.Add(ur);

                    context.SaveChanges();
                }
            }
            return Task.FromResult<Int32>(0);
        }

        /// <summary>
        /// Before inserting, a new Guid string is assigned when Id is null or empty, UserName is
        /// trimmed (a null UserName throws), storage is marked SQL and a non-null Email is trimmed,
        /// so "  alice " is stored as "alice".
        /// </summary>
        public Task CreateAsync(User user)
        {
            try
            {
                //Ensure we have a unique Guid as a v4 guid 
                if (string.IsNullOrEmpty(user.Id))
                {
                    user.Id = Guid.NewGuid().ToString();
                }

                user.UserName = user.UserName.Trim();
               
               user.AccountStorage = Domain.Model.Enumerations.UserAccountStorageEnum.SQL;

                if (user.Email != null)
                {
                    user.Email = user.Email.Trim();
                }

                using (RequestorDBContext context = new RequestorDBContext())
                {
                    context.Users.Add(user);
                    context.SaveChanges();
                }
            }
            catch (System.Data.Entity.Validation.DbEntityValidationException e)
            {
                StringBuilder sb = new StringBuilder();
                foreach (DbEntityValidationResult entityErr in e.EntityValidationErrors)
                {
                    
                    sb.AppendFormat("Entity of type \"{0}\" in state \"{1}\" has the following validation errors:",
                        entityErr.Entry.Entity.GetType().Name, entityErr.Entry.State);
                    foreach (DbValidationError err in entityErr.ValidationErrors)
                    {
                        sb.AppendFormat("- Property: \"{0}\", Error: \"{1}\"",
                             err.PropertyName, err.ErrorMessage);
                    }
                }
                throw new DbEntityValidationException(sb.ToString(), e.InnerException);
            }
            return Task.FromResult<Int32>(0);
        }

        /// <summary>
        /// Everything that still points at the user is detached before the row is removed: foreign
        /// keys on dependents are set to null, join collections are cleared, and product items
        /// owned through ProductItemsUsers are deleted. All of these changes go to the database in
        /// the single SaveChanges at the end. First throws if no row has the user's Id.
        /// </summary>
        public Task DeleteAsync(User user)
        {
            using (RequestorDBContext context = new RequestorDBContext())
            {
                user = context.Users.First(u => u.Id == user.Id);

                //remove all relationships and null out references before deleting
                foreach (var created in user.UsersLastUpdated)
                {
                    created.LastUpdatedByUserProviderKey = null;
                }
                foreach (var created in user.AutomaticTicketAssignmentLogs)
                {
                    created.UserProviderKey = null;
                }
                foreach (var created in user.AutomationEventLogs)
                {
                    created.UserProviderKey = null;
                }
                user.ChatMessengerGroupSessions.Clear();
                user.Phones.Clear();
                user.CustomerUsers.Clear();
                foreach (var created in user.ChatGuestSessions)
                {
                    created.UserId = null;
                }
                foreach (var created in user.CustomersLastUpdated)
                {
                    created.LastUpdatedByUserProviderKey = null;
                }
                foreach (var created in user.TicketsAsSolver)
                {
                    created.SolverKey = null;
                }
                foreach (var created in user.TicketsAsSubmitter)
                {
                    created.SubmitterKey = null;
                }
                foreach (var created in user.TrackTimeRecordApprovedChangedByUsers)
                {
                    created.ApprovedChangedByUserProviderKey = null;
                }
                foreach (var created in user.TrackTimeRecordAssignedToUsers)
                {
                    created.AssignedToUserProviderKey = null;
                }
                foreach (var created in user.TrackTimeRecordCreatedByUsers)
                {
                    created.CreatedByUserProviderKey = null;
                }
                foreach (var created in user.TrackTimeRecordLastUpdatedByUsers)
                {
                    created.LastUpdatedByUserProviderKey = null;
                }
                // The loop runs over a ToList snapshot rather than the live navigation collection.
                foreach (var created in user.ViewGroups.ToList())
                {
                    created.UserProviderKey = null;
                }
                foreach (var view in user.Views)
                {
                    view.UserProviderKey = null;
                }
                foreach (var callSession in user.CallSessions)
                {
                    callSession.UserProviderKey = null;
                }
                foreach (var productItem in user.ProductItemsCreatedByUsers)
                {
                    productItem.CreatedByUserProviderKey = null;
                }
                foreach (var productItem in user.ProductItemsLastUpdatedByUsers)
                {
                    productItem.LastUpdatedByUserProviderKey = null;
                }
                // Each product item's field data is removed before the item itself. Both loops
                // walk ToList copies because removing entities can alter the collections being
                // enumerated.
                foreach (var productItem in user.ProductItemsUsers.ToList())
                {
                    foreach (var productFieldData in productItem.ProductFieldData.ToList())
                    {
                        context.ProductFieldData.Remove(productFieldData);
                    }
                    context.ProductItems.Remove(productItem);
                }
               
                context.Users.Remove(user);
                context.SaveChanges();
            }
            return Task.FromResult<Int32>(0);
        }

        /// <summary>
        /// Only the shared context is released here; the per-call contexts are already disposed by
        /// their using blocks.
        /// </summary>
        public void Dispose()
        {
            DbContextManager.RemoveCurrentThreadDbContext();
        }

        /// <summary>
        /// Only users stored as SQL accounts are found; any other match, or no match, yields null.
        /// </summary>
        public async Task<User> FindByIdAsync(string userId)
        {
            return await database.Users
                .Where(c => c.Id == userId && c.AccountStorage == Domain.Model.Enumerations.UserAccountStorageEnum.SQL)
                .FirstOrDefaultAsync();
        }

        public async Task<User> FindByNameAsync(string userName)
        {
            return await database.Users
                .Where(c => c.UserName == userName && c.AccountStorage == Domain.Model.Enumerations.UserAccountStorageEnum.SQL)
                .FirstOrDefaultAsync();
        }

        public async Task<User> FindByEmailAsync(string email)
        {
            var user = await database.Users
                .FirstOrDefaultAsync(u => u.Email.ToLower() == email.ToLower() && u.AccountStorage == Domain.Model.Enumerations.UserAccountStorageEnum.SQL);
            if (user == null)
            {
                user = await database.Users
                    .Where(u => u.AccountStorage == Domain.Model.Enumerations.UserAccountStorageEnum.SQL)
                    .FirstOrDefaultAsync(u=> u.SecondaryEmails.Select(x => x.Email.ToLower()).Contains(email.ToLower()) );
                    
            }
            return user;
        }

        public Task<int> GetAccessFailedCountAsync(User user)
        {
            return Task.FromResult<int>(user.AccessFailedCount);
        }

        public Task<string> GetEmailAsync(User user)
        {
            return Task.FromResult<string>(user.Email);
        }

        public Task<bool> GetEmailConfirmedAsync(User user)
        {
            return Task.FromResult<bool>(user.EmailConfirmed);
        }

        public Task<bool> GetLockoutEnabledAsync(User user)
        {
            return Task.FromResult<bool>(user.LockoutEnabled);
        }

        /// <summary>
        /// A null LockoutEndDateUtc is reported as the current UTC time, and the stored value is
        /// always tagged as UTC whatever its Kind.
        /// </summary>
        public Task<DateTimeOffset> GetLockoutEndDateAsync(User user)
        {
            return Task.FromResult<DateTimeOffset>(new DateTimeOffset(DateTime.SpecifyKind(user.LockoutEndDateUtc ?? DateTime.UtcNow, DateTimeKind.Utc)));
        }

        /// <summary>
        /// The hash is read from the database row by Id, not from the passed object, and the call
        /// throws if no row matches.
        /// </summary>
        public async Task<string> GetPasswordHashAsync(User user)
        {
            using (RequestorDBContext dbContext = new RequestorDBContext())
            {
                var empDB = await dbContext.Users
                    .Where(c => c.Id == user.Id)
                    .FirstOrDefaultAsync();

                return empDB.PasswordHash;
            }
        }

        /// <summary>
        /// Returns null, not an empty list, when no row has the user's Id.
        /// </summary>
        public async Task<IList<string>> GetRolesAsync(User user)
        {
            using(RequestorDBContext dbContext = new RequestorDBContext())
            {
                var foundUser = await dbContext.Users
                    .Where(u => u.Id == user.Id)
                    .FirstOrDefaultAsync();
            
                // ToList runs inside the using block so the role names are materialised before the
                // context is disposed.
                return foundUser == null ? null : foundUser.Roles.Select(r => r.Role.Name).ToList();
            }
        }

        public async Task<bool> HasPasswordAsync(User user)
        {
            using (RequestorDBContext dbContext = new RequestorDBContext())
            {
                var empDB = await dbContext.Users
                    .Where(c => c.Id == user.Id)
                    .FirstOrDefaultAsync();

                // Returns true when the stored hash is neither null nor empty. Throws if no row matches the
                // id.
                return !string.IsNullOrEmpty(empDB.PasswordHash);
            }
        }

        /// <summary>
        /// Only the passed object changes here; nothing is saved to the database.
        /// </summary>
        public Task<int> IncrementAccessFailedCountAsync(User user)
        {
            // The count after the increment is returned, and the new value stays on the
            // in-memory user until it is saved elsewhere.
            int c = user.AccessFailedCount;
            user.AccessFailedCount = c + 1;
            return Task.FromResult<int>(user.AccessFailedCount);
        }

        public async Task<bool> IsInRoleAsync(User user, string roleName)
        {
            using (RequestorDBContext dbContext = new RequestorDBContext())
            {
                var foundUser = await dbContext.Users
                    .Where(c => c.Id == user.Id)
                    .FirstOrDefaultAsync();

                // The statement lambda cannot become an expression tree, so this comparison runs
                // in memory over the loaded Roles and is case-sensitive.
                return foundUser == null ? false : foundUser.Roles.Any(x => { return x.Role.Name == roleName; });
            }
        }

        /// <summary>
        /// The matching user-role link is removed from the user's Roles collection and saved. The
        /// role itself stays; a missing user means nothing happens.
        /// </summary>
        public Task RemoveFromRoleAsync(User user, string roleName)
        {
            using (RequestorDBContext context = new RequestorDBContext())
            {
                var foundUser = context.Users
                    .Where(u => u.Id == user.Id)
                    .FirstOrDefault();
            
                if (foundUser != null)
                {
                    var role = foundUser.Roles.Where(r => { return r.Role.Name == roleName; }).FirstOrDefault();
                
                    if (foundUser != null)
                    {
                        foundUser.Roles.Remove(role);

                        context.SaveChanges();
                    }
                }

                return Task.FromResult<Int32>(0);
            }
        }

        /// <summary>
        /// This and the setters below only change the in-memory User and return a completed task;
        /// UpdateAsync is what writes such changes.
        /// </summary>
        public Task ResetAccessFailedCountAsync(User user)
        {
            return Task.FromResult<int>(user.AccessFailedCount = 0);
        }

        public Task SetEmailAsync(User user, string email) 
        {
            return Task.FromResult<string>(user.Email = email);
        }

        public Task SetEmailConfirmedAsync(User user, bool confirmed)
        {
            return Task.FromResult<bool>(user.EmailConfirmed = confirmed);
        }

        public Task SetLockoutEnabledAsync(User user, bool enabled)
        {
            return Task.FromResult<bool>(user.LockoutEnabled = enabled);
        }

        /// <summary>
        /// IsLockedOut is derived by comparing the new end with the current time, so a past or
        /// present end date clears the flag. Both values stay in memory only.
        /// </summary>
        public Task SetLockoutEndDateAsync(User user, DateTimeOffset lockoutEnd)
        {
            user.IsLockedOut = lockoutEnd > DateTimeOffset.UtcNow;
            return Task.FromResult(user.LockoutEndDateUtc = lockoutEnd.DateTime);
        }

        /// <summary>
        /// Works on the database row rather than the passed object, whose PasswordHash is left
        /// unchanged. One SaveChanges stores the new hash, SQL storage and change time, plus the
        /// ticket issue date when IdentityHelper provides one. It also adds a PasswordChangeLog
        /// entry. A missing row means nothing is saved.
        /// </summary>
        public Task SetPasswordHashAsync(User user, string passwordHash)
        {
            using (RequestorDBContext context = new RequestorDBContext())
            {
                var dbUser = context.Users
                    .Where(c => c.Id == user.Id)
                    .FirstOrDefault();


                if (dbUser != null)
                {
                    // One captured time keeps LastPasswordChangedDateUtc and the log's
                    // ChangeDateUtc identical.
                    DateTime now = DateTime.UtcNow;
                    dbUser.AccountStorage = Domain.Model.Enumerations.UserAccountStorageEnum.SQL;
                    dbUser.PasswordHash = passwordHash;
                    dbUser.LastPasswordChangedDateUtc = now;
                    
                    //set IssueDate
                    DateTime issueDate;
                    if (IdentityHelper.GetAuthTicketIssueDateUTC(out issueDate))
                    {
                        dbUser.LastPasswordChangedIssueDateUtc = issueDate;
                    }
                        
                    //add to log
                    var log = new PasswordChangeLog();
                    log.UserId = dbUser.Id;
                    log.PasswordHash = passwordHash;
                    log.ChangeDateUtc = now;
                    context.PasswordChangeLogs.Add(log);

                    context.SaveChanges();
                }

                return Task.FromResult<int>(0);
            }
        }

        public Task UpdateAsync(User user)
        {
            using (RequestorDBContext context = new RequestorDBContext())
            {
                if (user.Email != null)
                {
                    user.Email = user.Email.Trim();
                }
                user.AccountStorage = Domain.Model.Enumerations.UserAccountStorageEnum.SQL;
                user.LastActivityDateUtc = DateTime.UtcNow;
                // AddOrUpdate, from the Migrations namespace, matches on the primary key: it
                // inserts when no row has the Id and otherwise overwrites the row with the passed
                // object's values.
                context.Set<User>().AddOrUpdate(user);
                
                context.SaveChanges();
                return Task.FromResult<int>(0);
            }
        }

        /// <summary>
        /// Unlike the Find methods, this query is not limited to SQL-stored users.
        /// </summary>
        public IQueryable<User> Users
        {
            get { return database.Users; }
        }


        /// <summary>
        /// The failed-attempt count is kept in the database row. When the incremented count exceeds
        /// numberOfAttempts, the user is locked for lockTime minutes and the count restarts at 0.
        /// With numberOfAttempts 3, the fourth failure takes the count to 4 and locks. The call
        /// throws if no SQL user has userId.
        /// </summary>
        public Task AccessFailedAsync(string userId, int numberOfAttempts, int lockTime)
        {
            using (RequestorDBContext context = new RequestorDBContext())
            {
                var dbUser = context.Users
                    .FirstOrDefault(c => c.Id == userId && c.AccountStorage == Domain.Model.Enumerations.UserAccountStorageEnum.SQL);

                dbUser.AccessFailedCount = dbUser.AccessFailedCount + 1;
                if (dbUser.AccessFailedCount > numberOfAttempts)
                {
                    dbUser.LockoutEndDateUtc = DateTime.UtcNow.AddMinutes(lockTime);
                    dbUser.IsLockedOut = true;
                    //reset count
                    dbUser.AccessFailedCount = 0;
                }

                context.SaveChanges();

                return Task.FromResult<int>(0);
            }
        }

        /// <summary>
        /// A null user is never locked. A user counts as locked only while IsLockedOut is set and
        /// the end date is still in the future; a null end date counts as DateTime.MaxValue, so the
        /// lock never expires.
        /// </summary>
        public Task<bool> IsLockedOutAsync(User user)
        {
            if (user == null)
            {
                return Task.FromResult(false);
            }

            using (RequestorDBContext context = new RequestorDBContext())
            {
                var dbUser = context.Users
                    .FirstOrDefault(c => c.Id == user.Id);

                var locked = (dbUser.IsLockedOut && (dbUser.LockoutEndDateUtc ?? DateTime.MaxValue) > DateTime.UtcNow);

                // An expired lock is cleared in the database as a side effect. For example, an end
                // of 10:00 checked at 10:05 returns false and resets the flag, end date and failed
                // count.
                if (dbUser.IsLockedOut && !locked)
                {
                    // UnlockUser uses its own context; the dbUser loaded here is not saved
                    // afterwards, so its stale values are not written back.
                    UnlockUser(user.Id);
                }

                return Task.FromResult(locked);
            }
        }

        /// <summary>
        /// Unlocks a locked out user
        /// </summary>
        /// <param name="user"></param>
        public void UnLock(User user)
        {
            if (user == null)
            {
                return;
            }

            UnlockUser(user.Id);
        }

        /// <summary>
        /// Clears the lockout flag, the end date and the failed-attempt count in one save, and does
        /// nothing if no row has the Id.
        /// </summary>
        private void UnlockUser(string id)
        {
            using (RequestorDBContext context = new RequestorDBContext())
            {
                var dbUser = context.Users
                    .FirstOrDefault(c => c.Id == id);

                if (dbUser != null)
                {
                    dbUser.IsLockedOut = false;
                    dbUser.LockoutEndDateUtc = null;
                    dbUser.AccessFailedCount = 0;
                    context.SaveChanges();
                }
            }

        }
    }
}

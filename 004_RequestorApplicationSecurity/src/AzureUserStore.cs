/*
 * Serves ASP.NET Identity from Entity Framework User records: users, roles, lockout, failed-access
 * counts, e-mail and password hash. It gets a database context in two ways. Users and the Find
 * methods use the per-thread context from DbContextManager, so users they return stay tracked
 * there. Role, create, delete and update calls, and several reads, open a short-lived
 * RequestorDBContext that is disposed before they return. The Set, Reset and Increment methods
 * change only the in-memory User, and UpdateAsync writes those changes. Dispose drops the current
 * thread's shared context.
 */
using Microsoft.AspNet.Identity;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Infrastructure.Repository.EF;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using System.Web;

namespace Requestor.Application.Security
{
    /// <summary>
    /// Identity store for Azure accounts only: lookups filter on AccountStorage AZURE, and
    /// create, update and lockout changes stamp users as AZURE.
    /// </summary>
    public class AzureUserStore :
        IUserStore<User>,
        IUserRoleStore<User>,
        IQueryableUserStore<User>,
        IUserLockoutStore<User, string>,
        IUserEmailStore<User>
    {
        private RequestorDBContext database
        {
            get
            {
                // The context is fetched again on each access and never kept in a field, so it
                // stays the one DbContextManager holds for the calling thread.
                return DbContextManager.GetDbContext();
            }
        }

        public AzureUserStore()
        {
        }

        public IQueryable<User> Users
        {
            // No AccountStorage filter is applied here, so this query returns users of every
            // storage kind from the shared context.
            get { return database.Users.AsQueryable(); }
        }

        public Task AddToRoleAsync(User user, string roleName)
        {
            using (var context = new RequestorDBContext())
            {
                // The user is loaded again inside this context so that the new role link is
                // tracked by the context that saves it. First throws if no user has this Id.
                user = context.Users.First(u => u.Id == user.Id);
                var role = context.Roles.Where(r => r.Name == roleName).FirstOrDefault();
                // An unknown role name saves nothing, and the task still completes normally.
                if (role != null)
                {
                    // Both the Role navigation and the key fields are filled in, so EF links the
                    // row to the existing role and does not insert a new one.
                    var ur = new RequestorUserRole { Role = role, RoleId = role.Id, UserId = user.Id };
                    user.Roles.Add(ur);
                    context.SaveChanges();
                }
            }
            return Task.FromResult(0);
        }

        public Task CreateAsync(User user)
        {
            try
            {
                // New accounts made through this store are always AZURE.
                user.AccountStorage = UserAccountStorageEnum.AZURE;

                using (var context = new RequestorDBContext())
                {
                    context.Users.Add(user);

                    // Details and field data are added to their own sets explicitly, so they are
                    // saved in the same SaveChanges as the user.
                    if (user.UserDetail != null)
                    {
                        context.UserDetails.Add(user.UserDetail);
                    }

                    if (user.UserFieldData != null)
                    {
                        foreach (var field in user.UserFieldData)
                        {
                            context.UserFieldData.Add(field);
                        }
                    }

                    context.SaveChanges();
                }
                return Task.FromResult(0);
            }
            catch (System.Data.Entity.Validation.DbEntityValidationException ex)
            {
                // The exception is rebuilt with a message that names every failing entity, its
                // state and each property error, for example "- Property: \"Email\", Error:
                // \"...\"". The original inner exception is kept.
                var errorText = new StringBuilder();
                foreach (var validationResult in ex.EntityValidationErrors)
                {
                    errorText.AppendFormat("Entity of type \"{0}\" in state \"{1}\" has the following validation errors:", validationResult.Entry.Entity.GetType().Name, validationResult.Entry.State);
                    foreach (var validationError in validationResult.ValidationErrors)
                    {
                        errorText.AppendFormat("- Property: \"{0}\", Error: \"{1}\"", validationError.PropertyName, validationError.ErrorMessage);
                    }
                }

                var newException = new System.Data.Entity.Validation.DbEntityValidationException(errorText.ToString(), ex.InnerException);

                throw newException;
            }
        }

        public Task DeleteAsync(User user)
        {
            using (var context = new RequestorDBContext())
            {
                // The user is reloaded here, so the navigation collections below come from this
                // context. First throws when the Id is missing.
                user = context.Users.First(u => u.Id == user.Id);

                // Clean any references to this user first
                foreach (var ticket in user.TicketsAsSubmitter)
                {
                    // Each of these loops clears a foreign key in another record that points at
                    // this user, so those rows survive the delete with an empty reference.
                    ticket.SubmitterKey = null;
                }

                foreach (var ticket in user.TicketsAsSolver)
                {
                    ticket.SolverKey = null;
                }

                foreach (var log in user.AutomaticTicketAssignmentLogs)
                {
                    log.UserProviderKey = null;
                }

                // ToList takes a snapshot first, because clearing the key can remove the group
                // from this collection while it is being looped over.
                foreach (var viewGroup in user.ViewGroups.ToList())
                {
                    viewGroup.UserProviderKey = null;
                }

                foreach (var view in user.Views)
                {
                    view.UserProviderKey = null;
                }

                foreach (var customer in user.CustomersLastUpdated)
                {
                    customer.LastUpdatedByUserProviderKey = null;
                }

                foreach (var u in user.UsersLastUpdated)
                {
                    u.LastUpdatedByUserProviderKey = null;
                }


                foreach (var log in user.AutomationEventLogs)
                {
                    log.UserProviderKey = null;
                }

                foreach (var track in user.TrackTimeRecordCreatedByUsers)
                {
                    track.CreatedByUserProviderKey = null;
                }

                foreach (var track in user.TrackTimeRecordAssignedToUsers)
                {
                    track.AssignedToUserProviderKey = null;
                }
                foreach (var track in user.TrackTimeRecordLastUpdatedByUsers)
                {
                    track.LastUpdatedByUserProviderKey = null;
                }
                foreach (var p in user.TrackTimeRecordApprovedChangedByUsers)
                {
                    p.ApprovedChangedByUserProviderKey = null;
                }

                foreach (var p in user.ProductItemsCreatedByUsers)
                {
                    p.CreatedByUserProviderKey = null;
                }

                foreach (var p in user.ProductItemsLastUpdatedByUsers)
                {
                    p.LastUpdatedByUserProviderKey = null;
                }

                // Delete the user's products and their fields
                foreach (var product in user.ProductItemsUsers.ToList())
                {
                    foreach (var field in product.ProductFieldData.ToList())
                    {
                        // Field data is removed before its product, so no field row is left
                        // pointing at a removed product.
                        context.ProductFieldData.Remove(field);
                    }
                    context.ProductItems.Remove(product);
                }


                context.Users.Remove(user);
                // One SaveChanges commits every cleared key, removed product and the user deletion
                // together.
                context.SaveChanges();
            }

            return Task.FromResult(0);
        }

        public void Dispose()
        {
            // Only the per-thread shared context is released. The short-lived contexts are already
            // disposed by their using blocks.
            DbContextManager.RemoveCurrentThreadDbContext();
        }

        /// <summary>
        /// Unlike IncrementAccessFailedCountAsync, this writes the increment straight to the
        /// database and only finds AZURE accounts.
        /// </summary>
        public Task AccessFailedAsync(string userId)
        {
            using (var context = new RequestorDBContext())
            {
                var user = context.Users.Where(c => c.Id == userId && c.AccountStorage == UserAccountStorageEnum.AZURE).FirstOrDefault();
                // The increment is saved straight away in its own context, with no UpdateAsync
                // needed.
                user.AccessFailedCount = user.AccessFailedCount + 1;
                context.SaveChanges();
            }
            return Task.FromResult(0);
        }

        public Task<int> GetAccessFailedCountAsync(User user)
        {
            return Task.FromResult(user.AccessFailedCount);
        }

        public Task<string> GetEmailAsync(User user)
        {
            return Task.FromResult(user.Email);
        }

        public Task<bool> GetEmailConfirmedAsync(User user)
        {
            return Task.FromResult(user.EmailConfirmed);
        }

        public Task<bool> GetLockoutEnabledAsync(User user)
        {
            return Task.FromResult(user.LockoutEnabled);
        }

        public Task<DateTimeOffset> GetLockoutEndDateAsync(User user)
        {
            // With no stored end date, the current UTC time is returned, so the account reads as
            // not locked. A stored value is marked as UTC without conversion, so 10:00 becomes
            // 10:00 +00:00.
            return Task.FromResult(new DateTimeOffset(user.LockoutEndDateUtc.HasValue ? DateTime.SpecifyKind(user.LockoutEndDateUtc.Value, DateTimeKind.Utc) : DateTime.UtcNow));
        }

        public async Task<string> GetPasswordHashAsync(User user)
        {
            using (var dbContext = new RequestorDBContext())
            {
                // The hash is read from the database, not from the passed user, so an in-memory
                // copy that was never loaded or has changed is not what gets returned.
                var dbUser = await dbContext.Users.Where(c => c.Id == user.Id).FirstOrDefaultAsync();
                return dbUser.PasswordHash;
            }
        }

        public async Task<IList<string>> GetRolesAsync(User user)
        {
            using (var dbContext = new RequestorDBContext())
            {
                var dbUser = await dbContext.Users.Where(u => u.Id == user.Id).FirstOrDefaultAsync();
                // Returns null, not an empty list, when the user is not in the database.
                return dbUser == null ? null : dbUser.Roles.Select(r => r.Role.Name).ToList();
            }
        }

        public async Task<bool> HasPasswordAsync(User user)
        {
            using (var dbContext = new RequestorDBContext())
            {
                var dbUser = await dbContext.Users.Where(c => c.Id == user.Id).FirstOrDefaultAsync();
                return string.IsNullOrEmpty(dbUser.PasswordHash) == false;
            }
        }

        public Task<int> IncrementAccessFailedCountAsync(User user)
        {
            // Returns the count after the increment: 2 becomes 3 on the user and 3 is
            // returned. Only the in-memory user changes; UpdateAsync persists it.
            var failed = user.AccessFailedCount;
            user.AccessFailedCount = failed + 1;
            return Task.FromResult(user.AccessFailedCount);
        }

        public async Task<bool> IsInRoleAsync(User user, string roleName)
        {
            using (var dbContext = new RequestorDBContext())
            {
                var dbUser = await dbContext.Users.Where(c => c.Id == user.Id).FirstOrDefaultAsync();
                // Role names are compared exactly. A user missing from the database counts as not
                // in the role.
                return dbUser != null ? dbUser.Roles.Any(x => x.Role.Name == roleName) : false;
            }
        }

        public Task RemoveFromRoleAsync(User user, string roleName)
        {
            using (var context = new RequestorDBContext())
            {
                var dbUser = context.Users.Where(u => u.Id == user.Id).FirstOrDefault();
                if (dbUser != null)
                {
                    // If the user or the role link is missing, nothing is saved and the call still
                    // succeeds.
                    var roleUser = dbUser.Roles.Where(r => r.Role.Name == roleName).FirstOrDefault();
                    if (roleUser != null)
                    {
                        dbUser.Roles.Remove(roleUser);
                        context.SaveChanges();
                    }
                }
            }

            return Task.FromResult(0);
        }

        public Task ResetAccessFailedCountAsync(User user)
        {
            // The assignment yields 0, which becomes the task's result. Only the in-memory user is
            // reset.
            return Task.FromResult(user.AccessFailedCount = 0);
        }

        public Task SetEmailAsync(User user, string email)
        {
            // Sets the address on the in-memory user only. It reaches the database through
            // UpdateAsync.
            return Task.FromResult(user.Email = email);
        }

        public Task SetEmailConfirmedAsync(User user, bool confirmed)
        {
            return Task.FromResult(user.EmailConfirmed = confirmed);
        }

        public Task SetLockoutEnabledAsync(User user, bool enabled)
        {
            return Task.FromResult(user.LockoutEnabled = enabled);
        }

        public Task SetLockoutEndDateAsync(User user, DateTimeOffset lockoutEnd)
        {
            // Setting a lockout date also stamps the user as AZURE, before UpdateAsync does the
            // same.
            user.AccountStorage = UserAccountStorageEnum.AZURE;

            // IsLockedOut is true only for an end time in the future: one hour ahead gives true,
            // and a past time gives false. The stored value is the DateTime part of lockoutEnd,
            // with no conversion to UTC.
            user.IsLockedOut = lockoutEnd > DateTimeOffset.UtcNow;
            return Task.FromResult(user.LockoutEndDateUtc = lockoutEnd.DateTime);
        }

        public Task UpdateAsync(User user)
        {
            using (var context = new RequestorDBContext())
            {
                user.AccountStorage = UserAccountStorageEnum.AZURE;
                // Every update stamps the last-activity time, whatever else changed.
                user.LastActivityDateUtc = DateTime.UtcNow;

                // AddOrUpdate matches the row by key and writes the user's current values, so
                // changes made earlier by the setters are saved here. A user with no matching row
                // is inserted.
                context.Set<User>().AddOrUpdate(user);
                context.SaveChanges();
            }

            return Task.FromResult(0);
        }

        public async Task<User> FindByIdAsync(string userId)
        {
            // Uses the shared thread context, so the returned user stays tracked there after the
            // call.
            return await database.Users.Where(c => c.Id == userId && c.AccountStorage == UserAccountStorageEnum.AZURE).FirstOrDefaultAsync();
        }

        public async Task<User> FindByNameAsync(string userName)
        {
            return await database.Users.Where(c => c.UserName == userName && c.AccountStorage == UserAccountStorageEnum.AZURE).FirstOrDefaultAsync();
        }

        public async Task<User> FindByEmailAsync(string email)
        {
            var user = database.Users.Where(u => u.Email.ToLower() == email.ToLower() && u.AccountStorage == UserAccountStorageEnum.AZURE).FirstOrDefaultAsync();

            // Reading Result blocks until the first query finishes, and only then decides whether
            // the second query is needed.
            if (user.Result == null)
            {
                // Falls back to any AZURE user whose secondary addresses contain the e-mail.
                user = database.Users.Where(u => u.AccountStorage == UserAccountStorageEnum.AZURE)
                 .Where(u => u.SecondaryEmails.Select(x => x.Email.ToLower()).Contains(email.ToLower())).FirstOrDefaultAsync();
            }

            // The result is the primary-address match if one exists, otherwise the
            // secondary-address match, or null.
            return await user;
        }
    }
}

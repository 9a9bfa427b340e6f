/*
 * Runs ASP.NET Identity over a SQL-backed store, adding password resets, lockout handling,
 * primary/secondary email swaps and system-wide email consistency checks. The constructor wires a
 * custom hasher, the default validator, lockout settings and a DPAPI token provider. Entities read
 * through the Users query are changed in place and written only when SaveChanges is called on the
 * unit of work resolved from the IoC container at construction. Store-specific calls cast Store to
 * SQLUserStore.
 */
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Microsoft.AspNet.Identity;
using Microsoft.AspNet.Identity.Owin;
using Microsoft.Owin.Security.DataProtection;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Application.Security
{
    public class SQLUserManager : UserManager<User>, IUserManager
    {
        /// <summary>
        /// Resolved once per manager instance, so every save in this class goes through the same
        /// unit of work.
        /// </summary>
        public IUnitOfWork _unitOfWork = Requestor.IoC.IoCWorker.Resolve<IUnitOfWork>();

        public int MaxFailedAttemptsBeforeLockout
        {
            get;
            set;
        }

        public TimeSpan DefaultAccountLockoutTime
        {
            get;
            set;
        }

        public SQLUserManager() : base(new SQLUserStore())
        {
            PasswordHasher = new SQLPasswordHasher();
            PasswordValidator = new PasswordValidator();

            // Copied once at construction; values assigned to these two properties later do not
            // reach the base lockout settings.
            MaxFailedAccessAttemptsBeforeLockout = MaxFailedAttemptsBeforeLockout;
            UserLockoutEnabledByDefault = true;
            DefaultAccountLockoutTimeSpan = DefaultAccountLockoutTime;

            var provider = new DpapiDataProtectionProvider();
            // Tokens can only be validated by a protector created with the same purpose string.
            var t = new DataProtectorTokenProvider<User>(provider.Create("ASP.NET Identity"));
            // Reset and confirmation tokens issued by this provider stop validating three hours
            // after issue.
            t.TokenLifespan = TimeSpan.FromHours(3);
            UserTokenProvider = t;
        }

        public IdentityResult ResetPassword(User user, string newPassword)
        {
            // Returns a failed result instead of throwing when the store cannot hold passwords.
            if (!(Store is IUserPasswordStore<User>))
            {
                return new IdentityResult("Current UserStore doesn't implement IUserPasswordStore");
            }

            // Hashed once so the user record and the change log hold the identical hash.
            var hashedNewPassword = PasswordHasher.HashPassword(newPassword);

            var usr = Users.Where(c => c.Id == user.Id).FirstOrDefault();

            if (usr != null)
            {
                var utcNow = DateTime.UtcNow;

                // A reset also moves the account into SQL storage, whatever storage it had before.
                usr.AccountStorage = Domain.Model.Enumerations.UserAccountStorageEnum.SQL;
                usr.PasswordHash = hashedNewPassword;
                usr.LastPasswordChangedDateUtc = utcNow;

                DateTime lastPassChangedIssueDate;
                // The ticket issue date is stored only when the helper finds one; otherwise the
                // field keeps its previous value.
                if (IdentityHelper.GetAuthTicketIssueDateUTC(out lastPassChangedIssueDate))
                {
                    usr.LastPasswordChangedIssueDateUtc = lastPassChangedIssueDate;
                }

                // History entry shares the same UTC timestamp as the user's
                // LastPasswordChangedDateUtc.
                PasswordChangeLog pclUpdate = new PasswordChangeLog();
                pclUpdate.UserId = usr.Id;
                pclUpdate.PasswordHash = hashedNewPassword;
                pclUpdate.ChangeDateUtc = utcNow;

                Requestor.IoC.IoCWorker.Resolve<IPasswordChangeLogService>().InsertPasswordChangeLog(pclUpdate);
            }
            // need to unlock account so user can attempt login
            if (user.IsLockedOut)
            {
                // The lockout check reads the passed-in user object, not the entity loaded above.
                this.UnLock(user);
            }

            // Persists the entity changes above; the log entry is inserted through its own
            // service.
            _unitOfWork.SaveChanges();

            return IdentityResult.Success;
        }

        public IdentityResult AccessFailed(string userId, int numberOfAttempts, int lockTime)
        {
            SQLUserStore store = Store as SQLUserStore;

            if (store == null)
            {
                return new IdentityResult("Current UserStore doesn't implement RequestorUserStore");
            }

            // Forwards the attempt threshold and lock time unchanged to the store.
            store.AccessFailedAsync(userId, numberOfAttempts, lockTime);

            return IdentityResult.Success;
        }

        public bool IsLockedOut(User user)
        {
            // Blocks on the store's async lockout check.
            return (Store as SQLUserStore).IsLockedOutAsync(user).Result;
        }

        public void UnLock(User user)
        {
            (Store as SQLUserStore).UnLock(user);
        }

        public void SetAsPrimaryEmail(string userId, string email)
        {
            // First throws InvalidOperationException when no user has this id.
            User usr = Users.First(u => u.Id == userId);
            string origEmail = usr.Email;
            bool origEmailConfirmed = usr.EmailConfirmed;

            // Case-insensitive match. Example: primary a@x, secondary B@x, called with b@x gives
            // primary B@x with its confirmation flag, and a@x becomes a secondary with the old
            // flag.
            UserSecondaryEmail userSecEmail = usr.SecondaryEmails.First(x => x.Email.ToLower() == email.ToLower());
            usr.SecondaryEmails.Remove(userSecEmail);
            usr.Email = userSecEmail.Email;
            usr.EmailConfirmed = userSecEmail.EmailConfirmed;

            // A null original primary is not carried into the secondary list.
            if (origEmail != null)
            {
                usr.SecondaryEmails.Add(new UserSecondaryEmail { Email = origEmail, EmailConfirmed = origEmailConfirmed, User = usr, UserId = usr.Id });
            }

            _unitOfWork.SaveChanges();
        }

        public bool CheckRequiredEmailsInSystem(out string[] userNamesWithoutEmail)
        {
            // Only SQL-stored accounts are checked, sorted by user name; returns true when none
            // lack an email.
            userNamesWithoutEmail = Users.Where(x => x.AccountStorage == Domain.Model.Enumerations.UserAccountStorageEnum.SQL && string.IsNullOrEmpty(x.Email)).OrderBy(x => x.UserName).Select(x => x.UserName).ToArray();

            return !userNamesWithoutEmail.Any();
        }

        public class DuplicateEmailResult
        {
            public string Email;
            public IEnumerable<string> Usernames;
        }

        public bool CheckUniqueEmailsInSystem(out List<DuplicateEmailResult> duplicateEmails)
        {
            // Primary emails, lowercased so differing case counts as the same address.
            var thingy = Users.Where(x => x.AccountStorage == Domain.Model.Enumerations.UserAccountStorageEnum.SQL).Select(x => new { username = x.UserName, email = x.Email.ToLower() });
            // Secondary emails paired with the owning user's name, also lowercased.
            var thdingy = Users.Where(x => x.AccountStorage == Domain.Model.Enumerations.UserAccountStorageEnum.SQL).SelectMany(x => x.SecondaryEmails.Select(y => new { username = y.User.UserName, email = y.Email.ToLower() }));

            // Any lowercased address used more than once is a duplicate, including within one
            // user: bob with primary A@x and secondary a@x yields a@x with usernames bob, bob.
            var duplicateEmailsQuery = thingy.Concat(thdingy).GroupBy(c => c.email).Where(grp => grp.Count() > 1).OrderBy(grp => grp.Key);

            duplicateEmails = duplicateEmailsQuery.Select(grp => new DuplicateEmailResult
            {
                Email = grp.Key,
                Usernames = grp.Select(x => x.username),
            }).ToList();

            return !duplicateEmails.Any();
        }

        public void SetAsRequestorAccount(string userId)
        {
            User usr = Users.First(u => u.Id == userId);
            // Saves only when the account is not already SQL-stored.
            if (usr != null && usr.AccountStorage != Domain.Model.Enumerations.UserAccountStorageEnum.SQL)
            {
                usr.AccountStorage = Domain.Model.Enumerations.UserAccountStorageEnum.SQL;
                _unitOfWork.SaveChanges();
            }
        }
    }
}

/*
 * Manages users over an AzureUserStore: it creates users, checks Azure-stored accounts for missing
 * or duplicate emails, and moves an account to Azure storage. Both checks query Users, return true
 * only when nothing is found, and pass the offending names out. SetAsAzureAccount saves through a
 * unit of work resolved from the container when the manager is built.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using System.Security.Principal;
using Microsoft.AspNet.Identity;
using Microsoft.AspNet.Identity.EntityFramework;
using Microsoft.AspNet.Identity.Owin;
using Microsoft.Owin.Security.Cookies;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Application.Interfaces;
using Requestor.IoC;
using Microsoft.AspNet.Identity.Owin;
using Microsoft.Owin;
using Microsoft.Owin.Security;


namespace Requestor.Application.Security
{
    public class AzureUserManager
        : UserManager<User>, IUserManager
    {
        public IUnitOfWork _unitOfWork = IoCWorker.Resolve<IUnitOfWork>();
        public AzureUserManager()
            : base(new AzureUserStore())
        {
        }

        public void Create(User user)
        {
            ((AzureUserStore)Store).CreateAsync(user);
        }

        public bool CheckRequiredEmailsInSystem(out string[] userNamesWithoutEmail)
        {
            // Azure accounts whose email is null or empty, as user names sorted by name; an empty
            // array gives true.
            userNamesWithoutEmail = Users.Where(x => x.AccountStorage == UserAccountStorageEnum.AZURE  && string.IsNullOrEmpty(x.Email)).OrderBy(x => x.UserName).Select(x => x.UserName).ToArray();

            return !userNamesWithoutEmail.Any();
        }

        public class DuplicateEmailResult
        {
            public string Email;
            public IEnumerable<string> Usernames;
        }

        public bool CheckUniqueEmailsInSystem(out List<DuplicateEmailResult> duplicateEmails)
        {

            // Primary emails of Azure users, lowercased so that grouping ignores case.
            var secondaryEmails = Users.Where(x => x.AccountStorage == UserAccountStorageEnum.AZURE).Select(x => new { username = x.UserName, email = x.Email.ToLower() });
            // Every secondary email of each Azure user, also lowercased, paired with its owner's
            // user name.
            var firstLevelEmails = Users.Where(x => x.AccountStorage == UserAccountStorageEnum.AZURE).SelectMany(x => x.SecondaryEmails.Select(y => new { username = y.User.UserName, email = y.Email.ToLower() }));
            
            // A group counts when an address occurs twice or more across both lists, e.g. "A@x" as
            // one user's primary and "a@x" as another's secondary.
            var duplicates = secondaryEmails.Concat(firstLevelEmails).GroupBy(c => c.email).Where(grp => grp.Count() > 1).OrderBy(grp => grp.Key);

            duplicateEmails = duplicates.Select(grp => new DuplicateEmailResult {Email = grp.Key, Usernames = grp.Select(x => x.username)}).ToList();

            return !duplicateEmails.Any();
        }

        public void SetAsAzureAccount(string userId)
        {
            var dbUser = Users.First(u => u.Id == userId);
            if (dbUser != null)
            {
                // Already-Azure accounts are left unchanged and nothing is saved.
                if (dbUser.AccountStorage != UserAccountStorageEnum.AZURE)
                {
                    dbUser.AccountStorage = UserAccountStorageEnum.AZURE;
                    // The user name is replaced by the account's email address.
                    dbUser.UserName = dbUser.Email;
                    _unitOfWork.SaveChanges();
                }
            }
        }
    }
}

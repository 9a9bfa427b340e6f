/*
 * Adds email-list and user-update operations to any UserManager<User>, working directly on the
 * Entity Framework context from DbContextManager rather than through the manager's store. Only
 * Update reads the manager argument, and its concrete type decides which fields are copied.
 * Secondary-email changes are saved through a unit of work resolved once for the static class,
 * while Update saves through the context itself.
 */
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Infrastructure.Repository.EF;
using Microsoft.AspNet.Identity;
using Microsoft.AspNet.Identity.EntityFramework;
using Requestor.IoC;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Application.Security
{
    public static class UserManagerExtensions
    {
        /// <summary>
        /// Static, so one unit of work is resolved when the class is first used and shared by all
        /// calls.
        /// </summary>
        private static IUnitOfWork _unitOfWork = IoCWorker.Resolve<IUnitOfWork>();
        private static RequestorDBContext database
        {
            get
            {
                // Fetched again on every access rather than cached.
                return DbContextManager.GetDbContext();
            }
        }

        public static void AddSecondaryEmail(this UserManager<User> manager, string userId, string email)
        {
            User usr = database.Users.First(u => u.Id == userId);
            // The address is stored as given, with no duplicate or case check.
            usr.SecondaryEmails.Add(new UserSecondaryEmail { Email = email, User = usr, UserId = usr.Id });
            _unitOfWork.SaveChanges();
        }

        public static void RemoveSecondaryEmail(this UserManager<User> manager, string userId, string email)
        {
            User usr = database.Users.First(u => u.Id == userId);
            // Matches case-insensitively; First throws if the user has no such secondary address.
            usr.SecondaryEmails.Remove(usr.SecondaryEmails.First(x => x.Email.ToLower() == email.ToLower()));
            _unitOfWork.SaveChanges();
        }

        public static void Update(this UserManager<User> manager, User user)
        {
            // The stored user is found by UserName and Domain together.
            User usr = database.Users.FirstOrDefault(u => u.UserName == user.UserName && u.Domain == user.Domain);

            // AccountStorage is copied for every manager type.
            usr.AccountStorage = user.AccountStorage;

            if (manager is SQLUserManager)
            {
                // Trims surrounding spaces, so " a@x " is saved as "a@x"; a null email stays null.
                usr.Email = user.Email != null ? user.Email.Trim() : null;
                usr.EmailConfirmed = user.EmailConfirmed;
                usr.IsApproved = user.IsApproved;
                usr.IsLockedOut = user.IsLockedOut;
                usr.AccessFailedCount = user.AccessFailedCount;
                usr.LastUpdatedUtc = user.LastUpdatedUtc;
                usr.LastUpdatedByUserProviderKey = user.LastUpdatedByUserProviderKey;
            }
            else if (manager is ADUserManager)
            {
                // For AD managers only Domain is copied besides AccountStorage.
                usr.Domain = user.Domain;
            }
            database.SaveChanges();
        }

    }
}

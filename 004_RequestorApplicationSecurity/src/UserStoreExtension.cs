using Microsoft.AspNet.Identity;
using Requestor.Domain.Model.Entities;

namespace Requestor.Application.Security
{
    public static class UserStoreExtension
    {
        /// <summary>
        /// Extends User Object with method to return the User Manager
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public static UserManager<User> GetUserManager(this User user)
        {
            // Null for a null user or one whose AccountStorage has no active manager; callers must
            // check.
            if ((user != null) && UserManagers.ActiveStorageList.Contains(user.AccountStorage))
            {
                return UserManagers.StorageManagerList[user.AccountStorage];
            }

            return null;
        }
    }
}

/*
 * Keeps a shared static map from account storage kind to an Identity user manager, which must be
 * assigned before either accessor is read.
 */
using Microsoft.AspNet.Identity;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Application.Security
{
    public class UserManagers
    {
        public static Dictionary<UserAccountStorageEnum, UserManager<User>> StorageManagerList;

        public static List<UserAccountStorageEnum> ActiveStorageList => StorageManagerList.Keys.ToList();

        /// <summary>
        /// Throws KeyNotFoundException for a storage kind with no registered manager.
        /// </summary>
        public static UserManager<User> GetUserManager(UserAccountStorageEnum storage) => StorageManagerList[storage];
    }
}

/*
 * Checks that deleting a user through MembershipR also removes that user from the cached user list
 * for SQL storage. The constructor prepares the static state the membership code uses: it runs the
 * Logs class constructor under a short-lived HttpContext, registers a SQL user manager and loads
 * default settings. It then installs a role provider into System.Web.Security.Roles by reflection
 * and makes sure the roles exist. The test then creates the user, confirms it can be looked up and
 * is cached, deletes it, and confirms the cache entry is gone.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Web;
using System.Web.Configuration;
using System.Web.Security;
using Microsoft.AspNet.Identity;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Log;
using Requestor.Application.Core.Roles;
using Requestor.Application.Core.Users;
using Requestor.Application.Security;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Infrastructure.Repository.EF;
using Xunit;

namespace Requestor.Tests
{
    // Sets RequestorConfig.loadedConfig, as ServicesTests and WebTests do: not run beside them.
    [Collection("database")]
    public class UsersListDatabaseTests
    {
        public UsersListDatabaseTests()
        {
            // As PeopleJobsDatabaseTests: the log's paths, the database's accounts, default settings, the roles.
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(new StringWriter()));
            // Running Logs' static constructor while HttpContext.Current is set gives it a request
            // to work from. The context is cleared straight after, so nothing later sees it.
            RuntimeHelpers.RunClassConstructor(typeof(Logs).TypeHandle);
            HttpContext.Current = null;
            // Only SQL storage is registered, so GetAllCachedUsers below asks for the one storage
            // present.
            UserManagers.StorageManagerList = new Dictionary<UserAccountStorageEnum, UserManager<User>> { { UserAccountStorageEnum.SQL, new SQLUserManager() } };
            RequestorConfig.loadedConfig = new RequestorConfig();
            // CustomRoleProvider is found by name in SQLUserManager's assembly and initialized
            // with no settings. Setting Roles' private config and providersCollection fields makes
            // it the enabled default provider without any web.config.
            var provider = (System.Configuration.Provider.ProviderBase)Activator.CreateInstance(typeof(SQLUserManager).Assembly.GetType("Requestor.Application.Security.CustomRoleProvider"));
            provider.Initialize("CustomRoleProvider", new NameValueCollection());
            typeof(Roles).GetField("config", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, new RoleManagerSection { Enabled = true, DefaultProvider = "CustomRoleProvider" });
            typeof(Roles).GetField("providersCollection", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, new RoleProviderCollection { provider });
            RolesR.CheckRolesExist();
            // Drops the context used during role setup, so each test starts with a new one.
            DbContextManager.RemoveCurrentThreadDbContext();
        }

        [Fact]
        public void UsersList_DeletedUserLeavesTheListsCache()
        {
            // CreateUser returns Succeeded, Error and the created User; Error is shown as the
            // message if the assertion fails.
            var created = MembershipR.CreateUser("todelete36", "Secret-2026td", "todelete36@example.com", RolesEnum.EndUser, "Dana", "Deleted", null, TimeZoneInfo.Utc);
            Assert.True(created.Succeeded, created.Error);
            var key = created.User.UserProviderKey;
            // The list's grid reads the users' cache of the chosen storage.
            Assert.NotNull(MembershipR.GetUserByUserProviderKey(key));
            Assert.Contains(MembershipR.GetAllCachedUsers(UserAccountStorageEnum.SQL), u => u.UserProviderKey == key);

            bool passedThruTests;
            // DeleteUser also reports through its out flag, but the test checks only that the
            // result's type is Success and that the key has left the cache.
            var result = MembershipR.DeleteUser(key, ActionInterfaceSourceEnum.Web, out passedThruTests);

            Assert.Equal(Requestor.Domain.Model.OperationMessages.MessageType.Success, result.Type);
            Assert.DoesNotContain(MembershipR.GetAllCachedUsers(UserAccountStorageEnum.SQL), u => u.UserProviderKey == key);
            DbContextManager.RemoveCurrentThreadDbContext();
        }
    }
}

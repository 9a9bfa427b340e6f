/*
 * Runs the users' import checks and imports, and the AD user group settings, against the database
 * through the program's own services. The constructor rebuilds the site's start-up state before
 * each test: log setup under a temporary HttpContext, SQL account storage, a new default
 * RequestorConfig, and the program's role provider placed into Roles through private fields.
 * ImportFile builds in memory the ImportXml that CheckDataIntegration and Import_Users work on, so
 * no file is read. Tests use user names of their own and drop the thread's DbContext between
 * steps, so reads see what was saved.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Web;
using System.Web.Configuration;
using System.Web.Security;
using Microsoft.AspNet.Identity;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Import;
using Requestor.Application.Core.Log;
using Requestor.Application.Core.Roles;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Application.Security;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.OperationMessages;
using Requestor.Domain.Repository;
using Requestor.Infrastructure.Repository.EF;
using Requestor.IoC;
using Xunit;

namespace Requestor.Tests
{
    /// <summary>
    /// The users' import (Account/ImportUsers's check and import steps) and the AD user groups'
    /// administration (Admin/AdUserGroups) through the program's own code, as IoCWorker joins it.
    /// Sets RequestorConfig.loadedConfig: not run beside the tests that set it too.
    /// </summary>
    [Collection("database")]
    public class UsersImportAdGroupsDatabaseTests
    {
        /// <summary>
        /// xUnit creates a new instance per test, so every test starts from this state, including
        /// an unchanged RequireUniqueEmail.
        /// </summary>
        public UsersImportAdGroupsDatabaseTests()
        {
            // As the site's start gives them (see PeopleJobsDatabaseTests): the log's paths, the
            // database's accounts, the default settings and the program's role provider.
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(new StringWriter()));
            // Logs' static constructor runs at most once per AppDomain. The temporary HttpContext
            // is removed right after, so later code sees no request.
            RuntimeHelpers.RunClassConstructor(typeof(Logs).TypeHandle);
            HttpContext.Current = null;
            UserManagers.StorageManagerList = new Dictionary<UserAccountStorageEnum, UserManager<User>> { { UserAccountStorageEnum.SQL, new SQLUserManager() } };
            // The default settings, which the unique-email test changes on this shared static
            // object and then restores.
            RequestorConfig.loadedConfig = new RequestorConfig();
            var provider = (System.Configuration.Provider.ProviderBase)Activator.CreateInstance(typeof(SQLUserManager).Assembly.GetType("Requestor.Application.Security.CustomRoleProvider"));
            provider.Initialize("CustomRoleProvider", new NameValueCollection());
            var providers = new RoleProviderCollection { provider };
            typeof(Roles).GetField("config", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, new RoleManagerSection { Enabled = true, DefaultProvider = "CustomRoleProvider" });
            // Roles is pointed at the provider through private fields instead of a config file. If
            // either field name were not found, GetField would return null and the call would
            // throw.
            typeof(Roles).GetField("providersCollection", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, providers);
            RolesR.CheckRolesExist();
            DbContextManager.RemoveCurrentThreadDbContext();
        }

        /// <summary>
        /// Only Users varies. The other lists are empty rather than null, so the import has no
        /// customers or groups to process.
        /// </summary>
        private static ImportXml ImportFile(params ImportUser[] users)
        {
            // What UserImportFromCsv.GetData reads from the file.
            return new ImportXml
            {
                Users = users.ToList(),
                Customers = new List<ImportCustomer>(),
                InternalGroups = new List<ImportInternalGroup>(),
                OperatorGroups = new List<ImportOperatorGroup>()
            };
        }

        [Fact]
        public void ImportedUsers_AreCreatedWithTheirRole_AndAreRefusedASecondTime()
        {
            var import = ImportFile(
                new ImportUser { UserName = "import27a", Password = "Secret-2026ia", FirstName = "Ida", LastName = "Import", Emails = new List<string> { "import27a@example.com" }, RoleOperator = true },
                new ImportUser { UserName = "import27b", Password = "Secret-2026ib", FirstName = "Ben", LastName = "Import", Emails = new List<string> { "import27b@example.com" }, RoleEndUser = true });

            string errors;
            // The check runs before the import. If it fails, its errors text becomes the
            // assertion's message.
            Assert.True(import.CheckDataIntegration(out errors, ImportTypeEnum.CancelImport, AutheticationTypeEnum.Auto).Type == MessageType.Success, errors);

            var emails = new List<UserContainer>();
            // Import_Users returns how many users it created, which must be 2 for the two entries.
            // emails is passed by reference.
            Assert.Equal(2, import.Import_Users(0, 10, true, ref emails, ImportTypeEnum.CancelImport, AutheticationTypeEnum.Auto));
            DbContextManager.RemoveCurrentThreadDbContext();

            // The users are read back from SQL storage through a new context, and the role flags
            // must match RoleOperator and RoleEndUser.
            var operatorUser = MembershipR.GetUser("import27a", UserAccountStorageEnum.SQL);
            Assert.NotNull(operatorUser);
            Assert.True(operatorUser.IsOperator);
            Assert.Equal("import27a@example.com", operatorUser.Email);
            Assert.True(MembershipR.GetUser("import27b", UserAccountStorageEnum.SQL).IsEndUser);

            // The same file again, where existing users cancel the import: the check names them.
            var again = ImportFile(new ImportUser { UserName = "import27a", Password = "Secret-2026ia", Emails = new List<string> { "import27a@example.com" } });
            // With CancelImport, a user name that already exists makes the check fail, and the
            // errors text must contain that name.
            Assert.NotEqual(MessageType.Success, again.CheckDataIntegration(out errors, ImportTypeEnum.CancelImport, AutheticationTypeEnum.Auto).Type);
            Assert.Contains("import27a", errors);
            DbContextManager.RemoveCurrentThreadDbContext();
        }

        [Fact]
        public void ImportedUsers_SharingAnEmail_AreRefusedWhenEmailsMustBeUnique()
        {
            // The setting is restored in finally, even if an assertion fails.
            RequestorConfig.loadedConfig.AuthentificationModules.Sql.RequireUniqueEmail = true;
            try
            {
                var import = ImportFile(
                    new ImportUser { UserName = "import49a", Password = "Secret-2026ia", FirstName = "Ann", LastName = "Import", Emails = new List<string> { "shared49@example.com" }, RoleEndUser = true },
                    new ImportUser { UserName = "import49b", Password = "Secret-2026ib", FirstName = "Bob", LastName = "Import", Emails = new List<string> { "shared49@example.com" }, RoleEndUser = true });

                string errors;
                Assert.NotEqual(MessageType.Success, import.CheckDataIntegration(out errors, ImportTypeEnum.CancelImport, AutheticationTypeEnum.Auto).Type);
                // The exact error text for two file entries with the same e-mail is checked.
                Assert.Contains("Email is twice in the file.", errors);
            }
            finally
            {
                RequestorConfig.loadedConfig.AuthentificationModules.Sql.RequireUniqueEmail = false;
                DbContextManager.RemoveCurrentThreadDbContext();
            }
        }

        [Fact]
        public void ImportedUser_ListFieldTakesTheItemOfItsOwnField()
        {
            // Two list fields given the same value: the second user's value becomes an item of its own field.
            var fields = IoCWorker.Resolve<IUserFieldService>();
            // AddType returns each drop-down's id, which becomes the key of an ImportUser's Fields
            // entry.
            int size = fields.AddType(Requestor.Domain.Enumerations.CustomFieldTypeEnum.DropDown, 100, "Size 69"), shirt = fields.AddType(Requestor.Domain.Enumerations.CustomFieldTypeEnum.DropDown, 101, "Shirt 69");
            DbContextManager.RemoveCurrentThreadDbContext();
            var import = ImportFile(
                new ImportUser { UserName = "import69a", Password = "Secret-2026ia", Emails = new List<string> { "import69a@example.com" }, RoleEndUser = true, Fields = new Dictionary<int, string> { { size, "Large 69" } } },
                new ImportUser { UserName = "import69b", Password = "Secret-2026ib", Emails = new List<string> { "import69b@example.com" }, RoleEndUser = true, Fields = new Dictionary<int, string> { { shirt, "Large 69" } } });

            var emails = new List<UserContainer>();
            // Both users import, even though the two fields receive the same text value.
            Assert.Equal(2, import.Import_Users(0, 10, true, ref emails, ImportTypeEnum.CancelImport, AutheticationTypeEnum.Auto));
            DbContextManager.RemoveCurrentThreadDbContext();

            fields = IoCWorker.Resolve<IUserFieldService>();
            var data = fields.GetUserFieldData(MembershipR.GetUser("import69b", UserAccountStorageEnum.SQL).UserProviderKey, shirt);
            // The second user's value must point at an item whose UserFieldId is shirt, not at the
            // item with the same text under size.
            Assert.Equal(shirt, fields.GetFieldItem(data.UserFieldItemId.Value).UserFieldId);
            DbContextManager.RemoveCurrentThreadDbContext();
        }

        [Fact]
        public void AdUserGroup_IsSavedWithItsTypeAndRoleSettings()
        {
            var groups = IoCWorker.Resolve<IAdUserGroupService>();
            // Stores the group by its id with a name and a domain. SaveChanges is needed before
            // the settings calls below can find it.
            groups.UpsertAdUserGroup("S-1-5-21-27-27-27-1101", "Service desk 27", "corp.example");
            IoCWorker.Resolve<IUnitOfWork>().SaveChanges();
            DbContextManager.RemoveCurrentThreadDbContext();

            groups = IoCWorker.Resolve<IAdUserGroupService>();
            int errorsCount;
            // SetAdUserGroupType returns true for the group just saved and false for an id that
            // was never stored. errorsCount is not checked.
            Assert.True(groups.SetAdUserGroupType("S-1-5-21-27-27-27-1101", AdUserGroupTypeEnum.OperatorGroup, out errorsCount));
            // Operator becomes the default role, and the true argument is what
            // SetDefaultRoleForUsersWithoutRole is checked against below.
            groups.SetAdUserGroupAutomaticRoleSettings("S-1-5-21-27-27-27-1101", RolesEnum.Operator, true, false);
            Assert.False(groups.SetAdUserGroupType("S-1-5-21-27-27-27-9999", AdUserGroupTypeEnum.OperatorGroup, out errorsCount));
            DbContextManager.RemoveCurrentThreadDbContext();

            // Single requires the group to appear exactly once in the list, which is read through
            // a new context.
            var saved = IoCWorker.Resolve<IAdUserGroupService>().GetAdUserGroupsWithUsersCount(null).Single(g => g.AdUserGroup.Id == "S-1-5-21-27-27-27-1101").AdUserGroup;
            Assert.Equal("Service desk 27", saved.Name);
            Assert.Equal(AdUserGroupTypeEnum.OperatorGroup, saved.Type);
            Assert.Equal(RolesEnum.Operator, saved.DefaultRole);
            Assert.True(saved.SetDefaultRoleForUsersWithoutRole);
            // An operator group of the group's name mirrors it.
            Assert.Contains(IoCWorker.Resolve<IOperatorGroupService>().GetAllAsQueryable().ToList(), og => og.AdUserGroup != null && og.AdUserGroup.Id == saved.Id && og.Name == "Service desk 27");
            DbContextManager.RemoveCurrentThreadDbContext();
        }
    }
}

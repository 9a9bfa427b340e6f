/*
 * Drives account features through the program's own controllers and services on the database. The
 * features are confirming an e-mail from its verification key, promoting a secondary address to
 * primary, the customer users grid, the registration form's Role field, and refusing an expired
 * JWT at sign-on. The constructor, which xUnit runs before each test, prepares the static state
 * the tests rely on and installs the CustomRoleProvider into Roles by reflection before
 * RolesR.CheckRolesExist. Tests write, call DbContextManager.RemoveCurrentThreadDbContext, then
 * read again, so each check sees what was stored rather than entities the writing context still
 * holds. Shared settings that a test changes are put back in a finally block.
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
using System.Web.Mvc;
using System.Web.Security;
using Microsoft.AspNet.Identity;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Log;
using Requestor.Application.Core.Roles;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Application.Security;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using Requestor.Infrastructure.Repository.EF;
using Requestor.IoC;
using RequestorWebMVC.Controllers;
using Xunit;

namespace Requestor.Tests
{
    // Sets RequestorConfig.loadedConfig, as ServicesTests and WebTests do: not run beside them.
    [Collection("database")]
    public class AccountEmailsGridAndSignOnDatabaseTests
    {
        public AccountEmailsGridAndSignOnDatabaseTests()
        {
            // As PeopleJobsDatabaseTests: the log outside a site, the database's accounts, the default settings and
            // the program's role provider.
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(new StringWriter()));
            RuntimeHelpers.RunClassConstructor(typeof(Logs).TypeHandle);
            HttpContext.Current = null;
            // SQL becomes the only account storage; the cast to SQLUserManager in the secondary
            // e-mail test depends on this.
            UserManagers.StorageManagerList = new Dictionary<UserAccountStorageEnum, UserManager<User>> { { UserAccountStorageEnum.SQL, new SQLUserManager() } };
            RequestorConfig.loadedConfig = new RequestorConfig();
            // The provider is found by full name in SQLUserManager's assembly and built with its
            // parameterless constructor; an unknown name makes GetType return null and
            // CreateInstance throw.
            var provider = (System.Configuration.Provider.ProviderBase)Activator.CreateInstance(typeof(SQLUserManager).Assembly.GetType("Requestor.Application.Security.CustomRoleProvider"));
            provider.Initialize("CustomRoleProvider", new NameValueCollection());
            // Roles' private static config and provider collection are written by reflection, so
            // Roles uses this provider without any web.config section. If System.Web lacks either
            // field, GetField returns null and SetValue throws.
            typeof(Roles).GetField("config", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, new RoleManagerSection { Enabled = true, DefaultProvider = "CustomRoleProvider" });
            typeof(Roles).GetField("providersCollection", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, new RoleProviderCollection { provider });
            RolesR.CheckRolesExist();
            DbContextManager.RemoveCurrentThreadDbContext();
        }

        [Fact]
        public void EmailVerificationLink_ConfirmsTheAddressItWasSentTo()
        {
            // The pending row ties a fresh Guid to the user's provider key and address; the
            // controller is given only the Guid, as text.
            var user = MembershipR.CreateUser("verify27", "Secret-2026ve", "verify27@example.com", RolesEnum.EndUser, "Vera", "Verify", null, TimeZoneInfo.Utc).User;
            var key = Guid.NewGuid();
            IoCWorker.Resolve<IUserDetailService>().InsertUserAwaitingForEmailVerification(new UserAwaitingForEmailVerification { Key = key, UserProviderKey = user.UserProviderKey, Email = "verify27@example.com", RegisteredUtc = DateTime.UtcNow });
            // Dropped so the controller reads the verification row from the database, not from the
            // context that inserted it.
            DbContextManager.RemoveCurrentThreadDbContext();

            // A verified key redirects to LogOnDefault; any other result type makes the cast throw
            // and fails the test.
            var result = (RedirectToRouteResult)new SupportCentreController().EmailVerification(key.ToString());
            Assert.Equal("LogOnDefault", result.RouteValues["action"]);
            DbContextManager.RemoveCurrentThreadDbContext();
            // EmailConfirmed is read through a new context, so it shows what the controller saved.
            Assert.True(DbContextManager.GetDbContext().Users.Single(u => u.Id == user.UserProviderKey).EmailConfirmed);
            DbContextManager.RemoveCurrentThreadDbContext();
        }

        [Fact]
        public void SetAsPrimaryEmail_AccountWithoutPrimaryTakesTheSecondary()
        {
            // Created with no e-mail, so the account has no primary address before the secondary
            // one is added.
            var user = MembershipR.CreateUser("primary27", "Secret-2026pr", null, RolesEnum.EndUser, "Pia", "Primary", null, TimeZoneInfo.Utc).User;
            var manager = (SQLUserManager)user.User.GetUserManager();
            manager.AddSecondaryEmail(user.UserProviderKey, "primary27@example.com");
            DbContextManager.RemoveCurrentThreadDbContext();

            manager.SetAsPrimaryEmail(user.UserProviderKey, "primary27@example.com");
            DbContextManager.RemoveCurrentThreadDbContext();
            var stored = DbContextManager.GetDbContext().Users.Single(u => u.Id == user.UserProviderKey);
            // The address now stands in Email and the secondary list is empty, so it was moved
            // rather than copied.
            Assert.Equal("primary27@example.com", stored.Email);
            Assert.Empty(stored.SecondaryEmails);
            DbContextManager.RemoveCurrentThreadDbContext();
        }

        [Fact]
        public void CustomersUsersGrid_ListsTheUsersUnderTheGridsColumns()
        {
            var creator = MembershipR.CreateUser("custop27", "Secret-2026co", "custop27@example.com", RolesEnum.Operator, "Cora", "Operator", null, TimeZoneInfo.Utc).User;
            var customers = IoCWorker.Resolve<ICustomerService>();
            var customer = new Customer { Name = "Users grid 27", TimeZone = TimeZoneInfo.Utc };
            // Saved through the unit of work so that customer.Id is set before AddUserToCustomer
            // uses it.
            customers.Insert(customer, creator.UserProviderKey, ActionInterfaceSourceEnum.Web);
            IoCWorker.Resolve<IUnitOfWork>().SaveChanges();
            var user = MembershipR.CreateUser("custuser27", "Secret-2026cu", "custuser27@example.com", RolesEnum.EndUser, "Cyril", "User", null, TimeZoneInfo.Utc).User;
            customers.AddUserToCustomer(user.UserProviderKey, customer.Id, creator.UserProviderKey, ActionInterfaceSourceEnum.Web);
            DbContextManager.RemoveCurrentThreadDbContext();

            // No column, as a grid without a sort name asks.
            var data = IoCWorker.Resolve<CustomersController>().CustomerUsers(customer.Id, 1, 20, "", "asc").Data;
            // Data is an object, so records is read by reflection. Only the end user was added to
            // the customer; the operator who created it is not counted.
            Assert.Equal(1, (int)data.GetType().GetProperty("records").GetValue(data));
            // The customer page's own first column: the row carries the names its grid reads.
            var grid = IoCWorker.Resolve<CustomersController>().CustomerUsers(customer.Id, 1, 20, "UserFullName", "desc").Data;
            var row = ((IEnumerable<object>)grid.GetType().GetProperty("rows").GetValue(grid)).Single();
            // Single fails unless the grid holds exactly one row; UserFullName joins first and
            // last name with a space, and Role carries the role's enum number.
            Assert.Equal("Cyril User", row.GetType().GetProperty("UserFullName").GetValue(row));
            Assert.Equal((int)RolesEnum.EndUser, row.GetType().GetProperty("Role").GetValue(row));
            DbContextManager.RemoveCurrentThreadDbContext();
        }

        [Fact]
        public void RegisterUser_TheFormOpensWithTheRoleFieldHidden()
        {
            // Sets ShowInRegistrationForm on the one Role field in the shared database and saves
            // it, dropping the context so the next read sees the stored flag.
            Action<bool> showRole = show =>
            {
                IoCWorker.Resolve<IUserFieldRepository>().Query().Single(f => f.FieldType == UserFieldTypeEnum.Role).ShowInRegistrationForm = show;
                IoCWorker.Resolve<IUnitOfWork>().SaveChanges();
                DbContextManager.RemoveCurrentThreadDbContext();
            };
            var admin = MembershipR.CreateUser("regadmin59", "Secret-2026ra", null, RolesEnum.Administrator, "Rita", "Register", null, TimeZoneInfo.Utc).User;
            showRole(false);
            DashboardReportInventoryDatabaseTests.SignIn("regadmin59", admin.UserProviderKey);
            try
            {
                // Opened from an internal group's page, which presets the group and its role.
                var model = (RequestorWebMVC.Models.RegisterUserModel)((ViewResult)IoCWorker.Resolve<AccountController>().RegisterUser(null, 1, null)).Model;
                // With the flag off, the Role field is left out of the form's fields even though
                // the group page presets a role.
                Assert.DoesNotContain(model.Fields, f => f.FieldType == UserFieldTypeEnum.Role);
            }
            finally
            {
                // Sign-out and restoring the flag to true run even when the assertion fails, so
                // later tests find the field shown and no one signed in.
                DashboardReportInventoryDatabaseTests.SignOut();
                showRole(true);
            }
        }

        [Fact]
        public void JwtSignOn_RefusesATokenPastItsExpiry()
        {
            MembershipR.CreateUser("jwtuser27", "Secret-2026jw", "jwtuser27@example.com", RolesEnum.EndUser, "Jana", "Token", null, TimeZoneInfo.Utc);
            DbContextManager.RemoveCurrentThreadDbContext();
            // The loaded sign-on settings are kept aside because the test replaces this shared
            // static; finally puts them back.
            var savedSso = SingleSignOnConfig.loadedConfig;
            SingleSignOnConfig.loadedConfig = new SingleSignOnConfig { JWTTurnOn = true, JWTSharedSecret = "shared-secret-27", JWTIdentificationData = IdentificationDataEnum.Email };
            try
            {
                // Base64url as JWT uses it: padding dropped, and '+' and '/' replaced by '-' and
                // '_'. For example, the text "a" encodes to "YQ==" and then to "YQ".
                Func<string, string> base64Url = text => Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(text)).TrimEnd('=').Replace('+', '-').Replace('/', '_');
                // Signed as the portal signs it, issued two hours ago and expired an hour ago.
                var expired = (long)(DateTime.UtcNow.AddHours(-1) - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
                var unsigned = base64Url("{\"alg\":\"HS256\",\"typ\":\"JWT\"}") + "." + base64Url("{\"sub\":\"jwtuser27@example.com\",\"iat\":" + (expired - 3600) + ",\"exp\":" + expired + "}");
                var controller = new RequestorWebMVC.Areas.ExternalAccounts.Controllers.SingleSignOnJWTController();

                // The signature comes from the controller's own SignToken over header.payload with
                // the configured secret, so only the expiry is left to refuse the token. The
                // refusal arrives as a view carrying the error, not as a redirect.
                var result = Assert.IsType<ViewResult>(controller.Index(unsigned + "." + controller.SignToken(unsigned, "shared-secret-27"), null));

                Assert.Equal("JWT Token is expired or not yet valid.", ((RequestorWebMVC.Areas.ExternalAccounts.Models.SingleSignOnJWTModel)result.Model).ErrorMessage);
            }
            finally
            {
                SingleSignOnConfig.loadedConfig = savedSso;
                DbContextManager.RemoveCurrentThreadDbContext();
            }
        }
    }
}

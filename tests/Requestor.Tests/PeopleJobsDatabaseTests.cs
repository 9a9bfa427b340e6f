/*
 * Runs the program's services, controllers and one Razor view against its database through the IoC
 * container, with each test creating its own users, customers or groups under names of its own.
 * The constructor sets up the process-wide state the tests share: the log's paths, the SQL user
 * manager, default settings, and the role provider that System.Web's Roles class would otherwise
 * read from Web.config. A test ends a step by dropping the thread's DbContext, so the next resolve
 * reads from the database rather than from entities already tracked. The import test also fakes a
 * hosted request, session and site folder, renders the columns form and posts it back through MVC
 * model binding.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Web;
using System.Web.Configuration;
using System.Web.Mvc;
using System.Web.Routing;
using System.Web.Security;
using Microsoft.AspNet.Identity;
using Requestor.Application.Core.Log;
using Requestor.Application.Security;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Roles;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using Requestor.Infrastructure.Repository.EF;
using Requestor.IoC;
using RequestorWebMVC.Controllers;
using RequestorWebMVC.Models;
using Xunit;

namespace Requestor.Tests
{
    // Sets RequestorConfig.loadedConfig, as ServicesTests and WebTests do: not run beside them.
    [Collection("database")]
    public class PeopleJobsDatabaseTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so this set-up runs before each one and
        /// reassigns the statics each time.
        /// </summary>
        public PeopleJobsDatabaseTests()
        {
            // The program's log takes its files' paths from the request when first used: outside a site
            // they stay empty, and Logs writes nothing (the customers' search index, which has no folder
            // outside a site either, logs its failure there).
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(new StringWriter()));
            // Forces the static constructor to run now, while the throwaway request is current; a
            // class constructor runs once per AppDomain, so later code never runs it again.
            RuntimeHelpers.RunClassConstructor(typeof(Logs).TypeHandle);
            // Cleared so the services below run as they would outside a site.
            HttpContext.Current = null;
            // As the site's start gives them: the database's accounts and the default settings.
            UserManagers.StorageManagerList = new Dictionary<UserAccountStorageEnum, UserManager<User>> { { UserAccountStorageEnum.SQL, new SQLUserManager() } };
            // A fresh default settings object, replacing any that a previous test left.
            RequestorConfig.loadedConfig = new RequestorConfig();
            // The roles through the program's role provider, as the site's Web.config names it (outside a site
            // System.Web reads no roleManager section).
            var provider = (System.Configuration.Provider.ProviderBase)Activator.CreateInstance(typeof(SQLUserManager).Assembly.GetType("Requestor.Application.Security.CustomRoleProvider"));
            // An empty configuration gives the provider only its name, which DefaultProvider below
            // must match.
            provider.Initialize("CustomRoleProvider", new NameValueCollection());
            // The collection keys the provider by that name, so Roles can find it as the default.
            var providers = new RoleProviderCollection { provider };
            // Writes the private statics that Roles would fill from a roleManager section, turning
            // Roles on with this provider as the default, so Roles calls reach it without any
            // config file.
            typeof(Roles).GetField("config", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, new RoleManagerSection { Enabled = true, DefaultProvider = "CustomRoleProvider" });
            typeof(Roles).GetField("providersCollection", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, providers);
            RolesR.CheckRolesExist();
            // Drops the context used during set-up so each test starts with a fresh one.
            DbContextManager.RemoveCurrentThreadDbContext();
        }

        [Fact]
        public void UserFields_AreThisVersionsAndCreatingAnOperatorSucceeds()
        {
            var fields = IoCWorker.Resolve<IUserFieldService>().GetAllAsQueryable().ToList();
            // Registering a user reads these three; no field is of a type this version doesn't handle.
            Assert.Contains(fields, f => f.FieldType == UserFieldTypeEnum.Email && f.Required);
            Assert.Contains(fields, f => f.FieldType == UserFieldTypeEnum.UserName);
            Assert.Contains(fields, f => f.FieldType == UserFieldTypeEnum.Role);
            // Enum.IsDefined is false for a stored number with no member, such as a field type
            // kept as 99 when the enum has no 99.
            Assert.All(fields, f => Assert.True(Enum.IsDefined(typeof(UserFieldTypeEnum), f.FieldType)));
            Assert.All(IoCWorker.Resolve<ICustomerFieldService>().GetAllAsQueryable().ToList(), f => Assert.True(Enum.IsDefined(typeof(CustomerFieldTypeEnum), f.FieldType)));

            // Creates an operator in UTC; the null argument is passed as is.
            var created = MembershipR.CreateUser("operator27", "Secret-2026op", "operator27@example.com", RolesEnum.Operator, "Olga", "Operator", null, TimeZoneInfo.Utc);
            // On failure the result's Error text becomes the assertion message.
            Assert.True(created.Succeeded, created.Error);
            Assert.True(created.User.IsOperator);
            // Reads the detail back by the provider key to confirm the first name was stored with
            // the account.
            Assert.Equal("Olga", IoCWorker.Resolve<IUserDetailService>().Get(created.User.UserProviderKey).FirstName);
            DbContextManager.RemoveCurrentThreadDbContext();
        }

        [Fact]
        public void Customer_IsCreatedAndGetsAUser()
        {
            // This operator's key is passed as the acting user for every customer change below.
            var creator = MembershipR.CreateUser("creator27", "Secret-2026cr", "creator27@example.com", RolesEnum.Operator, "Carla", "Creator", null, TimeZoneInfo.Utc).User;
            // A rule on "customer created" sends a webhook for the new customer.
            var rule = new AutomationEvent { Name = "Customer created 27", Area = AutomationEventAreaTypeEnum.Customer, Sources = new List<AutomationEventSource> { new AutomationEventSource { Event = AutomationEventSourceEnum.CustomerCreated } },
                Actions = new List<AutomationEventAction> { new AutomationEventAction { ActionType = AutomationEventActionEnum.SendWebhook, Url = "http://crm.local/{{ID}}", Text = "{{NAME}}", FormMethod = FormMethodEnum.Post } } };
            // The rule is saved before the customer is inserted, so it exists when the insert's
            // event is raised.
            IoCWorker.Resolve<IAutomationEventService>().Save(rule, true);
            var customers = IoCWorker.Resolve<ICustomerService>();
            var customer = new Customer { Name = "Acme 27", TimeZone = TimeZoneInfo.Utc };
            customers.Insert(customer, creator.UserProviderKey, ActionInterfaceSourceEnum.Web);
            // The insert only stages the customer; SaveChanges writes it, and Id is above zero
            // only once the database has given it one.
            IoCWorker.Resolve<IUnitOfWork>().SaveChanges();
            Assert.True(customer.Id > 0);
            // The {{ID}} placeholder in the rule's URL is filled with the new customer's Id, so
            // for Id 5 the queued URL ends in "/5".
            Assert.Contains(IoCWorker.Resolve<IWebHookQueueItemService>().WebHookQueueItemQueryable().Where(w => w.AutomationEventId == rule.Id).ToList(), w => w.Url == "http://crm.local/" + customer.Id);

            var user = MembershipR.CreateUser("enduser27", "Secret-2026eu", "enduser27@example.com", RolesEnum.EndUser, "Erik", "User", null, TimeZoneInfo.Utc);
            customers.AddUserToCustomer(user.User.UserProviderKey, customer.Id, creator.UserProviderKey, ActionInterfaceSourceEnum.Web);
            // Dropping the context here makes the count query below read the stored link rather
            // than tracked entities.
            DbContextManager.RemoveCurrentThreadDbContext();

            // Single fails the test unless exactly one row has this customer's Id.
            var row = IoCWorker.Resolve<ICustomerService>().GetAllWithUsersCount(false, null, null).Single(c => c.Customer.Id == customer.Id);
            Assert.Equal("Acme 27", row.Customer.Name);
            // Only the end user was added, so the customer has one user.
            Assert.Equal(1, row.UsersCount);
            DbContextManager.RemoveCurrentThreadDbContext();

            // Set to the same customer again without rights, the user loses those granted before.
            customers = IoCWorker.Resolve<ICustomerService>();
            // Grants the right first, so that the call below has something to take away.
            customers.ChangeAccessOthersTickets(user.User.UserProviderKey, customer.Id, true, ActionInterfaceSourceEnum.Web);
            customers.SetUserToCustomer(user.User.UserProviderKey, customer.Id, false, false, creator.UserProviderKey, ActionInterfaceSourceEnum.Web);
            DbContextManager.RemoveCurrentThreadDbContext();
            // Read in a fresh context, so the assertion sees the stored flag after both calls.
            Assert.False(IoCWorker.Resolve<ICustomerService>().UsersQueryable(customer.Id).Single().CanAccessOthersTickets);
            DbContextManager.RemoveCurrentThreadDbContext();
        }

        [Fact]
        public void Customer_WithAnEmailAndAPhoneIsDeleted()
        {
            var creator = MembershipR.CreateUser("deleter39", "Secret-2026dl", "deleter39@example.com", RolesEnum.Operator, "Dana", "Deleter", null, TimeZoneInfo.Utc).User;
            var customer = new Customer
            {
                Name = "Acme 39",
                TimeZone = TimeZoneInfo.Utc,
                Emails = new List<CustomerEmail> { new CustomerEmail { Email = "acme39@example.com" } },
                Phones = new List<CustomerPhone> { new CustomerPhone { Phone = "+420111000039" } }
            };
            // Emails and phones are child collections of the customer, inserted together with it.
            IoCWorker.Resolve<ICustomerService>().Insert(customer, creator.UserProviderKey, ActionInterfaceSourceEnum.Web);
            IoCWorker.Resolve<IUnitOfWork>().SaveChanges();
            DbContextManager.RemoveCurrentThreadDbContext();

            // In a context of its own, as Customers/Delete does in its request.
            Assert.True(IoCWorker.Resolve<ICustomerService>().Delete(customer.Id, false, creator.UserProviderKey, ActionInterfaceSourceEnum.Web).Success);
            DbContextManager.RemoveCurrentThreadDbContext();
            // Get returns null once the row is gone.
            Assert.Null(IoCWorker.Resolve<ICustomerService>().Get(customer.Id));
            DbContextManager.RemoveCurrentThreadDbContext();
        }

        [Fact]
        public void OperatorGroup_GetsAMember()
        {
            var user = MembershipR.CreateUser("groupmember27", "Secret-2026gm", "groupmember27@example.com", RolesEnum.Operator, "Greta", "Member", null, TimeZoneInfo.Utc);
            var groups = IoCWorker.Resolve<IOperatorGroupService>();
            var group = new OperatorGroup { Name = "Second line 27" };
            // Insert fills group.Id, which the next call needs.
            groups.Insert(group);
            groups.SetUserToOperatorGroup(user.User.UserProviderKey, group.Id);
            DbContextManager.RemoveCurrentThreadDbContext();

            // Compares as sequences: the group must have exactly one member, the new user.
            Assert.Equal(new[] { user.User.UserProviderKey }, IoCWorker.Resolve<IOperatorGroupService>().GetAllUsers(group.Id));
            DbContextManager.RemoveCurrentThreadDbContext();
        }

        [Fact]
        public void InternalGroupMembers_AreFilteredByFullName()
        {
            var alice = MembershipR.CreateUser("alice49", "Secret-2026al", "alice49@example.com", RolesEnum.Operator, "Alice", "Member", null, TimeZoneInfo.Utc).User;
            var bruno = MembershipR.CreateUser("bruno49", "Secret-2026br", "bruno49@example.com", RolesEnum.Operator, "Bruno", "Member", null, TimeZoneInfo.Utc).User;
            var groups = IoCWorker.Resolve<IInternalGroupService>();
            var group = new InternalGroup { Name = "Members 49", TimeZone = TimeZoneInfo.Utc };
            groups.Insert(group);
            // Saved before AddUser, so the group has its database Id when members are added.
            IoCWorker.Resolve<IUnitOfWork>().SaveChanges();
            groups.AddUser(group.Id, alice.UserProviderKey);
            groups.AddUser(group.Id, bruno.UserProviderKey);
            DbContextManager.RemoveCurrentThreadDbContext();

            // The controller is built by hand with services from the container, as the site's
            // dependency resolver would build it.
            var controller = new InternalGroupsController(IoCWorker.Resolve<IUnitOfWork>(), IoCWorker.Resolve<IInternalGroupService>(), IoCWorker.Resolve<IUserService>());
            // Page 1 with 20 rows, sorted by user name ascending, for this group, with "Alice
            // Member" as the full-name filter.
            var data = controller.InternalGroupUsers(1, 20, "UserName", "asc", group.Id, null, "Alice Member", null).Data;
            // Data is an anonymous object, so "records" is read by reflection; 1 of the 2 members
            // matches the filter.
            Assert.Equal(1, data.GetType().GetProperty("records").GetValue(data));
            DbContextManager.RemoveCurrentThreadDbContext();
        }

        [Fact]
        public void CustomerList_SortsByTheGridsColumnsBothWays()
        {
            var creator = MembershipR.CreateUser("sorter27", "Secret-2026so", "sorter27@example.com", RolesEnum.Operator, "Sam", "Sorter", null, TimeZoneInfo.Utc).User;
            var customers = IoCWorker.Resolve<ICustomerService>();
            // Inserted in B-then-A order, so a correct ascending result cannot come from insertion
            // order.
            foreach (var name in new[] { "Sort B 27", "Sort A 27" })
                customers.Insert(new Customer { Name = name, TimeZone = TimeZoneInfo.Utc }, creator.UserProviderKey, ActionInterfaceSourceEnum.Web);
            IoCWorker.Resolve<IUnitOfWork>().SaveChanges();

            // The check CustomersData makes of the grid's column before it orders by it.
            var isSortable = typeof(RequestorWebMVC.Controllers.CustomersController).GetMethod("IsSortablePropertyPath", BindingFlags.NonPublic | BindingFlags.Static);
            Assert.True((bool)isSortable.Invoke(null, new object[] { typeof(CustomerAndUsersCount), "Customer.Name" }));
            Assert.True((bool)isSortable.Invoke(null, new object[] { typeof(CustomerAndUsersCount), "UsersCount" }));
            // A nested path is accepted only when every segment is a real property, so
            // "Customer.Nothing" is refused.
            Assert.False((bool)isSortable.Invoke(null, new object[] { typeof(CustomerAndUsersCount), "Customer.Nothing" }));

            // The prefix keeps only this test's customers in the query.
            var query = customers.GetAllWithUsersCount(false, null, null).Where(c => c.Customer.Name.StartsWith("Sort "));
            // The string OrderBy comes from System.Linq.Dynamic.Core; adding "descending" reverses
            // the order, as the next line checks.
            Assert.Equal(new[] { "Sort A 27", "Sort B 27" }, query.OrderBy("Customer.Name").Select(c => c.Customer.Name).ToArray());
            Assert.Equal(new[] { "Sort B 27", "Sort A 27" }, query.OrderBy("Customer.Name descending").Select(c => c.Customer.Name).ToArray());
            DbContextManager.RemoveCurrentThreadDbContext();
        }

        [Fact]
        public void CustomerGridColumnSettings_OfferEachCustomFieldTheUserHasNoColumnFor()
        {
            var fields = IoCWorker.Resolve<ICustomerFieldService>();
            // Two textbox fields of the same kind; the returned ints are the field ids that the
            // column settings use.
            int first = fields.AddType(CustomFieldTypeEnum.Textbox, 50, "Text A 82"), second = fields.AddType(CustomFieldTypeEnum.Textbox, 51, "Text B 82");
            // Another user has a column for the second field; this user one for the first (of the same kind) only.
            var customers = IoCWorker.Resolve<ICustomerService>();
            // The lists run in parallel: grid field type, custom field id, shown, then the key of
            // the user the columns belong to.
            customers.SetColumnsOrder(new List<int> { (int)CustomerGridFieldTypeEnum.Custom }, new List<int?> { second }, new List<bool> { true }, "other-user-82");
            customers.SetColumnsOrder(new List<int> { (int)CustomerGridFieldTypeEnum.Custom }, new List<int?> { first }, new List<bool> { true }, "user-82");
            DbContextManager.RemoveCurrentThreadDbContext();

            var columns = IoCWorker.Resolve<ICustomerService>().ColumnsForUserAndSettings("user-82");
            // A column may carry only the navigation and not the id, so both are checked; the
            // user's own column appears once.
            Assert.Single(columns, c => (c.CustomerFieldId ?? c.CustomerField?.Id) == first);
            // The second field appears once, as a hidden column the user may switch on, even
            // though only another user had a column for it.
            Assert.Single(columns, c => (c.CustomerFieldId ?? c.CustomerField?.Id) == second && !c.Show);
            DbContextManager.RemoveCurrentThreadDbContext();
        }

        [Fact]
        public void CustomersImport_TheEmailColumnChosenOnTheColumnsFormIsImported()
        {
            // The uploaded file in the site's App_Data/customer-import-ajax, found through the request as on the site.
            var site = Path.Combine(Path.GetTempPath(), "requestor-tst-site") + "/";
            Directory.CreateDirectory(Path.Combine(site, "App_Data", "customer-import-ajax"));
            var file = Guid.NewGuid().ToString("D") + ".csv";
            // Row B's Email cell holds two addresses separated by a space, which must import as
            // two e-mails in order.
            File.WriteAllText(Path.Combine(site, "App_Data", "customer-import-ajax", file), "Name,Email\nImport 36 A,a36@example.com\nImport 36 B,b36@example.com b36x@example.com\n");
            // Set before the request is made so that hosted paths resolve into the temp site
            // folder; reset in finally so later tests see no site.
            AppDomain.CurrentDomain.SetData(".appPath", site);
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            // A request with no page or query, only enough for the runtime to map paths through.
            HttpContext.Current = new HttpContext(new System.Web.Hosting.SimpleWorkerRequest("", "", new StringWriter()));
            try
            {
                var controller = (CustomersController)IoCWorker.Resolve(typeof(CustomersController));
                // HttpContext outside hosting has no session, so the wrapper supplies one the
                // controller can use.
                controller.ControllerContext = new ControllerContext(new ContextWithSession(HttpContext.Current), new RouteData(), controller);
                controller.Session["FileName"] = file; // what GetSeparator keeps of the upload
                // With a header row and a comma separator, Import moves on to column selection.
                Assert.Equal("SelectColumns", ((RedirectToRouteResult)controller.Import(new CustomerImportModel { HaveHeader = true, MySeparator = "," })).RouteValues["action"]);

                // The columns form as the site renders it, posted with the name and e-mail columns chosen.
                var html = RenderSiteView("~/Views/Customers/SelectColumns.cshtml", ((ViewResult)controller.SelectColumns()).Model, controller.ControllerContext);
                var document = new HtmlAgilityPack.HtmlDocument();
                document.LoadHtml(html);
                var form = new NameValueCollection();
                // Hidden inputs are copied as the browser would post them.
                foreach (var input in document.DocumentNode.SelectNodes("//form//input[@type='hidden']"))
                    form.Add(input.GetAttributeValue("name", ""), input.GetAttributeValue("value", ""));
                foreach (var select in document.DocumentNode.SelectNodes("//form//select"))
                {
                    // The part of the select's name before the first dot, plus ".FieldType", finds
                    // the hidden field type of the same row; for example "A[0].B" looks up
                    // "A[0].FieldType".
                    var fieldType = form[select.GetAttributeValue("name", "").Split('.')[0] + ".FieldType"];
                    // Name and Email rows choose the option with that text; any other row chooses
                    // the option with empty text, and nothing is posted if there is none.
                    var option = select.SelectNodes("option").FirstOrDefault(o => o.InnerText == (fieldType == "Name" || fieldType == "Email" ? fieldType : ""));
                    if (option != null)
                        form.Add(select.GetAttributeValue("name", ""), option.GetAttributeValue("value", ""));
                }
                // Binds as a POST would, from the collected form values, using the invariant
                // culture.
                var model = (CustomerSelectedModel)new DefaultModelBinder().BindModel(controller.ControllerContext, new ModelBindingContext
                {
                    ModelMetadata = ModelMetadataProviders.Current.GetMetadataForType(null, typeof(CustomerSelectedModel)),
                    ValueProvider = new NameValueCollectionValueProvider(form, System.Globalization.CultureInfo.InvariantCulture)
                });
                Assert.Equal("CheckImportData", ((RedirectToRouteResult)controller.SelectColumns(model)).RouteValues["action"]);
                // CheckDataIntegrity has to report "ok" before the import runs.
                Assert.Equal("ok", controller.CheckDataIntegrity().Data);
                controller.ImportCutomersCount(0, 10);
            }
            finally
            {
                HttpContext.Current = null;
                AppDomain.CurrentDomain.SetData(".appPath", null);
                AppDomain.CurrentDomain.SetData(".appVPath", null);
            }
            DbContextManager.RemoveCurrentThreadDbContext();

            var imported = IoCWorker.Resolve<ICustomerService>().GetAllAsQueryable().Single(c => c.Name == "Import 36 B");
            // The e-mails are ordered by Index, so the two addresses must come back in the order
            // they had in the cell.
            Assert.Equal(new[] { "b36@example.com", "b36x@example.com" }, imported.Emails.OrderBy(e => e.Index).Select(e => e.Email));
            DbContextManager.RemoveCurrentThreadDbContext();
        }

        /// <summary>A view of the site's folder compiled as the site's Razor compiles it, and rendered with the model its action gives.</summary>
        private static string RenderSiteView(string virtualPath, object model, ControllerContext context)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs from the test's base folder; if no parent holds the site folder,
            // GetDirectoryName of the root returns null and Path.Combine throws, failing the test.
            while (!Directory.Exists(Path.Combine(dir, "001_RequestorWebMVC")))
                dir = Path.GetDirectoryName(dir);
            var site = Path.Combine(dir, "001_RequestorWebMVC", "src", "RequestorWebMVC");
            // Drops the leading "~/", so "~/Views/Customers/SelectColumns.cshtml" becomes
            // "Views/Customers/SelectColumns.cshtml" under the site folder.
            var path = Path.Combine(site, virtualPath.Substring(2));
            var host = new System.Web.Mvc.Razor.MvcWebPageRazorHost(virtualPath, path) { DefaultBaseClass = typeof(WebViewPage).FullName };
            // Views get the namespaces listed in the Views folder's Web.config, so those imports
            // are added to the generated code here.
            foreach (var add in System.Xml.Linq.XDocument.Load(Path.Combine(site, "Views", "Web.config")).Descendants("namespaces").SelectMany(n => n.Elements("add")))
                host.NamespaceImports.Add((string)add.Attribute("namespace"));
            System.Web.Razor.GeneratorResults code;
            using (var reader = File.OpenText(path))
                code = new System.Web.Razor.RazorTemplateEngine(host).GenerateCode(reader);
            // Microsoft.CSharp is included for dynamic members; dynamic and in-memory assemblies
            // have no file to reference, and grouping by name keeps one copy of any assembly
            // loaded twice.
            var references = new[] { typeof(Microsoft.CSharp.RuntimeBinder.Binder).Assembly }.Concat(AppDomain.CurrentDomain.GetAssemblies())
                .Where(a => !a.IsDynamic && !string.IsNullOrEmpty(a.Location)).GroupBy(a => a.GetName().Name).Select(g => g.First().Location).ToArray();
            var compiled = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromDom(new System.CodeDom.Compiler.CompilerParameters(references) { GenerateInMemory = true }, code.GeneratedCode);
            // The compiler's errors become the assertion message.
            Assert.False(compiled.Errors.HasErrors, string.Join("\n", compiled.Errors.Cast<System.CodeDom.Compiler.CompilerError>()));
            // The generated assembly holds a single page type derived from WebViewPage.
            var page = (WebViewPage)Activator.CreateInstance(compiled.CompiledAssembly.GetTypes().Single(t => typeof(WebViewPage).IsAssignableFrom(t)));
            var writer = new StringWriter();
            page.VirtualPath = virtualPath;
            // The model is wrapped in the view data that the page's Model reads.
            page.ViewContext = new ViewContext(context, new RazorView(context, virtualPath, null, false, null), new ViewDataDictionary(model), new TempDataDictionary(), writer);
            page.ViewData = page.ViewContext.ViewData;
            // Builds the Html, Ajax and Url helpers, which need the ViewContext set above.
            page.InitHelpers();
            // Runs the page and writes its output into the same writer that the ViewContext uses.
            page.ExecutePageHierarchy(new System.Web.WebPages.WebPageContext(context.HttpContext, null, model), writer, null);
            return writer.ToString();
        }

        private class ContextWithSession : HttpContextWrapper
        {
            /// <summary>
            /// One session per wrapper, so values set on the controller persist across its action
            /// calls.
            /// </summary>
            private readonly HttpSessionStateBase session = new Session();
            public ContextWithSession(HttpContext context) : base(context) { }
            public override HttpSessionStateBase Session => session;
        }

        private class Session : HttpSessionStateBase
        {
            private readonly Dictionary<string, object> values = new Dictionary<string, object>();
            /// <summary>
            /// A missing key gives null, as a real session's indexer does.
            /// </summary>
            public override object this[string name] { get => values.TryGetValue(name, out var value) ? value : null; set => values[name] = value; }
            /// <summary>
            /// Add overwrites an existing key rather than throwing on a duplicate.
            /// </summary>
            public override void Add(string name, object value) => values[name] = value;
        }
    }
}

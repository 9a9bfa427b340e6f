/*
 * Brings a web deployment up to the state the application expects at startup, and migrates
 * settings left in older files. CheckWebConfig is meant to run first: it rewrites Web.config to
 * point at external config files and returns false when it did so. CheckRequestorInstallation then
 * runs a fixed chain of steps that seed missing data (admin account, root department, main
 * service, calendars, notification templates, views, sample tickets, inventory, SLA goals,
 * modules) or move legacy file settings into RequestorConfig and the database. Most steps look for
 * existing data first and add only what is missing. The resolved admin name, its account storage
 * and the culture for localized seed texts are kept in static fields that later steps read, so the
 * order of the chain matters.
 */
using Microsoft.AspNet.Identity;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Emails;
using Requestor.Application.Core.Log;
using Requestor.Application.Core.Localization;
using Requestor.Application.Core.LuceneStuff;
using Requestor.Application.Core.Notifications;
using Requestor.Application.Core.Roles;
using Requestor.Application.Core.Tickets;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Application.Security;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using Requestor.IoC;
using System;
using System.Collections.Generic;
using System.Configuration.Provider;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Web.Hosting;
using System.Xml;
using System.Xml.Linq;
using Calendar = Requestor.Domain.Model.Entities.Calendar;
using Task = System.Threading.Tasks.Task;

using Role = System.Web.Security.Roles;


namespace Requestor.Application.Core.Install
{
    public static class Install
    {
        /// <summary>
        /// Resolved once when the type initializes, through the hosting environment, so it needs a
        /// running ASP.NET host; CheckAdminPresent reads this file only when it exists and the
        /// Administrator role has no members.
        /// </summary>
        public static string registrationXmlFullname = System.Web.Hosting.HostingEnvironment.MapPath("~/App_Data/Registration.xml");
        /// <summary>
        /// One unit of work resolved at type initialization and shared by every method here; steps
        /// commit their inserts and changes by calling SaveChanges on it, and the department and
        /// service steps throw if the container returned null.
        /// </summary>
        private static IUnitOfWork _unitOfWork = IoCWorker.Resolve<IUnitOfWork>();
        /// <summary>
        /// Resource set name passed to Languages.GetText for all seed texts of this class; the
        /// notification step reads its own resource set instead.
        /// </summary>
        private const string res = "InstallResource";
        /// <summary>
        /// Culture for localized seed names; it starts as English and is replaced with the
        /// configured default language in CheckRequestorInstallation before the seeding steps, and
        /// also inside CheckAdminPresent after registration data changes that language.
        /// </summary>
        private static CultureInfo culture = CultureInfo.CreateSpecificCulture(LanguageEnum.en.ToString());
        /// <summary>
        /// Set only in CheckRequestorInstallation together with admin_accountStorage; every step
        /// that looks the admin up through MembershipR reads both fields, so MakeTicketSamples and
        /// the other steps must not run before it.
        /// </summary>
        private static DomainUserName admin_username;
        private static UserAccountStorageEnum admin_accountStorage;
        /// <summary>
        /// Becomes true only when CheckWebConfig rewrites Web.config in this process; nothing here
        /// resets it.
        /// </summary>
        public static bool webConfigChanged = false;
        /// <summary>
        /// Guards ConvertPortal so that concurrent calls into CheckRequestorInstallation import the
        /// portal settings at most once.
        /// </summary>
        private static readonly object lockConvertPortal = new object();

        /// <summary>
        /// Returns false after it has rewritten Web.config and true otherwise, so the caller can
        /// stop startup when the file changed. The rewrite happens only when every placeholder is
        /// present and both external files exist; a partly converted file is left untouched and
        /// only logged.
        /// </summary>
        public static bool CheckWebConfig()
        {
            FileInfo webConfigFileInfo = new FileInfo(HostingEnvironment.MapPath("~/Web.config"));
            string webConfigContent = File.ReadAllText(webConfigFileInfo.FullName);

            // The exact empty placeholder element for the database connection; matching is by
            // whole string, so any change in spacing or attribute order in Web.config makes this
            // check fail.
            string connectionStringsTag = "<add name=\"Requestor.Infrastructure.Repository.EF.RequestorDBContext\" connectionString=\"\" providerName=\"System.Data.SqlClient\" />";
            string authenticationTag = "<authentication />";
            string roleManagerTag = "<roleManager />";


            // All five conditions must hold: the two placeholders and the empty roleManager tag in
            // Web.config, plus connectionStrings.config and authentication.config beside it.
            if (webConfigContent.Contains(connectionStringsTag) && File.Exists(HostingEnvironment.MapPath("~/connectionStrings.config"))
                && webConfigContent.Contains(authenticationTag) && File.Exists(HostingEnvironment.MapPath("~/authentication.config"))
                && webConfigContent.Contains(roleManagerTag)
                )
            {
                // The placeholder connection entry and the closing connectionStrings tag are
                // removed and the opening tag becomes a self-closing element with configSource,
                // which yields valid XML only when the section held nothing else; authentication
                // is redirected to authentication.config the same way, and the empty roleManager
                // element is expanded into a full section that registers CustomRoleProvider with
                // cookie caching.
                string modifiedWebConfigContent = webConfigContent.Replace(connectionStringsTag, "").Replace("</connectionStrings>", "").Replace("<connectionStrings>", "<connectionStrings configSource=\"connectionStrings.config\" />")
                    .Replace(authenticationTag, "<authentication configSource=\"authentication.config\" />")
                    .Replace(roleManagerTag, "\r\n" +
                        "    <roleManager defaultProvider=\"CustomRoleProvider\" enabled=\"true\" cacheRolesInCookie=\"true\" cookieName=\".RQROLES\" cookieTimeout=\"30\" cookiePath=\"/\" cookieRequireSSL=\"false\" cookieSlidingExpiration=\"true\" cookieProtection=\"All\">\r\n" +
                        "      <providers>\r\n" +
                        "        <clear />\r\n" +
                        "        <add name=\"CustomRoleProvider\" type=\"Requestor.Application.Security.CustomRoleProvider\" connectionStringName=\"Requestor.Infrastructure.Repository.EF.RequestorDBContext\" writeExceptionsToEventLog=\"false\" />\r\n" +
                        "      </providers>\r\n" +
                        "    </roleManager>"
                    );
                webConfigChanged = true;
                // Saving Web.config makes ASP.NET recycle the application, so the rest of startup
                // in this process should not go on; the false result after the pause tells the
                // caller that.
                File.WriteAllText(webConfigFileInfo.FullName, modifiedWebConfigContent);
                Logs.AddInfoLog("Web.config UPDATED.");
                System.Threading.Thread.Sleep(3000);
                return false;
            }
            // Either legacy placeholder still present here means the combined condition above
            // failed, for example because an external config file is missing; startup still
            // continues with true.
            if (webConfigContent.Contains(connectionStringsTag) || webConfigContent.Contains(authenticationTag))
            {
                Logs.AddErrorLog("CheckWebConfig() failed, web.config corrupted or bad version?"); // ignored, just logging this
            }
            return true;
        }

        /// <summary>
        /// Runs the whole chain in a fixed order and returns true when the Administrator role had
        /// no members at the start, that is, when CheckAdminPresent had to create or promote one.
        /// Any exception from a step aborts the remaining steps.
        /// </summary>
        public static bool CheckRequestorInstallation()
        {
            
            // Issues a plain query first so that a missing or unreachable database fails here,
            // before any configuration file is migrated.
            CheckDatabase();

            // Must come before the admin resolution below, because it is what switches the SQL and
            // LDAP modules on when a legacy membership.config is migrated.
            Membership2Indentity();

            // The role counts and role lookups just below read these roles.
            RolesR.CheckRolesExist();


            // Chooses the admin account and its storage: an active LDAP module requires the
            // configured AD admin name; otherwise an active SQL module uses the local name admin;
            // otherwise the first member of the Administrator role decides, with LDAP storage when
            // DomainUserName parses a non-empty domain from that name.
            if (RequestorConfig.loadedConfig.AuthentificationModules.ActiveDirectoryLdap.Active)
            {
                admin_accountStorage = UserAccountStorageEnum.LDAP;
                if (!string.IsNullOrEmpty(RequestorConfig.loadedConfig.ActiveDirectoryRequestorAdminUsername))
                {
                    admin_username = new DomainUserName(RequestorConfig.loadedConfig.ActiveDirectoryRequestorAdminUsername);
                }
                else
                {
                    throw new Exception("ActiveDirectoryRequestorAdminUsername is not defined although AD LDAP is active.");
                }

            }
            else if (RequestorConfig.loadedConfig.AuthentificationModules.Sql.Active)
            {
                admin_accountStorage = UserAccountStorageEnum.SQL;
                // The SQL admin is always the domainless name admin, which CheckAdminPresent
                // creates when needed.
                admin_username = new DomainUserName(null, "admin");
            }
            else if (RolesR.GetUsersCountInRole(RolesEnum.Administrator) > 0)
            {
                // Entered only when RolesR reported at least one Administrator member; the first
                // name returned by the role provider is used.
                admin_username = new DomainUserName(System.Web.Security.Roles.GetUsersInRole(RolesEnum.Administrator.ToString()).First());
                if (!string.IsNullOrEmpty(admin_username.Domain))
                {
                    admin_accountStorage = UserAccountStorageEnum.LDAP;
                }
                else if (RequestorConfig.loadedConfig.AuthentificationModules.Sql.Active)
                {
                    admin_accountStorage = UserAccountStorageEnum.SQL;
                }
                else
                {
                    throw new Exception("Admin not found.");
                }
            }
            else
            {
                throw new Exception("admin account not defined");
            }




            // CheckAdminPresent returns whether an administrator already existed, so the negation
            // makes this true on a fresh install.
            bool adminPresentPreviously = !CheckAdminPresent();

            // Re-read after CheckAdminPresent, which may have changed DefaultLanguage from the
            // registration data, so every seed text below uses the final default language.
            culture = CultureInfo.CreateSpecificCulture(RequestorConfig.loadedConfig.DefaultLanguage.ToString());

            // Root department before main service: CheckMainServicePresent creates the main
            // service under the root department's Id, and MakeTicketSamples later files its
            // tickets under the main service.
            CheckRootDepartmentPresent();

            CheckMainServicePresent();

            CheckEmailNotificationResources();

            CheckKnowledgeBase();

            CheckCustomFields();

            CheckSchedulerLogs();

            CheckDefaultViews();

            CheckDefaultAutomationEvents();

            MakeTicketSamples();

            CheckInventory();

            // Runs after CheckMainServicePresent because it looks up the first calendar by the
            // localized name that step gave it.
            CheckSlas();

            CheckCalendarScheduler();

            CheckUserUnavailabilityTypes();

            CheckRequestorModules();

            CheckCompanyOrganization();

            // Starts index rebuilding on a background task and returns at once, so the two steps
            // after it do not wait for the indexes.
            CheckRequestorReindexFile();

            SmtpFromConfig();

            ConvertPortal();

            return adminPresentPreviously;
        }

        /// <summary>
        /// Copies the portal title, subtitle and right-box text from CustomPagesConfig into the
        /// portal service once, then marks the config as converted and saves it; the flag is read
        /// inside the lock, so a second caller waiting on the lock sees it set and skips the
        /// import.
        /// </summary>
        private static void ConvertPortal()
        {
            lock (lockConvertPortal)
            {
                if (!CustomPagesConfig.loadedConfig.Portal.Converted)
                {
                    IPortalService portalService = IoCWorker.Resolve<IPortalService>();
                    portalService.ImportSettingsFromConfigXml(
                        CustomPagesConfig.loadedConfig.Portal.Title,
                        CustomPagesConfig.loadedConfig.Portal.Subtitle,
                        CustomPagesConfig.loadedConfig.Portal.RightBoxCustomText);
                    CustomPagesConfig.loadedConfig.Portal.Converted = true;
                    CustomPagesConfig.loadedConfig.Save();
                }
            }
        }

        /// <summary>
        /// Migrates a legacy membership.config into RequestorConfig: it runs only while
        /// membership.config exists and membership.config.old does not, and ends by renaming the
        /// file to the .old name. If an exception escapes before that rename, the next start
        /// repeats the migration.
        /// </summary>
        private static void Membership2Indentity()
        {
            FileInfo membershipConfigFileInfo = new FileInfo(HostingEnvironment.MapPath("~/membership.config"));
            if (membershipConfigFileInfo.Exists && !File.Exists(HostingEnvironment.MapPath("~/membership.config.old")))
            {
       
                // Module flags from the two legacy settings: ActiveDirectory off gives SQL only,
                // ActiveDirectory on gives LDAP only, and ActiveDirectoryWithSqlAccountProvider on
                // turns both on whatever ActiveDirectory says.
                RequestorConfig.loadedConfig.AuthentificationModules.Sql.Active = !RequestorConfig.loadedConfig.ActiveDirectory || RequestorConfig.loadedConfig.ActiveDirectoryWithSqlAccountProvider;
                RequestorConfig.loadedConfig.AuthentificationModules.ActiveDirectoryLdap.Active = RequestorConfig.loadedConfig.ActiveDirectory || RequestorConfig.loadedConfig.ActiveDirectoryWithSqlAccountProvider;

                XmlDocument doc = new XmlDocument();
                doc.Load(membershipConfigFileInfo.FullName);
              
                XmlNode node = doc.SelectSingleNode("/membership/providers/add[@name='MembershipSQLProvider']");
                node = doc.SelectSingleNode("/membership/providers/add[@name='MembershipADProvider']");
                if (node != null)
                {
                    // The AD provider entry's connectionUsername and connectionPassword become the
                    // credentials of one new domain controller, each null when its attribute is
                    // missing.
                    DomainController domainController = new DomainController()
                    {
                        LDAPUserName = node.Attributes["connectionUsername"]?.Value,
                        LDAPPassword = node.Attributes["connectionPassword"]?.Value
                    };


                    // The LDAP connection string is read from the ADConnectionString entry of
                    // connectionStrings.config; without that file or entry the domain controller
                    // is added with credentials only.
                    FileInfo connectionStringsFileInfo = new FileInfo(HostingEnvironment.MapPath("~/connectionStrings.config"));
                    if (connectionStringsFileInfo.Exists)
                    {
                        XmlDocument connectionStringsDocument = new XmlDocument();
                        connectionStringsDocument.Load(connectionStringsFileInfo.FullName);
                        XmlNode connectionStringADNode = connectionStringsDocument.SelectSingleNode("/connectionStrings/add[@name='ADConnectionString']");
                        if (connectionStringADNode != null)
                        {
                            domainController.LDAPConnectionString = connectionStringADNode.Attributes["connectionString"]?.Value;
                            // The obsolete entry stays in place with a comment inserted before it,
                            // and connectionStrings.config is saved with that comment even when no
                            // domain can be read from the string.
                            XmlComment deleteADConnectionStringComment = connectionStringsDocument.CreateComment("This ADConnectionString is obsolete now and no loger in use, the connection string for the domain controller is located in RequestorConfig.xml.");
                            connectionStringADNode.ParentNode.InsertBefore(deleteADConnectionStringComment, connectionStringADNode);
                            connectionStringsDocument.Save(connectionStringsFileInfo.FullName);

                            if (domainController.LDAPConnectionString != null)
                            {
                                // Takes the first DC= component of the connection string, stopping
                                // at a comma or a quote. Example: a string ending in
                                // DC=corp,DC=local matches DC=corp, whose length 7 is above 3, so
                                // Substring(3) stores corp as LDAPDomain and later DC parts are
                                // ignored. A bare DC= has length 3 and leaves LDAPDomain unset.
                                Match match = Regex.Match(domainController.LDAPConnectionString, @"DC=[^,\""]*", RegexOptions.IgnoreCase);
                                if (match.Success)
                                {
                                    if (match.Length > 3)
                                    {
                                        string dc = match.Value.Substring(3);
                                        domainController.LDAPDomain = dc;
                                    }
                                }
                            }
                        }
                    }
                    // Appended to whatever domain controllers the config already lists; no
                    // duplicate check is made.
                    RequestorConfig.loadedConfig.AuthentificationModules.ActiveDirectoryLdap.DomainControllers.Add(domainController);
                }

                // The module flags are saved even when no AD provider entry was found.
                RequestorConfig.loadedConfig.Save(false);

                // The rename is what keeps this migration from running again; FileInfo.MoveTo
                // throws if membership.config.old has appeared in the meantime.
                membershipConfigFileInfo.MoveTo(HostingEnvironment.MapPath("~/membership.config.old"));
                
            }
        }

        /// <summary>
        /// Called on every run; the organization service receives the localized company title from
        /// LocalizationRes.Company.
        /// </summary>
        private static void CheckCompanyOrganization()
        {
            ICompanyOrganizationNodeService _compagnyOrganizationService = IoCWorker.Resolve<ICompanyOrganizationNodeService>();

            _compagnyOrganizationService.ChangeTitleFromMigration(LocalizationRes.Company);
        }

        /// <summary>
        /// Adds the calendar scheduler named Default only when it is absent, so repeated starts do
        /// not duplicate it.
        /// </summary>
        private static void CheckCalendarScheduler()
        {
            ICalendarSchedulerService _calendarSchedulerService = IoCWorker.Resolve<ICalendarSchedulerService>();

            if (!_calendarSchedulerService.ExistCalendarScheduler("Default"))
            {
                _calendarSchedulerService.AddCalendarScheduler("Default");
            }
        }


        /// <summary>
        /// Only forces a database round trip; the returned users are discarded.
        /// </summary>
        private static void CheckDatabase()
        {
            IUserDetailService _userDetailService = IoCWorker.Resolve<IUserDetailService>();

            _userDetailService.GetAll();
        }

        /// <summary>
        /// Returns true when the Administrator role already had members and then does nothing else.
        /// Otherwise it takes one of three paths: registration data with SQL active, a plain SQL
        /// admin, or an existing LDAP user given admin roles; each path throws when it cannot
        /// produce an admin, and MembershipR.InvalidateAllUsers follows any path that did not
        /// throw.
        /// </summary>
        private static bool CheckAdminPresent()
        {
            bool foundAdmin = RolesR.GetUsersCountInRole(RolesEnum.Administrator) > 0;
            if (!foundAdmin)
            {
                Registration registrationInfo = null;
                if (File.Exists(registrationXmlFullname))
                {
                    registrationInfo = Registration.Load(registrationXmlFullname);
                }

                User createdAdmin = null;
                // The registration path needs both Registration.xml and an active SQL module;
                // otherwise control falls to the storage chosen in CheckRequestorInstallation.
                if (registrationInfo != null && RequestorConfig.loadedConfig.AuthentificationModules.Sql.Active)
                {
                    IUserDetailService _userDetailService = IoCWorker.Resolve<IUserDetailService>();

                    // A registration country of CZE selects Czech texts and the Central Europe
                    // Standard Time zone, found by its Windows zone id; any other country gives
                    // English and the server's local zone.
                    LanguageEnum language = registrationInfo.Country == "CZE" ? LanguageEnum.cs : LanguageEnum.en;

                    TimeZoneInfo timeZone = registrationInfo.Country == "CZE" ? TimeZoneInfo.FindSystemTimeZoneById("Central Europe Standard Time") : TimeZoneInfo.Local;

                    // With LDAP off the local admin is created and read back through
                    // admin_username, which is the plain name admin in that case; with LDAP on
                    // nothing is created and the configured AD user is looked up instead.
                    if (!RequestorConfig.loadedConfig.AuthentificationModules.ActiveDirectoryLdap.Active)
                    {
                        MembershipR.CreateUser("admin", "admin", registrationInfo.Email, RolesEnum.Administrator, registrationInfo.Firstname, registrationInfo.Lastname, null, timeZone, null);
                        createdAdmin = MembershipR.GetUser(admin_username, UserAccountStorageEnum.SQL).User;
                    }
                    else if (RequestorConfig.loadedConfig.AuthentificationModules.ActiveDirectoryLdap.Active)
                    {
                        UserAccountStorageEnum userAccountStorage = UserAccountStorageEnum.LDAP;
                        try
                        {
                            createdAdmin = UserManagers.GetUserManager(userAccountStorage).FindByName(admin_username.GetUsernameWithDomain());
                        }
                        catch (ProviderException ex)
                        {
                            // A ProviderException from the directory lookup is rethrown with a
                            // hint about the application pool account and the provider credential
                            // attributes appended to its message.
                            throw new ProviderException($"{ex.Message} {"Your pool account may not be able to read users from Active Directory. You can extend membership AD provider by connectionUsername and connectionPassword parrameters."}");
                        }
                    }

                    // The base URL is built from the registered site name plus a fixed host
                    // suffix, always with http; the registration e-mail becomes the sender
                    // address.
                    string siteName = $"{registrationInfo.SiteName}{".helpdesk.example"}";

                    RequestorConfig.loadedConfig.BaseUrl = "http://" + siteName;
                    RequestorConfig.loadedConfig.EmailFromAddress = registrationInfo.Email;
                    RequestorConfig.loadedConfig.EmailFromFriendlyName = "Requestor";
                    RequestorConfig.loadedConfig.RequestorAccountUrl = registrationInfo.RequestorAccountUrl;
                    RequestorConfig.loadedConfig.DefaultLanguage = language;
                    RequestorConfig.loadedConfig.DefaultTimeZone = timeZone;

                    // Saved before the culture below is recomputed, so the new language is both
                    // stored and used for the welcome e-mail.
                    RequestorConfig.loadedConfig.Save(false);

                    culture = CultureInfo.CreateSpecificCulture(RequestorConfig.loadedConfig.DefaultLanguage.ToString());

                    DomainUserName domainUsername = new DomainUserName()
                    {
                        UserName = createdAdmin.UserName,
                        Domain = string.Empty
                    };

                    // Queues a welcome e-mail only when the admin has an address; the body's %URL%
                    // placeholder is replaced with the base URL set just above.
                    if (!string.IsNullOrEmpty(createdAdmin.Email))
                    {
                        IEmailQueueService _emailQueueService = IoCWorker.Resolve<IEmailQueueService>();

                        _emailQueueService.Insert(
                           Languages.GetText("EmailOthers", "WelcomeEmailSubject", culture),
                           Languages.GetText("EmailOthers", "WelcomeEmailBody", culture).Replace("%URL%", RequestorConfig.loadedConfig.BaseUrl),
                           true,
                           createdAdmin.Email);
                    }
                }
                else if (admin_accountStorage== UserAccountStorageEnum.SQL)
                {
                    // No registration data: a local admin named admin is created with a
                    // placeholder address and the configured default time zone; a failed create
                    // throws with the error text from the result.
                    MembershipRCreateResult createResult = MembershipR.CreateUser("admin", "admin", "change_admin_email@helpdesk.example", RolesEnum.Administrator, null, null, null, RequestorConfig.loadedConfig.DefaultTimeZone, null);
                    if (!createResult.Succeeded)
                    {
                        throw new Exception(createResult.Error);
                    }
                    createdAdmin = createResult.User.User;
                }
                else if (admin_accountStorage == UserAccountStorageEnum.LDAP)
                {
                    try
                    {
                        // Nothing is created in the directory: the user must already exist there,
                        // otherwise the exception below names the missing account.
                        MembershipUserR membershipUserx = MembershipR.GetUser(admin_username, admin_accountStorage);
                        if (membershipUserx != null)
                        {
                            createdAdmin = membershipUserx.User;
                            // An AD user found this way is given both administrative roles,
                            // so the root department and the views can be owned by it.
                            RolesR.AddUserToRole(membershipUserx.UserProviderKey, RolesEnum.Administrator,false);
                            RolesR.AddUserToRole(membershipUserx.UserProviderKey, RolesEnum.SuperOperator, false);
                        }
                        else
                        {
                            throw new Exception($"Potential admin user \"{admin_username.GetUsernameWithDomain()}\" has not been found.");
                        }

                    }
                    catch (ProviderException ex)
                    {
                        throw new ProviderException($"{ex.Message} {"Your pool account may not be able to read users from Active Directory. You can extend membership AD provider by connectionUsername and connectionPassword parrameters."}");
                    }

                }
                else


                {
                    throw new NotImplementedException("CheckAdminPresent - admin uzivatel neni ani SQL ani AD LDAP");
                }

                // Runs after every path that did not throw, before the later steps look the admin
                // up again through MembershipR.
                MembershipR.InvalidateAllUsers();
            }
            return foundAdmin;
        }

        /// <summary>
        /// Creates the root department only when none exists, owned by the admin resolved earlier
        /// and named with the RootDepartmentName text; every other service is then moved under it.
        /// </summary>
        private static void CheckRootDepartmentPresent()
        {
            IServiceService _serviceService = IoCWorker.Resolve<IServiceService>();
            if (_serviceService == null)
            {
                throw new Exception("CheckRootDepartmentPresent _serviceService is null");
            }
            Service rootDepartment = _serviceService.GetRootDepartment();

            if (rootDepartment == null)
            {
                if (_unitOfWork == null)
                {
                    throw new Exception("CheckRootServicePresent _unitOfWork is null");
                }
                // The admin named in CheckRequestorInstallation must exist in its storage by now;
                // CheckAdminPresent runs earlier in the chain to create or find it.
                MembershipUserR admin = MembershipR.GetUser(admin_username, admin_accountStorage);

                if (admin == null)
                {
                    throw new Exception($"CheckRootServicePresent membership account \"{admin_username}\" does NOT exist");
                }
                // No parent id and the first flag true here, unlike the main service call, which
                // passes the root Id and sets the second flag instead.
                _serviceService.Create(admin.UserProviderKey, null, true, false, false, Languages.GetText(res, "RootDepartmentName", culture), null);
                // Saved before re-reading so GetRootDepartment returns the new row with its Id,
                // which the loop needs to exclude the root itself.
                _unitOfWork.SaveChanges();
                Service newrootDepartment=_serviceService.GetRootDepartment();
               
                // Assigning the parent is done for all services except the root itself.
                foreach (Service service in _serviceService.GetAllServices().Where(s => s.Id != newrootDepartment.Id))
                {
                    service.Parent = newrootDepartment;
                }
                // One save commits all parent changes; every other service, whatever parent it
                // had, becomes a direct child of the root.
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Only when no main service exists, creates it under the root department plus two
        /// calendars with the same working intervals; rootService.Id is read without a null check,
        /// so CheckRootDepartmentPresent must have run first.
        /// </summary>
        private static void CheckMainServicePresent()
        {
            IServiceService _serviceService = IoCWorker.Resolve<IServiceService>();
            if (_serviceService == null)
            {
                throw new Exception("CheckRootServicePresent _serviceService is null");
            }

            Service mainservice = _serviceService.GetMainService();
            if (mainservice == null)
            {
                if (_unitOfWork == null)
                {
                    throw new Exception("CheckRootServicePresent _unitOfWork is null");
                }
                MembershipUserR admin = MembershipR.GetUser(admin_username, admin_accountStorage);

                Service rootService = _serviceService.GetRootDepartment();


                if (admin == null)
                {
                    throw new Exception($"CheckRootServicePresent membership account \"{admin_username}\" does NOT exist");
                }
                _serviceService.Create(admin.UserProviderKey, rootService.Id, false, true, false,
                    Languages.GetText(res, "RootServiceName", culture),
                    Languages.GetText(res, "RootServiceDescription"));
                ICalendarService _calendarService = IoCWorker.Resolve<ICalendarService>();

                // Both calendars use the default time zone from config, which the registration
                // path of CheckAdminPresent may have set.
                Calendar calendar = new Calendar()
                {
                    Name = Languages.GetText(res, "Calendar1Name", culture),
                    Description = Languages.GetText(res, "Calendar1Description", culture),
                    TimeZone = RequestorConfig.loadedConfig.DefaultTimeZone,
                    Color = "#000000",
                };

                // Saved right after each Insert so the calendar has its Id before
                // SetCalendarWeekDay uses it.
                _calendarService.Insert(calendar);
                _unitOfWork.SaveChanges();

                // Two intervals per day, 8:00 to 11:30 and 12:30 to 17:00, which is 3.5 plus 4.5,
                // so 8 hours per day.
                Interval<TimeOfDay>[] workDayIntervals = {
				Interval<TimeOfDay>.Create(new TimeOfDay(8,0), new TimeOfDay(11,30)),
				Interval<TimeOfDay>.Create(new TimeOfDay(12,30), new TimeOfDay(17,0))
			};
                // First calendar: day numbers 1 to 5 get the first flag true and 6 and 0 get it
                // false, all with the second flag false; the intervals are passed for every day.
                _calendarService.SetCalendarWeekDay(calendar.Id, 1, true, false, workDayIntervals);
                _calendarService.SetCalendarWeekDay(calendar.Id, 2, true, false, workDayIntervals);
                _calendarService.SetCalendarWeekDay(calendar.Id, 3, true, false, workDayIntervals);
                _calendarService.SetCalendarWeekDay(calendar.Id, 4, true, false, workDayIntervals);
                _calendarService.SetCalendarWeekDay(calendar.Id, 5, true, false, workDayIntervals);
                _calendarService.SetCalendarWeekDay(calendar.Id, 6, false, false, workDayIntervals);
                _calendarService.SetCalendarWeekDay(calendar.Id, 0, false, false, workDayIntervals);

                Calendar calendar2 = new Calendar()
                {
                    Name = Languages.GetText(res, "Calendar2Name", culture),
                    Description = Languages.GetText(res, "Calendar2Description", culture),
                    TimeZone = RequestorConfig.loadedConfig.DefaultTimeZone,
                    Color = "#000000"
                };
                _calendarService.Insert(calendar2);
                _unitOfWork.SaveChanges();

                // Second calendar: all seven day numbers, 0 to 6, get both flags true with the
                // same intervals.
                _calendarService.SetCalendarWeekDay(calendar2.Id, 1, true, true, workDayIntervals);
                _calendarService.SetCalendarWeekDay(calendar2.Id, 2, true, true, workDayIntervals);
                _calendarService.SetCalendarWeekDay(calendar2.Id, 3, true, true, workDayIntervals);
                _calendarService.SetCalendarWeekDay(calendar2.Id, 4, true, true, workDayIntervals);
                _calendarService.SetCalendarWeekDay(calendar2.Id, 5, true, true, workDayIntervals);
                _calendarService.SetCalendarWeekDay(calendar2.Id, 6, true, true, workDayIntervals);
                _calendarService.SetCalendarWeekDay(calendar2.Id, 0, true, true, workDayIntervals);
             }
        }

        /// <summary>
        /// For every notification type the service does not have yet, inserts one template per
        /// language; a type that already exists is skipped as a whole, since Exists is asked per
        /// type and not per language.
        /// </summary>
        private static void CheckEmailNotificationResources()
        {
            IEmailNotificationService _emailNotificationService = IoCWorker.Resolve<IEmailNotificationService>();

            const string resource = "EmailNotificationsResource";

            foreach (NotificationResourceEnum notificationResource in Enum.GetValues(typeof(NotificationResourceEnum)))
            {
                if (!_emailNotificationService.Exists(notificationResource))
                {
                    // Only TicketMessageAdded templates get the flag to add notification details.
                    bool addDetailsOfNotification = (notificationResource == NotificationResourceEnum.TicketMessageAdded
                    );

                    // Service mailbox wins when NotificationCore reports both dependencies; the
                    // value stays null when the notification depends on neither.
                    EmailNotificationDependsOnEnum? mailBoxType;
                    if (NotificationCore.DependsOnServiceMailbox(notificationResource))
                    {
                        mailBoxType = EmailNotificationDependsOnEnum.ServiceMailbox;
                    }
                    else if (NotificationCore.DependsOnService(notificationResource))
                    {
                        mailBoxType = EmailNotificationDependsOnEnum.Service;
                    }
                    else
                    {
                        mailBoxType = null;
                    }

                    foreach (LanguageEnum language in Enum.GetValues(typeof(LanguageEnum)))
                    {
                        CultureInfo cultureInfo = CultureInfo.CreateSpecificCulture(language.ToString());
                        // Keys are the enum name plus a suffix; for TicketMessageAdded they are
                        // TicketMessageAddedSubject and TicketMessageAddedBody, read in the loop
                        // language's culture.
                        string xmlSubject = notificationResource.ToString() + "Subject";
                        string xmlBody = notificationResource.ToString() + "Body";
                        string subject = Languages.GetText(resource, xmlSubject, cultureInfo);
                        string body = Languages.GetText(resource, xmlBody, cultureInfo);
                        // Only the body is converted to HTML when the config asks for HTML
                        // notifications; the subject stays plain text.
                        if (RequestorConfig.loadedConfig.EmailNotificationsInHtml)
                        {
                            body = EmailStringUtils.PlainText2Html(body);
                        }

                        _emailNotificationService.InsertOrUpdateEmailNotification(notificationResource, language, mailBoxType, null, null, subject, body, addDetailsOfNotification);
                        // Saved per language, so a failure midway leaves the earlier languages of
                        // this type stored.
                        _unitOfWork.SaveChanges();
                    }
                }
            }
        }



        /// <summary>
        /// Adds one root knowledge base category named with the MainCategory text when there are no
        /// root categories, with creation and update times both set to the current UTC time.
        /// </summary>
        private static void CheckKnowledgeBase()
        {
            IKnowledgeBaseService _knowledgeBaseService = IoCWorker.Resolve<IKnowledgeBaseService>();

            if (_knowledgeBaseService.GetRootCategories().Count() == 0)
            {
               
                KbCategory guideCategory = new KbCategory()
                {
                    Name = Languages.GetText(res, "MainCategory", culture),
                    CreatedUTC = DateTime.UtcNow,
                    LastUpdatedAtUTC = DateTime.UtcNow
                };
                _knowledgeBaseService.InsertCategory(guideCategory);
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Removes the first custom field whose OperatorTitle is exactly MESSAGE and the first
        /// whose title is exactly SUBJECT; the list is re-read between the two deletes, and
        /// SaveChanges runs even when nothing was removed.
        /// </summary>
        private static void CheckCustomFields()
        {
            ICustomFieldService _customFieldService = IoCWorker.Resolve<ICustomFieldService>();

            CustomField fr = _customFieldService.GetAllByOrder().FirstOrDefault(field => field.OperatorTitle == "MESSAGE");
            if (fr != null)
            {
                _customFieldService.DeleteItem(fr);
            }
            CustomField fr1 = _customFieldService.GetAllByOrder().FirstOrDefault(field => field.OperatorTitle == "SUBJECT");
            if (fr1 != null)
            {
                _customFieldService.DeleteItem(fr1);
            }
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Asks for one scheduler log row per SchedulerLogTypeEnum value through the
        /// insert-if-missing call, and one save commits them all.
        /// </summary>
        private static void CheckSchedulerLogs()
        {
            ISchedulerService _schedulerService = IoCWorker.Resolve<ISchedulerService>();

            foreach (SchedulerLogTypeEnum schedulerLogType in Enum.GetValues(typeof(SchedulerLogTypeEnum)))
            {
                _schedulerService.InsertSchedulerLogIfNotExists(new SchedulerLog() { SchedulerLogType = schedulerLogType });
            }

            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Seeds default view groups and views when there are no views at all, and on every run
        /// gives views without an owner to the likely administrator.
        /// </summary>
        private static void CheckDefaultViews()
        {
            IViewService _viewService = IoCWorker.Resolve<IViewService>();
            if (!(_viewService.GetAllAsQueryable().Any()))
            {
                // The same user provider key owns both groups and all four views.
                string likelyAdminUserProviderKey = GetMostLikelyAdministrator();

                List<ViewGroup> viewGroups = new List<ViewGroup>()
                {
                    new ViewGroup () {
                        Name = Languages.GetText(res, "ForOperators", culture),
                        Color = "#FF9900",
                        ShareType = ViewGroupShareTypeEnum.ForOperators,
                        UserProviderKey = likelyAdminUserProviderKey,
                        ShowOnDesktopDefault = true,
                        AdministratorsCanEdit = true
                    },

                    new ViewGroup () {
                        Name = Languages.GetText(res, "ForCustomers", culture),
                        Color = "#FF9900",
                        ShareType = ViewGroupShareTypeEnum.ForEndUsersAndSmartUsers,
                        UserProviderKey = likelyAdminUserProviderKey,
                        ShowOnDesktopDefault = true,
                        AdministratorsCanEdit = true
                    }
                };
                // Group 1 is inserted before group 0; each returned Id is written back because the
                // views below reference their group by Id.
                viewGroups[1].Id = _viewService.InsertViewGroup(viewGroups[1], likelyAdminUserProviderKey);
                viewGroups[0].Id = _viewService.InsertViewGroup(viewGroups[0], likelyAdminUserProviderKey);

                // Four views: three in the operator group (the MyUnsolvedTickets,
                // UnassignedTickets and UnreadTickets texts) and one UnreadTickets view in the
                // customer group, all grey and based on the standard ticket set.
                List<View> views = new List<View>() {
					new View () {
						Title = Languages.GetText(res, "MyUnsolvedTickets", culture),
						BaseTicketSet = BaseTicketSetEnum.Standard,
						UserProviderKey = likelyAdminUserProviderKey, Color = "#808080",
						ViewGroupId = viewGroups [0].Id,
						ViewRules = new List<ViewRule> ()
						{
							new ViewRule() {
								// Rule 0 restricts to summary state Registered; rule 1, joined by
								// AND, lists three ticket types as its values.
								IsAND = true,
								Index = 0,
								RuleField = ViewRuleFieldEnum.TicketSummaryState,
								RuleOperator = ViewRuleOperatorEnum.Is,
								ViewRuleValues = new List<ViewRuleValue>()
								{
									new ViewRuleValue() { RuleValueInt = (int)TicketSummaryStateEnum.Registered }
								}
							},
							new ViewRule() {
								IsAND = true,
								Index = 1,
								RuleField = ViewRuleFieldEnum.TicketType,
								RuleOperator = ViewRuleOperatorEnum.Is,
								ViewRuleValues = new List<ViewRuleValue>()
								{
									new ViewRuleValue() { RuleValueInt = (int)TicketTypeEnum.EndUserTicket },
									new ViewRuleValue() { RuleValueInt = (int)TicketTypeEnum.Incident },
									new ViewRuleValue() { RuleValueInt = (int)TicketTypeEnum.ServiceRequest  }
								}
							}
						}
					},
					new View () {
						Title = Languages.GetText(res, "UnassignedTickets", culture),
						BaseTicketSet = BaseTicketSetEnum.Standard,
						UserProviderKey = likelyAdminUserProviderKey,
						Color = "#808080",
						ViewGroupId = viewGroups [0].Id,
						ViewRules = new List<ViewRule> ()
						{
							new ViewRule() {
								// The same Registered state rule as the first view, without the
								// ticket type rule.
								IsAND = true,
								Index = 0,
								RuleField = ViewRuleFieldEnum.TicketSummaryState,
								RuleOperator = ViewRuleOperatorEnum.Is,
								ViewRuleValues = new List<ViewRuleValue>()
								{
									new ViewRuleValue() { RuleValueInt = (int)TicketSummaryStateEnum.Registered }
								}
							},
						}
					},
					 new View () {
						Title = Languages.GetText(res, "UnreadTickets", culture),
						BaseTicketSet = BaseTicketSetEnum.Standard,
						UserProviderKey = likelyAdminUserProviderKey, Color = "#808080",
						ViewGroupId = viewGroups [0].Id,
						ViewRules = new List<ViewRule> ()
						{
							new ViewRule() {
								// Matches tickets whose TicketUserMessageRead value is false.
								IsAND = true,
								Index = 0,
								RuleField = ViewRuleFieldEnum.TicketUserMessageRead,
								RuleOperator = ViewRuleOperatorEnum.Is,
								ViewRuleValues = new List<ViewRuleValue>()
								{
									new ViewRuleValue() { RuleValueBoolean = false }
								}
							}
						}
					},
					new View () {
						Title = Languages.GetText(res, "UnreadTickets", culture),
						BaseTicketSet = BaseTicketSetEnum.Standard,
						UserProviderKey = likelyAdminUserProviderKey, Color = "#808080",
						ViewGroupId = viewGroups [1].Id,
						ViewRules = new List<ViewRule>()
						{
							new ViewRule() {
								// The same unread rule as the operator view, shown in the customer
								// group.
								IsAND = true,
								Index = 0,
								RuleField = ViewRuleFieldEnum.TicketUserMessageRead,
								RuleOperator = ViewRuleOperatorEnum.Is,
								ViewRuleValues = new List<ViewRuleValue>()
								{
									new ViewRuleValue() { RuleValueBoolean = false }
								}
							}
						}
					}
				};
                // The try wraps the whole loop, so the first failing insert stops the remaining
                // views; the error is logged, the groups stay in place and startup continues.
                try
                {
                    foreach (View view in views)
                    {
                        _viewService.InsertItem(view, likelyAdminUserProviderKey);
                    }
                }
                catch (Exception ex)
                {
                    Logs.AddErrorLog("Cannot add default view in Install.");
                    Logs.AddErrorLog(ex);
                }
            }
            // Runs even when defaults were just created; views without an owner get the likely
            // administrator and are committed in one save.
            if (_viewService.ExistUnassignedViews())
            {
                string likelyAdminUserProviderKey = GetMostLikelyAdministrator();
                foreach (View view in _viewService.GetAllUnassignedViews())
                {
                    view.UserProviderKey = likelyAdminUserProviderKey;
                }
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Picks an owner key in priority order: the configured AD admin when LDAP is active and
        /// that user is an administrator, then the local SQL user admin if it is an administrator,
        /// otherwise the key from MembershipR.GetFirstAdministratorUserProviderKey. The chosen user
        /// is fetched a second time to read its key.
        /// </summary>
        private static string GetMostLikelyAdministrator()
        {
            string likelyAdminUserProviderKey;
            // Null when no AD admin name is configured; the order of the && checks below keeps
            // that null from reaching GetUser.
            DomainUserName domainUserNameLikleyAdmin = string.IsNullOrEmpty(RequestorConfig.loadedConfig.ActiveDirectoryRequestorAdminUsername) ? null : new DomainUserName(RequestorConfig.loadedConfig.ActiveDirectoryRequestorAdminUsername);
            DomainUserName domainUserNameAdmin = new DomainUserName()
            {
                UserName = "admin",
                Domain = null
            };

            if (RequestorConfig.loadedConfig.AuthentificationModules.ActiveDirectoryLdap.Active && !string.IsNullOrEmpty(RequestorConfig.loadedConfig.ActiveDirectoryRequestorAdminUsername)
                && MembershipR.GetUser(domainUserNameLikleyAdmin, UserAccountStorageEnum.LDAP) is MembershipUserR likelyAdmin && likelyAdmin.IsAdministrator)
            {
                likelyAdminUserProviderKey = MembershipR.GetUser(domainUserNameLikleyAdmin, UserAccountStorageEnum.LDAP).UserProviderKey;
            }
            else if (MembershipR.GetUser(domainUserNameAdmin, UserAccountStorageEnum.SQL) is MembershipUserR admin && admin.IsAdministrator)
            {
                likelyAdminUserProviderKey = MembershipR.GetUser(domainUserNameAdmin, UserAccountStorageEnum.SQL).UserProviderKey;
            }
            else
            {
                likelyAdminUserProviderKey = MembershipR.GetFirstAdministratorUserProviderKey();
            }

            return likelyAdminUserProviderKey;
        }

        private static void CheckDefaultAutomationEvents()
        {
        }

        /// <summary>
        /// Creates four sample tickets under the main service only when the ticket service reports
        /// that no ticket ever existed. It reads admin_username and admin_accountStorage, so
        /// CheckRequestorInstallation must have set them, and the main service must exist.
        /// </summary>
        public static void MakeTicketSamples()
        {
            ITicketService _ticketService = IoCWorker.Resolve<ITicketService>();
            if (!_ticketService.WasThereAnyTicket())
            {
                MembershipUserR admin = MembershipR.GetUser(admin_username, admin_accountStorage);
                IServiceService _serviceService = IoCWorker.Resolve<IServiceService>();
                _ticketService.InsertTicket(TicketTypeEnum.Incident, null, _serviceService.GetMainService().Id, null,
                    Languages.GetText(res, "Ticket1Subject", culture), admin.UserProviderKey,
                    null, null,
                    Languages.GetText(res, "Ticket1Message1", culture),
                    true, TicketSourceEnum.OperatorPersonally, null, null, null, null, null, null, null, null, null,
                    null, false, null, null,null,
                    null,
                    null,
                    null,
                    ActionInterfaceSourceEnum.Automatic, null,
                    out string trackingId1, out int ticketId1
                    );
                // Saved before the workflow action so the new ticket is stored when DoAction takes
                // it from the queue in the admin's name; the solver message is then added under
                // the admin's display name.
                _unitOfWork.SaveChanges();
                Workflow.DoAction(ticketId1, admin.UserProviderKey, TicketActionEnum.IncidentTakeFromQueue, param1: null, actionInterfaceSource: ActionInterfaceSourceEnum.Automatic);
                _ticketService.InsertUserMessage(ticketId1, admin.UserProviderKey, admin.FullName_PreferDisplayName, Languages.GetText(res, "Ticket1SolverNoteBesideName", culture), null, null,
                    Languages.GetText(res, "Ticket1Message2", culture), true, false, false, false, false,
                    TicketUserMessageSourceEnum.Web, null, ActionInterfaceSourceEnum.Automatic);


                _ticketService.InsertTicket(TicketTypeEnum.Incident, null, _serviceService.GetMainService().Id, null,
                    Languages.GetText(res, "Ticket2Subject", culture), admin.UserProviderKey,
                    null, null,
                    Languages.GetText(res, "Ticket2Message1", culture),
                    true, TicketSourceEnum.Web, null, null, null, null, null, null, null, null, null,
                    null, false, null, null, null,
                    null,
                    null,
                    null,
                    ActionInterfaceSourceEnum.Automatic, null,
                    out string trackingId2, out int ticketId2
                    );
                _unitOfWork.SaveChanges();
                Workflow.DoAction(ticketId2, admin.UserProviderKey, TicketActionEnum.IncidentTakeFromQueue, param1: null, actionInterfaceSource: ActionInterfaceSourceEnum.Automatic);
                _ticketService.InsertUserMessage(ticketId2, admin.UserProviderKey, admin.FullName_PreferDisplayName, Languages.GetText(res, "Ticket2SolverNoteBesideName", culture), null, null,
                    Languages.GetText(res, "Ticket2Message2", culture), true, false, false, false, false,
                    TicketUserMessageSourceEnum.Web, null, ActionInterfaceSourceEnum.Automatic);

                // A second message on ticket 2 that shows the localized submitter name rather than
                // the admin's, although the admin's key is still passed as the author key.
                _ticketService.InsertUserMessage(ticketId2, admin.UserProviderKey,
                    Languages.GetText(res, "Ticket2SubmitterFullname", culture),
                    Languages.GetText(res, "Ticket2SubmitterNoteBesideName", culture), null, null,
                    Languages.GetText(res, "Ticket2Message3", culture), true, false, false, false, false,
                    TicketUserMessageSourceEnum.Web, null, ActionInterfaceSourceEnum.Automatic);

                // Tickets 3 and 4 are service requests that stay in the queue with only their
                // first message.
                _ticketService.InsertTicket(TicketTypeEnum.ServiceRequest, null, _serviceService.GetMainService().Id, null,
                    Languages.GetText(res, "Ticket3Subject", culture), admin.UserProviderKey,
                    null, null,
                    Languages.GetText(res, "Ticket3Message1", culture),
                    true, TicketSourceEnum.OperatorPersonally, null, null, null, null, null, null, null, null, null,
                    null, false, null, null, null,
                    null,
                    null,
                    null,
                    ActionInterfaceSourceEnum.Automatic, null,
                     out string trackingId3, out int ticketId3
                    );
                _unitOfWork.SaveChanges();

                _ticketService.InsertTicket(TicketTypeEnum.ServiceRequest, null, _serviceService.GetMainService().Id, null,
                    Languages.GetText(res, "Ticket4Subject", culture), admin.UserProviderKey,
                    null, null,
                    Languages.GetText(res, "Ticket4Message1", culture),
                    true, TicketSourceEnum.OperatorPersonally, null, null, null, null, null, null, null, null, null,
                    null, false, null, null, null,
                    null,
                    null,
                    null,
                    ActionInterfaceSourceEnum.Automatic, null,
                    out string trackingId4, out int ticketId4
                    );
                _unitOfWork.SaveChanges();

            }
        }


        /// <summary>
        /// Seeds three impact levels when none exist, then on every run builds the default category
        /// tree and hands the three top-level categories to InsertCategoryAndCheckExist, followed
        /// by one save.
        /// </summary>
        private static void CheckInventory()
        {
            IInventoryService _inventoryService = IoCWorker.Resolve<IInventoryService>();


            if (_inventoryService.GetAllImapcts().Count == 0)
            {
                // Positions 0, 1 and 2 order the levels from low to high.
                InventoryImpact low = new InventoryImpact() { Position = 0, Text = Languages.GetText(res, "Low", culture) };
                _inventoryService.AddImpact(low);

                InventoryImpact meddium = new InventoryImpact() { Position = 1, Text = Languages.GetText(res, "Meddium", culture) };
                _inventoryService.AddImpact(meddium);

                InventoryImpact high = new InventoryImpact() { Position = 2, Text = Languages.GetText(res, "High", culture) };
                _inventoryService.AddImpact(high);
            }






            // Tree built below: HW with children Computers and Components, and Components with
            // children Processor, Storages, RAM, Videos, Printers and Monitors; SW and Domains are
            // separate top-level categories, Domains without fields.
            InventoryCategory hardwareCategory = new InventoryCategory()
            {
                CategoryType = InventoryCategoryAndFieldTypeEnum.SystemHw,
                LastUpdatedAtUTC = DateTime.UtcNow,
                CreatedUTC = DateTime.UtcNow,
                ParentId = null,
                Name = Languages.GetText(res, "HW", culture)
            };
            // A field's Index sets its order and need not match the order of the Add calls; here
            // the Manual number field has Index 0 and the name field Index 1.
            hardwareCategory.Fields = new List<InventoryCategoryRelationInventoryField>();
            hardwareCategory.Fields.Add(new InventoryCategoryRelationInventoryField()
            {
                Index = 1,
                Field = new InventoryField()
                {
                    FieldType = InventoryCategoryAndFieldTypeEnum.SystemName,
                    Name = Languages.GetText(res, "HwName", culture),
                    Shared = false,
                    Type = InventoryFieldTypeEnum.Text
                }
            });
            hardwareCategory.Fields.Add(new InventoryCategoryRelationInventoryField()
            {
                Index = 0,
                Field = new InventoryField()
                {
                    FieldType = InventoryCategoryAndFieldTypeEnum.Manual,
                    Name = Languages.GetText(res, "HwName", culture),
                    Shared = false,
                    Type = InventoryFieldTypeEnum.Number
                }
            });

            hardwareCategory.Children = new List<InventoryCategory>();

            InventoryCategory computers = new InventoryCategory
            {
                CategoryType = InventoryCategoryAndFieldTypeEnum.SystemComputers,
                LastUpdatedAtUTC = DateTime.UtcNow,
                CreatedUTC = DateTime.UtcNow,
                Name = Languages.GetText(res, "Computers", culture)
            };
            computers.Fields = new List<InventoryCategoryRelationInventoryField>();
            computers.Fields.Add(new InventoryCategoryRelationInventoryField()
            {
                Index = 0,
                Field = new InventoryField()
                {
                    FieldType = InventoryCategoryAndFieldTypeEnum.SystemVersion,
                    Name = Languages.GetText(res, "ComputersOsVersion", culture),
                    Shared = false,
                    Type = InventoryFieldTypeEnum.Text
                }
            });
            computers.Fields.Add(new InventoryCategoryRelationInventoryField()
            {
                Index = 2,
                Field = new InventoryField()
                {
                    FieldType = InventoryCategoryAndFieldTypeEnum.SystemIpAddress,
                    Name = Languages.GetText(res, "ComputersIpAddress", culture),
                    Shared = false,
                    Type = InventoryFieldTypeEnum.Text
                }
            });
            computers.Fields.Add(new InventoryCategoryRelationInventoryField()
            {
                Index = 3,
                Field = new InventoryField()
                {
                    FieldType = InventoryCategoryAndFieldTypeEnum.SystemMemory,
                    Name = Languages.GetText(res, "ComputersMemory", culture),
                    Shared = false,
                    Type = InventoryFieldTypeEnum.Number
                }
            });

            computers.Fields.Add(new InventoryCategoryRelationInventoryField()
            {
                Index = 4,
                Field = new InventoryField()
                {
                    FieldType = InventoryCategoryAndFieldTypeEnum.SystemProductKey,
                    Name = Languages.GetText(res, "ComputersProductKey", culture),
                    Shared = false,
                    Type = InventoryFieldTypeEnum.Text
                }
            });
            // The OS drop-down takes Index 1, between the OS version at 0 and the IP address at 2;
            // its items are fixed product names, not localized texts.
            computers.Fields.Add(new InventoryCategoryRelationInventoryField()
            {
                Index = 1,
                Field = new InventoryField()
                {
                    FieldType = InventoryCategoryAndFieldTypeEnum.SystemOs,
                    Name = Languages.GetText(res, "ComputersOs", culture),
                    Shared = false,
                    Type = InventoryFieldTypeEnum.DropDown,
                    Items = new List<InventoryFieldItem>
                        {
                        new InventoryFieldItem() {Index = 0, Value = "Microsoft Windows 7 Professional"},
                        new InventoryFieldItem() {Index = 1, Value = "Microsoft Windows 7 Starter"},
                        new InventoryFieldItem() {Index = 2, Value = "Microsoft Windows 7 Home Basic"},
                        new InventoryFieldItem() {Index = 3, Value = "Microsoft Windows 7 Home Premium"},
                        new InventoryFieldItem() {Index = 4, Value = "Microsoft Windows 7 Enterprise"},
                        new InventoryFieldItem() {Index = 5, Value = "Microsoft Windows 7 Ultimate"}
                    }
                }
            });

            InventoryCategory computerParts = new InventoryCategory
            {
                CategoryType = InventoryCategoryAndFieldTypeEnum.SystemComponents,
                LastUpdatedAtUTC = DateTime.UtcNow,
                CreatedUTC = DateTime.UtcNow,
                Name = Languages.GetText(res, "Components", culture)
            };
            computerParts.Children = new List<InventoryCategory>();

            InventoryCategory computerProcessors = new InventoryCategory
            {
                CategoryType = InventoryCategoryAndFieldTypeEnum.SystemProcessor,
                LastUpdatedAtUTC = DateTime.UtcNow,
                CreatedUTC = DateTime.UtcNow,
                ParentId = null,
                Name = Languages.GetText(res, "ComponentsProcessor", culture)
            };
            computerProcessors.Fields = new List<InventoryCategoryRelationInventoryField>();
            computerProcessors.Fields.Add(new InventoryCategoryRelationInventoryField()
            {
                Index = 0,
                Field = new InventoryField()
                {
                    FieldType = InventoryCategoryAndFieldTypeEnum.SystemName,
                    Name = Languages.GetText(res, "ProcessorsName", culture),
                    Shared = false,
                    Type = InventoryFieldTypeEnum.Text
                }
            });
            computerProcessors.Fields.Add(new InventoryCategoryRelationInventoryField()
            {
                Index = 1,
                Field = new InventoryField()
                {
                    FieldType = InventoryCategoryAndFieldTypeEnum.SystemFrequency,
                    Name = Languages.GetText(res, "ProcessorsFrequency", culture),
                    Shared = false,
                    Type = InventoryFieldTypeEnum.Number
                }
            });

            computerParts.Children.Add(computerProcessors);

            InventoryCategory computerStorages = new InventoryCategory
            {
                CategoryType = InventoryCategoryAndFieldTypeEnum.SystemStorages,
                LastUpdatedAtUTC = DateTime.UtcNow,
                CreatedUTC = DateTime.UtcNow,
                ParentId = null,
                Name = Languages.GetText(res, "ComponentsStorages", culture)
            };
            computerStorages.Fields = new List<InventoryCategoryRelationInventoryField>();
            computerStorages.Fields.Add(new InventoryCategoryRelationInventoryField()
            {
                Index = 0,
                Field = new InventoryField()
                {
                    FieldType = InventoryCategoryAndFieldTypeEnum.SystemName,
                    Name = Languages.GetText(res, "StoragesName", culture),
                    Shared = false,
                    Type = InventoryFieldTypeEnum.Text
                }
            });
            computerStorages.Fields.Add(new InventoryCategoryRelationInventoryField()
            {
                Index = 1,
                Field = new InventoryField()
                {
                    FieldType = InventoryCategoryAndFieldTypeEnum.SystemCapacity,
                    Name = Languages.GetText(res, "StoragesCapacity", culture),
                    Shared = false,
                    Type = InventoryFieldTypeEnum.Number
                }
            });
            computerStorages.Fields.Add(new InventoryCategoryRelationInventoryField()
            {
                Index = 2,
                Field = new InventoryField()
                {
                    FieldType = InventoryCategoryAndFieldTypeEnum.SystemProductKey,
                    Name = Languages.GetText(res, "StoragesSerialNumber", culture),
                    Shared = false,
                    Type = InventoryFieldTypeEnum.Text
                }
            });
            // These drop-down items start at Index 1, while the printer type items start at 0.
            computerStorages.Fields.Add(new InventoryCategoryRelationInventoryField()
            {
                Index = 3,
                Field = new InventoryField()
                {
                    FieldType = InventoryCategoryAndFieldTypeEnum.SystemType,
                    Name = Languages.GetText(res, "StoragesType", culture),
                    Shared = false,
                    Type = InventoryFieldTypeEnum.DropDown,
                    Items = new List<InventoryFieldItem>
                        {
                            new InventoryFieldItem() {Index = 1, Value = Languages.GetText(res, "StoragesStorage", culture)},
                            new InventoryFieldItem() {Index = 2, Value = Languages.GetText(res, "StoragesCdRom", culture)}
                    }
                }
            });

            computerParts.Children.Add(computerStorages);

            InventoryCategory computerRams = new InventoryCategory
            {
                CategoryType = InventoryCategoryAndFieldTypeEnum.SystemRam,
                LastUpdatedAtUTC = DateTime.UtcNow,
                CreatedUTC = DateTime.UtcNow,
                ParentId = null,
                Name = Languages.GetText(res, "ComponentsRam", culture)
            };
            computerRams.Fields = new List<InventoryCategoryRelationInventoryField>();
            computerRams.Fields.Add(new InventoryCategoryRelationInventoryField()
            {
                Index = 0,
                Field = new InventoryField()
                {
                    FieldType = InventoryCategoryAndFieldTypeEnum.SystenNumSlots,
                    Name = Languages.GetText(res, "RamNumSlots", culture),
                    Shared = false,
                    Type = InventoryFieldTypeEnum.Number
                }
            });
            computerRams.Fields.Add(new InventoryCategoryRelationInventoryField()
            {
                Index = 1,
                Field = new InventoryField()
                {
                    FieldType = InventoryCategoryAndFieldTypeEnum.SystemSpeed,
                    Name = Languages.GetText(res, "RamSpeed", culture),
                    Shared = false,
                    Type = InventoryFieldTypeEnum.Number
                }
            });
            computerRams.Fields.Add(new InventoryCategoryRelationInventoryField()
            {
                Index = 2,
                Field = new InventoryField()
                {
                    FieldType = InventoryCategoryAndFieldTypeEnum.SystemType,
                    Name = Languages.GetText(res, "RamType", culture),
                    Shared = false,
                    Type = InventoryFieldTypeEnum.Text
                }
            });
            computerRams.Fields.Add(new InventoryCategoryRelationInventoryField()
            {
                Index = 3,
                Field = new InventoryField()
                {
                    FieldType = InventoryCategoryAndFieldTypeEnum.SystemCapacity,
                    Name = Languages.GetText(res, "RamCapacity", culture),
                    Shared = false,
                    Type = InventoryFieldTypeEnum.Number
                }
            });

            computerParts.Children.Add(computerRams);

            InventoryCategory computerVideos = new InventoryCategory
            {
                CategoryType = InventoryCategoryAndFieldTypeEnum.SystemVideos,
                LastUpdatedAtUTC = DateTime.UtcNow,
                CreatedUTC = DateTime.UtcNow,
                ParentId = null,
                Name = Languages.GetText(res, "ComponentsVideos", culture)
            };
            computerVideos.Fields = new List<InventoryCategoryRelationInventoryField>();
            computerVideos.Fields.Add(new InventoryCategoryRelationInventoryField()
            {
                Index = 0,
                Field = new InventoryField()
                {
                    FieldType = InventoryCategoryAndFieldTypeEnum.SystemName,
                    Name = Languages.GetText(res, "VideosName", culture),
                    Shared = false,
                    Type = InventoryFieldTypeEnum.Text
                }
            });
            computerVideos.Fields.Add(new InventoryCategoryRelationInventoryField()
            {
                Index = 1,
                Field = new InventoryField()
                {
                    FieldType = InventoryCategoryAndFieldTypeEnum.SystemChipset,
                    Name = Languages.GetText(res, "VideosChipset", culture),
                    Shared = false,
                    Type = InventoryFieldTypeEnum.Text
                }
            });
            computerVideos.Fields.Add(new InventoryCategoryRelationInventoryField()
            {
                Index = 2,
                Field = new InventoryField()
                {
                    FieldType = InventoryCategoryAndFieldTypeEnum.SystemMemory,
                    Name = Languages.GetText(res, "VideosMemory", culture),
                    Shared = false,
                    Type = InventoryFieldTypeEnum.Number
                }
            });

            computerVideos.Fields.Add(new InventoryCategoryRelationInventoryField()
            {
                Index = 3,
                Field = new InventoryField()
                {
                    FieldType = InventoryCategoryAndFieldTypeEnum.SystemResolution,
                    Name = Languages.GetText(res, "VideosResolution", culture),
                    Shared = false,
                    Type = InventoryFieldTypeEnum.Text
                }
            });

            computerParts.Children.Add(computerVideos);

            InventoryCategory computerPrinters = new InventoryCategory
            {
                CategoryType = InventoryCategoryAndFieldTypeEnum.SystemPrinters,
                LastUpdatedAtUTC = DateTime.UtcNow,
                CreatedUTC = DateTime.UtcNow,
                ParentId = null,
                Name = Languages.GetText(res, "ComponentsPrinters", culture)
            };
            computerPrinters.Fields = new List<InventoryCategoryRelationInventoryField>();
            computerPrinters.Fields.Add(new InventoryCategoryRelationInventoryField()
            {
                Index = 0,
                Field = new InventoryField()
                {
                    FieldType = InventoryCategoryAndFieldTypeEnum.SystemName,
                    Name = Languages.GetText(res, "PrintersName", culture),
                    Shared = false,
                    Type = InventoryFieldTypeEnum.Text
                }
            });
            computerPrinters.Fields.Add(new InventoryCategoryRelationInventoryField()
            {
                Index = 1,
                Field = new InventoryField()
                {
                    FieldType = InventoryCategoryAndFieldTypeEnum.SystemDriver,
                    Name = Languages.GetText(res, "PrintersDriver", culture),
                    Shared = false,
                    Type = InventoryFieldTypeEnum.Text
                }
            });

            computerPrinters.Fields.Add(new InventoryCategoryRelationInventoryField()
            {
                Index = 2,
                Field = new InventoryField()
                {
                    FieldType = InventoryCategoryAndFieldTypeEnum.SystemResolution,
                    Name = Languages.GetText(res, "PrintersResolution", culture),
                    Shared = false,
                    Type = InventoryFieldTypeEnum.Text
                }
            });
            computerPrinters.Fields.Add(new InventoryCategoryRelationInventoryField()
            {
                Index = 3,
                Field = new InventoryField()
                {
                    FieldType = InventoryCategoryAndFieldTypeEnum.SystemType,
                    Name = Languages.GetText(res, "PrintersType", culture),
                    Shared = false,
                    Type = InventoryFieldTypeEnum.DropDown,
                    Items = new List<InventoryFieldItem>
                    {
                        new InventoryFieldItem() {Index = 0, Value = Languages.GetText(res, "PrintersLocal", culture)},
                        new InventoryFieldItem() {Index = 1, Value = Languages.GetText(res, "PrintersNetwork", culture)}
                    }
                }
            });

            computerParts.Children.Add(computerPrinters);

            InventoryCategory computerMonitors = new InventoryCategory
            {
                CategoryType = InventoryCategoryAndFieldTypeEnum.SystemMonitors,
                LastUpdatedAtUTC = DateTime.UtcNow,
                CreatedUTC = DateTime.UtcNow,
                ParentId = null,
                Name = Languages.GetText(res, "ComponentsMonitors", culture)
            };
            computerMonitors.Fields = new List<InventoryCategoryRelationInventoryField>();
            computerMonitors.Fields.Add(new InventoryCategoryRelationInventoryField()
            {
                Index = 0,
                Field = new InventoryField()
                {
                    FieldType = InventoryCategoryAndFieldTypeEnum.SystemProductKey,
                    Name = Languages.GetText(res, "ComputersProductKey", culture),
                    Shared = false,
                    Type = InventoryFieldTypeEnum.Text
                }
            });
            computerMonitors.Fields.Add(new InventoryCategoryRelationInventoryField()
            {
                Index = 1,
                Field = new InventoryField()
                {
                    FieldType = InventoryCategoryAndFieldTypeEnum.SystemManufacture,
                    Name = Languages.GetText(res, "MonitorsPublisher", culture),
                    Shared = false,
                    Type = InventoryFieldTypeEnum.Text
                }
            });
            computerMonitors.Fields.Add(new InventoryCategoryRelationInventoryField()
            {
                Index = 2,
                Field = new InventoryField()
                {
                    FieldType = InventoryCategoryAndFieldTypeEnum.SystemDescription,
                    Name = Languages.GetText(res, "ComputersDescription", culture),
                    Shared = false,
                    Type = InventoryFieldTypeEnum.Textarea
                }
            });


            computerParts.Children.Add(computerMonitors);

            // Children are attached only after each subtree is complete; ParentId stays null
            // throughout and the parent link comes from the Children lists.
            hardwareCategory.Children.Add(computers);
            hardwareCategory.Children.Add(computerParts);



            InventoryCategory swCategory = new InventoryCategory()
            {
                CategoryType = InventoryCategoryAndFieldTypeEnum.SystemSw,
                LastUpdatedAtUTC = DateTime.UtcNow,
                CreatedUTC = DateTime.UtcNow,
                ParentId = null,
                Name = Languages.GetText(res, "SW", culture)
            };
            swCategory.Fields = new List<InventoryCategoryRelationInventoryField>();
            swCategory.Fields.Add(new InventoryCategoryRelationInventoryField()
            {
                Index = 1,
                Field = new InventoryField()
                {
                    FieldType = InventoryCategoryAndFieldTypeEnum.SystemName,
                    Name = Languages.GetText(res, "SwName", culture),
                    Shared = false,
                    Type = InventoryFieldTypeEnum.Text
                }
            });
            swCategory.Fields.Add(new InventoryCategoryRelationInventoryField()
            {
                Index = 2,
                Field = new InventoryField()
                {
                    FieldType = InventoryCategoryAndFieldTypeEnum.SystemVersion,
                    Name = Languages.GetText(res, "SwVersion", culture),
                    Shared = false,
                    Type = InventoryFieldTypeEnum.Text
                }
            });
            swCategory.Fields.Add(new InventoryCategoryRelationInventoryField()
            {
                Index = 3,
                Field = new InventoryField()
                {
                    FieldType = InventoryCategoryAndFieldTypeEnum.SystemInstallDate,
                    Name = Languages.GetText(res, "SwInstallDate", culture),
                    Shared = false,
                    Type = InventoryFieldTypeEnum.DateTime
                }
            });
            swCategory.Fields.Add(new InventoryCategoryRelationInventoryField()
            {
                Index = 4,
                Field = new InventoryField()
                {
                    FieldType = InventoryCategoryAndFieldTypeEnum.SystemPublisher,
                    Name = Languages.GetText(res, "SwPublisher", culture),
                    Shared = false,
                    Type = InventoryFieldTypeEnum.Text
                }
            });
            // As in HW, a Manual number field sits at Index 0 ahead of the system fields at 1 to
            // 4.
            swCategory.Fields.Add(new InventoryCategoryRelationInventoryField()
            {
                Index = 0,
                Field = new InventoryField()
                {
                    FieldType = InventoryCategoryAndFieldTypeEnum.Manual,
                    Name = Languages.GetText(res, "SwPublisher", culture),
                    Shared = false,
                    Type = InventoryFieldTypeEnum.Number
                }
            });


            InventoryCategory networkCategory = new InventoryCategory()
            {
                CategoryType = InventoryCategoryAndFieldTypeEnum.SystemDomains,
                LastUpdatedAtUTC = DateTime.UtcNow,
                CreatedUTC = DateTime.UtcNow,
                ParentId = null,
                Name = Languages.GetText(res, "Domains", culture)
            };

            // Each top-level category goes in with its whole subtree; the single SaveChanges after
            // them commits all three.
            _inventoryService.InsertCategoryAndCheckExist(hardwareCategory);
            _inventoryService.InsertCategoryAndCheckExist(swCategory);
            _inventoryService.InsertCategoryAndCheckExist(networkCategory);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Fills in an SLA that still carries the placeholder name %DEFAULT%; renaming it means the
        /// lookup finds nothing on later starts. At least one priority must exist, otherwise it
        /// returns without changes.
        /// </summary>
        private static void CheckSlas()
        {
            ISlaService _slaService = IoCWorker.Resolve<ISlaService>();
            ISlaRepository _slaRepository = IoCWorker.Resolve<ISlaRepository>();
            IPriorityRepository _priorityRepository = IoCWorker.Resolve<IPriorityRepository>();

            Sla defaultSla = _slaRepository.Query().FirstOrDefault(x => x.Name == "%DEFAULT%");
            if (defaultSla != null)
            {
                ICalendarRepository calendarRepository = IoCWorker.Resolve<ICalendarRepository>();
                string calendarName = Languages.GetText(res, "Calendar1Name", culture);
                // Prefers the calendar whose name equals the Calendar1Name text in the current
                // culture; if the language changed since that calendar was created, the first
                // calendar in the repository is used, and it stays null when there are none.
                Calendar calendar = calendarRepository.Query().FirstOrDefault(x => x.Name == calendarName);
                // Only the first priority in the repository is used; its values drive the goals.
                Priority priority = _priorityRepository.Query().FirstOrDefault();
                if (calendar == null)
                {
                    calendar = calendarRepository.Query().FirstOrDefault();
                }
                if (priority == null)
                {
                    return;
                }

                defaultSla.Name = Languages.GetText(res, "SlaDefaultName", culture);
                defaultSla.Description = Languages.GetText(res, "SlaDefaultDescription", culture);
                defaultSla.Disabled = false;
                defaultSla.SlaType = SlaTypeEnum.ResolutionTime;
                // Any existing goals are replaced by a new list.
                defaultSla.SlaGoals = new List<SlaGoal>();
                int i = 0;
                // One goal per priority value, highest Index first, with hourMinutes passed as the
                // hours argument of TimeSpan. Example: three values with Index 2, 1 and 0 give
                // goals 0, 1 and 2 with 2, 4 and 8 hours; a fourth and fifth value would get 40
                // and 80 hours, and every later one 160.
                foreach (PriorityValue priorityValue in priority.PriorityValues.OrderByDescending(x => x.Index).ToList())
                {
                    int hourMinutes;
                    switch (i)
                    {
                        case 0:
                            hourMinutes = 2;
                            break;
                        case 1:
                            hourMinutes = 4;
                            break;
                        case 2:
                            hourMinutes = 8;
                            break;
                        case 3:
                            hourMinutes = 40;
                            break;
                        case 4:
                            hourMinutes = 80;
                            break;
                        default:
                            hourMinutes = 160;
                            break;
                    }
                    defaultSla.SlaGoals.Add(new SlaGoal()
                    {
                        Index = i,
                        TimeOut = new TimeSpan(hourMinutes, 0, 0),
                        AllRemainingIssues = false,
                        Calendar = calendar,
                        SlaGoalConditions = new List<SlaGoalCondition>()
                    {
                        new SlaGoalCondition()
                        {
                            // Each goal needs summary state 2 and the goal's priority value; the
                            // IntValue of the priority condition holds the PriorityValue Id.
                            Index=0,
                            IsAND = true,
                            ConditionField = SlaGoalConditionFieldEnum.TicketSummaryState,
                            ConditionOperator = SlaGoalConditionOperatorEnum.Is,
                            IntValue=2
                        },
                         new SlaGoalCondition()
                        {
                            Index=1,
                            IsAND = true,
                            ConditionField = SlaGoalConditionFieldEnum.Priority,
                            ConditionOperator = SlaGoalConditionOperatorEnum.Is,
                            PriorityId=priority.Id,
                            IntValue=priorityValue.Id
                        }
                    }
                    });
                    i++;
                }
                // Fixed goal at Index 5: 160 hours for tickets in summary state 3, regardless of
                // priority.
                defaultSla.SlaGoals.Add(new SlaGoal()
                {
                    Index = 5,
                    TimeOut = new TimeSpan(160, 0, 0),
                    AllRemainingIssues = false,
                    Calendar = calendar,
                    SlaGoalConditions = new List<SlaGoalCondition>()
                    {
                        new SlaGoalCondition()
                        {
                            Index=0,
                            IsAND = true,
                            ConditionField = SlaGoalConditionFieldEnum.TicketSummaryState,
                            ConditionOperator = SlaGoalConditionOperatorEnum.Is,
                            IntValue=3
                        }
                    }
                });
                // Final goal for all remaining issues, with no timeout or conditions set.
                defaultSla.SlaGoals.Add(new SlaGoal()
                {
                    Index = 6,
                    AllRemainingIssues = true,
                    Calendar = calendar
                });
                // Update persists the changed SLA; no SaveChanges call follows here.
                _slaService.Update(defaultSla);

            }
        }

        /// <summary>
        /// Adds four unavailability categories (illness, holiday, business trip, others), each with
        /// its own fill, text and border colour, only when the repository is empty.
        /// </summary>
        private static void CheckUserUnavailabilityTypes()
        {
            ICalendarCategoryRepository _calendarCategoryRepository = IoCWorker.Resolve<ICalendarCategoryRepository>();
            if (!(_calendarCategoryRepository.Query().Any()))
            {
                _calendarCategoryRepository.Insert(new CalendarCategory()
                {
                    Name = Languages.GetText(res, "Illness", culture),
                    Color = "#ffa3a3",
                    TextColor = "#000000",
                    BorderColor = "#ff050d"
                });
                _calendarCategoryRepository.Insert(new CalendarCategory()
                {
                    Name = Languages.GetText(res, "Holiday", culture),
                    Color = "#a3d4ff",
                    TextColor = "#000000",
                    BorderColor = "#035199"
                });
                _calendarCategoryRepository.Insert(new CalendarCategory()
                {
                    Name = Languages.GetText(res, "BusinessTrip", culture),
                    Color = "#bfffa3",
                    TextColor = "#000000",
                    BorderColor = "#309645"
                });
                _calendarCategoryRepository.Insert(new CalendarCategory()
                {
                    Name = Languages.GetText(res, "Others", culture),
                    Color = "#ffffff",
                    TextColor = "#000000",
                    BorderColor = "#a3a3a3",
                });
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Adds a row for each RequestorModuleEnum value that has none; new modules are available
        /// to operators only, not to smart users or end users.
        /// </summary>
        private static void CheckRequestorModules()
        {
            IRequestorModuleRepository _requestorModuleRepository = IoCWorker.Resolve<IRequestorModuleRepository>();

            // Module values already stored, read once before the loop; newly inserted rows are not
            // added to this list.
            var existing = _requestorModuleRepository.Query().Select(x => x.Module).ToList();

            foreach (RequestorModuleEnum module in Enum.GetValues(typeof(RequestorModuleEnum)))
            {
                if (!existing.Contains(module))
                {
                    _requestorModuleRepository.Insert(new RequestorModule() { Module = module, Available = true, Operators = true, SmartUsers = false, EndUsers = false });
                }
            }

            // Saves only when there were fewer rows than enum names. Example: eight stored modules
            // and ten enum names mean two inserts and one save; with all ten present nothing is
            // written.
            if (existing.Count() < Enum.GetNames(typeof(RequestorModuleEnum)).Length)
            {
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// A lucenereindex.txt file in App_Data marks the knowledge base and message indexes as
        /// built and is then deleted, so those two rebuilds are skipped; the remaining work runs on
        /// a background task.
        /// </summary>
        private static void CheckRequestorReindexFile()
        {

            string luceneReindexFileFullName = System.Web.Hosting.HostingEnvironment.MapPath("~/App_Data/lucenereindex.txt");
            if (File.Exists(luceneReindexFileFullName))
            {
                RequestorConfig.loadedConfig.Initializations.KnowledgeBaseArticlesIndexed = true;
                RequestorConfig.loadedConfig.Initializations.TicketUserMessagesIndexed = true;
                RequestorConfig.loadedConfig.Save(false);
                File.Delete(luceneReindexFileFullName);
            }
            // The task is not awaited. Each index is rebuilt only if its flag is unset, and the
            // flag is saved right after that index, so an interruption leaves only unfinished
            // indexes for the next start.
            Task.Run(() =>
            {
                // Measured once, so each log line reports the time since the task started, not the
                // duration of that one index.
                DateTime start = DateTime.Now;
                if (!RequestorConfig.loadedConfig.Initializations.KnowledgeBaseArticlesIndexed)
                {
                    string reindexStatus = LuceneKnowledgeBaseIndexer.ReIndex();
                    RequestorConfig.loadedConfig.Initializations.KnowledgeBaseArticlesIndexed = true;
                    RequestorConfig.loadedConfig.Save(false);
                    Logs.AddInfoLog($"The indexes have been created at {DateTime.Now} and it has taken {DateTime.Now - start}. " +
                        $"KB index: {reindexStatus}");
                }
                if (!RequestorConfig.loadedConfig.Initializations.TicketUserMessagesIndexed)
                {
                    string reindexStatus = LuceneTickets.ReIndex();
                    RequestorConfig.loadedConfig.Initializations.TicketUserMessagesIndexed = true;
                    RequestorConfig.loadedConfig.Save(false);
                    Logs.AddInfoLog($"The indexes have been created at {DateTime.Now} and it has taken {DateTime.Now - start}. " +
                        $"Message index: {reindexStatus}");
                }
                if (!RequestorConfig.loadedConfig.Initializations.TicketStickyNotesIndexed)
                {
                    string reindexStatus = LuceneTicketStickyNote.ReIndex();
                    RequestorConfig.loadedConfig.Initializations.TicketStickyNotesIndexed = true;
                    RequestorConfig.loadedConfig.Save(false);
                    Logs.AddInfoLog($"The indexes have been created at {DateTime.Now} and it has taken {DateTime.Now - start}. " +
                        $"Sticky note index: {reindexStatus}");
                }
                if (!RequestorConfig.loadedConfig.Initializations.CustomersIndexed)
                {
                    string reindexStatus = LuceneCustomers.ReIndex();
                    RequestorConfig.loadedConfig.Initializations.CustomersIndexed = true;
                    RequestorConfig.loadedConfig.Save(false);
                    Logs.AddInfoLog($"The indexes have been created at {DateTime.Now} and it has taken {DateTime.Now - start}. " +
                        $"Customer index: {reindexStatus}");
                }
            });
        }

        /// <summary>
        /// Moves a legacy Smtp section of the config file into the SMTP server table and then
        /// deletes the section from the file, so it runs at most once per file. The file is read as
        /// raw XML, not through RequestorConfig.loadedConfig.
        /// </summary>
        private static void SmtpFromConfig()
        {
            XDocument doc = XDocument.Load(RequestorConfig.configFileName);
            XElement smtpElement = doc.Element("RequestorConfig").Element("Smtp");
            if (smtpElement != null)
            {
                // Only the exact text true inserts a server; True or any other value skips the
                // insert, but the section is still removed below. UseCustomSmtp must be present,
                // as must CustomHost, CustomPort and CustomSsl when it is true, while username and
                // password may be missing and then stay null.
                if (smtpElement.Element("UseCustomSmtp").Value == "true")
                {
                    ISmtpServerService _smtpServerService = IoCWorker.Resolve<ISmtpServerService>();
                    string host = smtpElement.Element("CustomHost").Value;
                    // Convert.ToInt32 and Convert.ToBoolean throw a FormatException on text that
                    // is not a number or a boolean word; Convert.ToBoolean accepts true and false
                    // in any letter case.
                    int port = Convert.ToInt32(smtpElement.Element("CustomPort").Value);
                    bool ssl = Convert.ToBoolean(smtpElement.Element("CustomSsl").Value);
                    string password = (smtpElement.Element("CustomPassword")?.Value);
                    string username = (smtpElement.Element("CustomUsername")?.Value);

                    SmtpServer smtpServer = new Domain.Model.Entities.SmtpServer()
                    {
                        Enable = true,
                        Host = host,
                        Name = host,
                        Port = port,
                        Ssl = ssl,
                        Password = password,
                        Username = username
                    };

                    // SetDefaultSmtpServer uses the Id found on the entity after Insert.
                    _smtpServerService.Insert(smtpServer);
                    _smtpServerService.SetDefaultSmtpServer(smtpServer.Id);
                }

                // Removed and saved even when no server was added.
                smtpElement.Remove();
                doc.Save(RequestorConfig.configFileName);
            }
        }
    }
}

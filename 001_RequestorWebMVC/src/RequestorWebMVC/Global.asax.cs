/*
 * Sets up and runs the web application: on start it registers the MVC filter, the Web API route,
 * the OData model, the MVC routes, formatters, binders and the controller factory. When a
 * configuration or registration file exists and the web.config check passes, it loads every
 * configuration section, builds one user manager per active authentication module, optionally
 * enables CORS and starts timer-driven background jobs. Each timer handler runs its job on a pool
 * thread, logs failures instead of rethrowing, and always releases the DbContext bound to that
 * thread. Per-request handlers filter by IP, redirect to or away from installation, pick the
 * thread culture and release the request's DbContext. RequestorConfig.Load must run before
 * anything reads loadedConfig, and RunSchedulers comes only after all sections are loaded.
 */
using System;
using System.Data.Entity.Validation;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http.Formatting;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Timers;
using System.Web;
using System.Web.Http;
using System.Web.Http.Cors;
using System.Web.Http.Dispatcher;
using System.Web.Mvc;
using System.Web.Mvc.Filters;
using Microsoft.AspNet.OData.Builder;
using Microsoft.AspNet.OData.Extensions;
using Microsoft.AspNet.OData.Routing;
using Microsoft.AspNet.OData.Routing.Conventions;
using System.Web.Routing;
using Newtonsoft.Json;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Emails;
using Requestor.Application.Core.Install;
using Requestor.Application.Core.Log;
using Requestor.Application.Core.Notifications;
using Requestor.Application.Core.Schedulers;
using Requestor.Application.Core.Slas;
using Requestor.Application.Core.Users;
using Requestor.Application.Security;
using Requestor.Application.Core.XmlHelp;
using Requestor.Domain.Model.Enumerations;
using RequestorLicense;
using RequestorWebMVC.App_Start;
using RequestorWebMVC.Controllers;
using RequestorWebMVC.Controllers.API;
using RequestorWebMVC.Controllers.API.BasicAuthentication;
using RequestorWebMVC.CustomModelBinders;
using RequestorApiDataStructures;
using Requestor.Application.Interfaces;
using Requestor.Application.Core.Localization;
using System.Net.Http.Headers;
using Requestor.Application.Core.Tickets;
using System.Threading.Tasks;
using Requestor.Application.Core.Utils;
using Requestor.Infrastructure.Repository.EF;

namespace RequestorWebMVC
{
    public class MvcApplication : System.Web.HttpApplication
    {
        /// <summary>
        /// RunSchedulers creates the timers it uses, and Application_End stops every one of these
        /// fields that is not null. System.Timers.Timer raises Elapsed on a thread-pool thread and
        /// repeats by default, so a job that outlasts its interval can overlap with its next run.
        /// </summary>
        private System.Timers.Timer timer1;
        private System.Timers.Timer timer2;
        private System.Timers.Timer timer3;
        private System.Timers.Timer timer4;
        private System.Timers.Timer timer5;
        private System.Timers.Timer timer6;
        private System.Timers.Timer timer7;
        private System.Timers.Timer timer8;
        private System.Timers.Timer timer9;
        private System.Timers.Timer timer10;
        private System.Timers.Timer timer11;
        private System.Timers.Timer timer12;
        private System.Timers.Timer timer13;
        private System.Timers.Timer timer14;
        private System.Timers.Timer timer15;
        private System.Timers.Timer timer16;

        #region Routes Registration
        /// <summary>
        /// Added to GlobalFilters, so the attribute wraps every MVC action in every controller.
        /// </summary>
        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {         
            filters.Add(new RequestorHandleErrorAttribute());
        }

        public static void RegisterApiRoutes(HttpConfiguration config)
        {
            //to avoid the global filter overriding on specific hub controllers
            config.Services.Replace(typeof(IHttpControllerSelector), new NamespaceHttpControllerSelector(config));
            // Applies to every Web API controller, because it is added to the configuration-wide
            // filter list rather than to a single controller.
            config.Filters.Add(new ExceptionHandlingApiAttribute());
            // The action is part of the URL, so "api/Tickets/Get/5" selects controller Tickets,
            // action Get, id 5; the id may be left out and the "area" value defaults to "api".
            config.Routes.MapHttpRoute(
                name: "DefaultApi",
                routeTemplate: "api/{controller}/{action}/{id}",
                defaults: new { id = RouteParameter.Optional, area = "api" }
            );
        }

        /// <summary>
        /// Builds the EDM model by convention from the listed model classes; each entity-set name
        /// becomes a URL segment under the "odata" prefix, e.g. /odata/Tickets or /odata/Users.
        /// </summary>
        public static void RegisterODataRoutes(HttpConfiguration config)
        {
            var builder = new ODataConventionModelBuilder(config);
            builder.Namespace = "RequestorWebMVC.Controllers.OData";
            builder.ContainerName = "DefaultContainer";
            builder.EntitySet<Controllers.OData.Models.CompanyODataModel>("Companies");
            builder.EntitySet<Controllers.OData.Models.UserODataModel>("Users");
            builder.EntitySet<Controllers.OData.Models.TicketODataModel>("Tickets");
            builder.EntitySet<Controllers.OData.Models.TicketTypeODataModel>("TicketTypes");
            builder.EntitySet<Controllers.OData.Models.ServiceODataModel>("Services");
            builder.EntitySet<Controllers.OData.Models.LanguageTypeODataModel>("LanguageTypes");
            builder.EntitySet<Controllers.OData.Models.PriorityODataModel>("Priorities");
            builder.EntitySet<Controllers.OData.Models.PriorityTypeODataModel>("PriorityTypes");
            builder.EntitySet<Controllers.OData.Models.PriorityValueODataModel>("PriorityValues");
            builder.EntitySet<Controllers.OData.Models.TicketPriorityODataModel>("TicketPriorities");
            // The set name, suffix included, is the exact segment clients must use:
            // /odata/TicketMetrics_SLOW.
            builder.EntitySet<Controllers.OData.Models.TicketMetricsODataModel>("TicketMetrics_SLOW");
            builder.EntitySet<Controllers.OData.Models.TagODataModel>("Tags");
            builder.EntitySet<Controllers.OData.Models.TicketTagODataModel>("TicketTags");
            builder.EntitySet<Controllers.OData.Models.TicketEventODataModel>("TicketEvents");
            builder.EntitySet<Controllers.OData.Models.OperatorGroupODataModel>("OperatorGroups");
            builder.EntitySet<Controllers.OData.Models.OperatorGroupUserODataModel>("OperatorGroupUsers");
            builder.EntitySet<Controllers.OData.Models.SlaODataModel>("Slas");
            builder.EntitySet<Controllers.OData.Models.TicketSlaODataModel>("TicketSlas");
            builder.EntitySet<Controllers.OData.Models.CategoryODataModel>("Categories");
            builder.EntitySet<Controllers.OData.Models.CategoryItemODataModel>("CategoryItems");
            builder.EntitySet<Controllers.OData.Models.TicketCategoryItemODataModel>("TicketCategoryItems");

            // Starts from the default OData routing conventions so that ordinary entity-set and
            // key routes keep working.
            var routingConventions = ODataRoutingConventions.CreateDefault();
            routingConventions.Insert(0, new Controllers.OData.Extensions.CompositeKeyRoutingConvention());
            // Both inserts go to index 0, so this navigation convention ends up first, the plain
            // composite-key convention second, and the defaults after them; conventions are tried
            // in that order.
            routingConventions.Insert(0, new Controllers.OData.Extensions.CompositeKeyNavigationRoutingConvention());

            // Microsoft.AspNet.OData 7 refuses every query option that the configuration doesn't enable.
            config.Count().Filter().OrderBy().Expand().Select().MaxTop(null);
            // The query-option settings on the configuration must be in place before this call,
            // and the routing conventions passed here replace the defaults rather than adding to
            // them.
            config.MapODataServiceRoute(
                routeName: "odata",
                routePrefix: "odata",
                model: builder.GetEdmModel(),
                pathHandler: new DefaultODataPathHandler(),
                routingConventions: routingConventions);
        }

        /// <summary>
        /// Routes are tried in the order they are added and the first match wins, so the specific
        /// SupportCentre routes must stay above the "Default" route or Default would capture their
        /// URLs.
        /// </summary>
        public static void RegisterRoutes(RouteCollection routes)
        {
            // Leaves requests for .axd handlers to their own handlers instead of routing them to a
            // controller.
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");

            // "/Error" maps to ErrorController.Index; it has no id segment and no namespace
            // restriction.
            routes.MapRoute(
                "UnhandledExceptions",
                "Error",
                new { controller = "Error", action = "Index" });

            // Each of these routes sends a public-facing URL to a SupportCentre action, sets
            // userReference to an empty string and limits controller lookup to
            // RequestorWebMVC.Controllers; e.g. "Tickets/NewAnonymous/42" calls
            // SupportCentre.NewAnonymousTicket with id 42.
            routes.MapRoute("NewAnonymousTicket", "Tickets/NewAnonymous/{id}",
                new { controller = "SupportCentre", action = "NewAnonymousTicket", userReference = "", id = UrlParameter.Optional }
                , new[] { "RequestorWebMVC.Controllers" });
            routes.MapRoute("NewAnonymousComplete", "Tickets/NewAnonymousTicketComplete/{id}",
                new { controller = "SupportCentre", action = "NewAnonymousComplete", userReference = "", id = UrlParameter.Optional }
                , new[] { "RequestorWebMVC.Controllers" });
            // Because this route comes first, "Account/ResetPassword/abc" reaches
            // SupportCentre.ResetPassword even if another controller named Account exists.
            routes.MapRoute("ResetPassword", "Account/ResetPassword/{id}",
                new { controller = "SupportCentre", action = "ResetPassword", userReference = "", id = UrlParameter.Optional }
                , new[] { "RequestorWebMVC.Controllers" });
            routes.MapRoute("EmailVerification", "Account/EmailVerification/{id}",
                new { controller = "SupportCentre", action = "EmailVerification", userReference = "", id = UrlParameter.Optional }
                , new[] { "RequestorWebMVC.Controllers" });
            routes.MapRoute("AzzureLogged", "Account/AzzureLogged/{id}",
                new { controller = "SupportCentre", action = "AzzureLogged", userReference = "", id = UrlParameter.Optional }
                , new[] { "RequestorWebMVC.Controllers" });
            routes.MapRoute("Activation", "Account/Activation/{id}",
                new { controller = "SupportCentre", action = "Activation", userReference = "", id = UrlParameter.Optional }
                , new[] { "RequestorWebMVC.Controllers" });
            routes.MapRoute("FirstLoginMustChangePassword", "Account/FirstLoginMustChangePassword/{id}",
                new { controller = "SupportCentre", action = "FirstLoginMustChangePassword", userReference = "", id = UrlParameter.Optional }
                , new[] { "RequestorWebMVC.Controllers" });
            routes.MapRoute("SelfRegistration", "Account/SelfRegistration/{id}",
                new { controller = "SupportCentre", action = "SelfRegistration", userReference = "", id = UrlParameter.Optional }
                , new[] { "RequestorWebMVC.Controllers" });
            routes.MapRoute("SendPassword", "Account/SendPassword/{id}",
                new { controller = "SupportCentre", action = "SendPassword", userReference = "", id = UrlParameter.Optional }
                , new[] { "RequestorWebMVC.Controllers" });
            routes.MapRoute("CannotLogOn", "Home/CannotLogOn/{id}",
                new { controller = "SupportCentre", action = "CannotLogOn", userReference = "", id = UrlParameter.Optional }
                , new[] { "RequestorWebMVC.Controllers" });
            // Two sign-in URLs lead to different actions: "SignIn/..." calls LogOn, while
            // "LogOn/..." (next route) calls LogOnDefault.
            routes.MapRoute("LogOnSupportCenter", "SignIn/{id}",
                new { controller = "SupportCentre", action = "LogOn", userReference = "", id = UrlParameter.Optional }
                , new[] { "RequestorWebMVC.Controllers" });
            routes.MapRoute("LogOn", "LogOn/{id}",
                new { controller = "SupportCentre", action = "LogOnDefault", userReference = "", id = UrlParameter.Optional }
                , new[] { "RequestorWebMVC.Controllers" });
            routes.MapRoute("LogOnChangePassword", "Account/LogOnChangePassword/{id}",
                new { controller = "SupportCentre", action = "LogOnChangePassword", userReference = "", id = UrlParameter.Optional }
                , new[] { "RequestorWebMVC.Controllers" });

            // All three segments are required, e.g. "Chat/Attachment/s1/m7/report.pdf" gives
            // sessionId s1, messageId m7 and fileName report.pdf; a URL missing any of them falls
            // through to later routes.
            routes.MapRoute("ChatAttachment", "Chat/Attachment/{sessionId}/{messageId}/{fileName}",
                new { controller = "Chat", action = "Attachment" });

            // Catch-all for up to three segments: "/" becomes Home/Index, "Tickets" becomes
            // Tickets/Index, and "Tickets/Edit/5" becomes Tickets/Edit with id 5.
            routes.MapRoute(
                "Default", // Route name
                "{controller}/{action}/{id}", // URL pattern
                new { area = "", controller = "Home", action = "Index", id = UrlParameter.Optional } // Parameter defaults
                , new[] { "RequestorWebMVC.Controllers" }
            );

            // These ignore rules are checked only after every earlier route has failed to match,
            // because routes are tried in order.
            routes.IgnoreRoute("robots.txt");
            // The pattern ignores paths ending in .css, .js, .gif or .jpg, optionally followed by
            // more path, e.g. "Content/site.css" or "lib/a.js/extra".
            routes.IgnoreRoute("{*staticfile}", new { staticfile = @".*\.(css|js|gif|jpg)(/.*)?" });
        }
        #endregion

        #region Application methods

        /// <summary>
        /// Runs once when the application domain starts; an exception from the configuration block
        /// is logged and rethrown, so start-up fails rather than running half-configured.
        /// </summary>
        protected void Application_Start()
        {
            // The version text has the form "v{version}, {tooltip}" and is stored for later log
            // entries before the first log line is written.
            Requestor.Application.Core.Log.Logs.version = string.Format("v{0}, {1}", new RequestorWebMVC.App_Start.Version().GetVersion(), new RequestorWebMVC.App_Start.Version().GetToolTip());
            Requestor.Application.Core.Log.Logs.AddInfoLog(string.Format("Requestor {0} starting...", Requestor.Application.Core.Log.Logs.version));

            // The license file is resolved to a physical path under App_Data before any
            // configuration is loaded.
            RequestorLicense.License.licenseFileFullname = System.Web.Hosting.HostingEnvironment.MapPath("~/App_Data/RequestorLicense.xml");

            HelpTooltipManager.LoadFile();

            // Normal activities
            AreaRegistration.RegisterAllAreas();
            // Web API routes are registered before RegisterRoutes; under web hosting they land in
            // the same route table, so "api/..." is matched before the MVC "Default" route can
            // take it.
            RegisterGlobalFilters(GlobalFilters.Filters);
            RegisterApiRoutes(GlobalConfiguration.Configuration);
            RegisterODataRoutes(GlobalConfiguration.Configuration);
            RegisterRoutes(RouteTable.Routes);

            // A query string of "type=json" or "type=xml" forces the matching response format,
            // whatever the Accept header says.
            GlobalConfiguration.Configuration.Formatters.JsonFormatter.MediaTypeMappings.Add(new QueryStringMapping("type", "json", new MediaTypeHeaderValue("application/json")));
            GlobalConfiguration.Configuration.Formatters.XmlFormatter.MediaTypeMappings.Add(new QueryStringMapping("type", "xml", new MediaTypeHeaderValue("application/xml")));

            // MVC controllers are created through this factory from here on; Web API controllers
            // are not affected.
            ControllerBuilder.Current.SetControllerFactory(new IoCControllerFactory());

            // Every Web API request passes through this handler, which resolves Basic
            // authentication credentials through the given principal provider.
            GlobalConfiguration.Configuration.MessageHandlers.Add(new BasicAuthMessageHandler { PrincipalProvider = new RequestorApiPrincipalProvider() });
            // Binds TimeZoneInfo and double action parameters with these custom binders instead of
            // the defaults.
            ModelBinders.Binders.Add(typeof(TimeZoneInfo), new TimeZoneInfoModelBinder());
            ModelBinders.Binders.Add(typeof(double), new DoubleModelBinder());
            // Form values read unvalidated where the action or property opts out of request validation.
            ValueProviderFactories.Factories[ValueProviderFactories.Factories.IndexOf(ValueProviderFactories.Factories.OfType<FormValueProviderFactory>().First())] = new UnvalidatedFormValueProviderFactory();

            // Only the path is taken here; the folder is created inside the try block, after the
            // installation checks pass.
            var directory = new DirectoryInfo(System.Web.Hosting.HostingEnvironment.MapPath("~/App_Data"));
            // Without a configuration or registration file nothing below runs;
            // Application_AcquireRequestState then sends every page request to ~/Install.
            if (IsThereRequestorConfigOrRegistration())
            {
                // When this check returns false, no configuration is loaded, no timers start and
                // "Requestor started" is not logged.
                if (Install.CheckWebConfig())
                {
                    try
                    {
                        if (!directory.Exists)
                            directory.Create();

                        // Must come first in this block: the lines below read
                        // RequestorConfig.loadedConfig.
                        RequestorConfig.Load();
                        // The user managers of the active authentication modules, by account storage.
                        var modules = RequestorConfig.loadedConfig.AuthentificationModules;
                        // A new dictionary on every start, holding at most one manager per storage
                        // type (SQL, LDAP, AZURE) and only for modules marked active; with none
                        // active it stays empty.
                        UserManagers.StorageManagerList = new System.Collections.Generic.Dictionary<UserAccountStorageEnum, Microsoft.AspNet.Identity.UserManager<Requestor.Domain.Model.Entities.User>>();
                        if (modules.Sql.Active) UserManagers.StorageManagerList.Add(UserAccountStorageEnum.SQL, new SQLUserManager());
                        // The LDAP manager gets the configured domain controllers from the loaded
                        // configuration.
                        if (modules.ActiveDirectoryLdap.Active) UserManagers.StorageManagerList.Add(UserAccountStorageEnum.LDAP, new ADUserManager(modules.ActiveDirectoryLdap.DomainControllers));
                        if (modules.AzureActiveDirectory.Active) UserManagers.StorageManagerList.Add(UserAccountStorageEnum.AZURE, new AzureUserManager());
                        CustomPagesConfig.Load();
                        // Runs after the main configuration and custom pages are loaded, and
                        // before the remaining sections.
                        Install.CheckRequestorInstallation();

                        ExternalServicesConfig.Load();
                        FENROMEXConfig.Load();
                        SupportCentreConfig.Load();
                        TORLADORConfig.Load();
                        IpWhiteListConfig.Load();
                        IpBlackListConfig.Load();
                        MultiFactorAuthenticationConfig.Load();
                        SingleSignOnConfig.Load();
                        // The sign-in reads the password policy (failed attempts, lock time) from the first POST on.
                        PasswordPolicyConfig.Load();

                        // When enabled, the policy allows any origin, any header and any method
                        // for Web API requests.
                        if (RequestorConfig.loadedConfig.EnableCors)
                        {
                            // Global CORS Policy
                            var CorsPolicy = new EnableCorsAttribute("*", "*", "*");

                            GlobalConfiguration.Configuration.EnableCors(CorsPolicy);
                        }

                        // Started last, so the background jobs see every configuration section
                        // already loaded.
                        RunSchedulers();
                        // The returned task is not awaited, so start-up continues while the users
                        // cache is built on a pool thread.
                        InitMembershipUsersRCacheAsync();
                    }
                    catch (Exception ex)
                    {
                        // Logged before rethrowing so the cause is recorded even though the start
                        // fails.
                        Requestor.Application.Core.Log.Logs.AddErrorLog(ex);
                        throw;
                    }

                    Requestor.Application.Core.Log.Logs.AddInfoLog("Requestor started");
                }
            }
            else
                Requestor.Application.Core.Log.Logs.AddInfoLog("No configuration or registration found -> Installation procedure");
        }

        /// <summary>
        /// Builds the users cache on a thread-pool thread; the finally releases the DbContext bound
        /// to that pool thread, whether or not the build succeeds.
        /// </summary>
        private Task InitMembershipUsersRCacheAsync()
        {
            return Task.Run(() =>
            {
                try
                {
                    MembershipR.InitMembershipUsersRCache();
                }
                finally
                {
                    DbContextManager.RemoveCurrentThreadDbContext();
                }
            });
        }

        /// <summary>
        /// Creates, wires and starts the timers: one-minute jobs for email, automation, ticket
        /// scheduling, push notifications, calendar and reminders, task reminders, assignment and
        /// webhooks; five-minute jobs for deadline warnings and SLA escalation; hourly jobs for the
        /// users cache, archive/spam and FENROMEX.
        /// </summary>
        private void RunSchedulers()
        {
            Logs.AddInfoLog("Run schedulers");
            // Timer1 : Send email
            timer1 = new System.Timers.Timer();
            timer1.Interval = 60 * 1000; //1 minute
            timer1.Elapsed += new ElapsedEventHandler(timer1_Elapsed);
            timer1.Start();

            // Timer2 : Received emails
            timer2 = new System.Timers.Timer();
            timer2.Interval = 60 * 1000; //1 minute
            timer2.Elapsed += new ElapsedEventHandler(timer2_Elapsed);
            timer2.Start();

            // Scheduler of Deadline Warning
            timer3 = new System.Timers.Timer();
            timer3.Interval = 5 * 60 * 1000; //5 minutes
            timer3.Elapsed += new ElapsedEventHandler(timer3_Elapsed);
            timer3.Start();

            // Scheduler of Automation Event schedulers
            timer6 = new System.Timers.Timer();
            timer6.Interval = 1 * 60 * 1000; //1 minute
            timer6.Elapsed += new ElapsedEventHandler(timer6_Elapsed);
            timer6.Start();

            // Scheduler of MembershipR.InitMembershipUsersRCache()
            timer7 = new System.Timers.Timer();
            timer7.Interval = 60 * 60 * 1000; //1 hour
            timer7.Elapsed += new ElapsedEventHandler(timer7_Elapsed);
            timer7.Start();
            // At start this does work only if the local hour is 4; otherwise the cache is rebuilt
            // by the hourly timer7.
            InitMembershipUsersRCache_Run();       //Call the task at start

            // Scheduler of TicketSchedulerHelper.Lib 
            timer8 = new System.Timers.Timer();
            timer8.Interval = 1 * 60 * 1000; //1 minute
            timer8.Elapsed += new ElapsedEventHandler(timer8_Elapsed);
            timer8.Start();

            //Scheduler of SLA Escalation
            timer9 = new System.Timers.Timer();
            timer9.Interval = 5 * 60 * 1000; //5 minutes
            timer9.Elapsed += new ElapsedEventHandler(timer9_Elapsed);
            timer9.Start();

            //Scheduler of Push Notifications
            timer10 = new System.Timers.Timer();
            timer10.Interval = 1 * 60 * 1000; //1 minute
            timer10.Elapsed += new ElapsedEventHandler(timer10_Elapsed);
            timer10.Start();

            // Scheduler of ArchiveScheduler and SpamScheduler
            timer11 = new System.Timers.Timer();
            timer11.Interval = 60 * 60 * 1000; //1 hour
            timer11.Elapsed += new ElapsedEventHandler(timer11_Elapsed);
            timer11.Start();

            // Scheduler of CalendarSchedulerScheduler, SatisfactionScheduler, SurveyScheduler, TicketReminderScheduler and TicketPostponedScheduler
            timer12 = new System.Timers.Timer();
            timer12.Interval = 1 * 60 * 1000; //1 minute
            timer12.Elapsed += new ElapsedEventHandler(Timer12_Elapsed);
            timer12.Start();

            // Scheduler of TaskReminderScheduler
            timer13 = new System.Timers.Timer();
            timer13.Interval = 1 * 60 * 1000; //1 minute
            timer13.Elapsed += new ElapsedEventHandler(Timer13_Elapsed);
            timer13.Start();

            // Scheduler of FENROMEXConfig Scheduler
            timer14 = new System.Timers.Timer();
            timer14.Interval = 60 * 60 * 1000; //1 hour
            timer14.Elapsed += new ElapsedEventHandler(Timer14_Elapsed);
            timer14.Start();

            //Timer to AutomaticTicketAssignmentScheduler
            timer15 = new System.Timers.Timer();
            timer15.Interval = 1 * 60 * 1000; //1 minute
            timer15.Elapsed += new ElapsedEventHandler(Timer15_Elapsed);
            timer15.Start();

            //Scheduler of WebHook
            timer16 = new System.Timers.Timer();
            timer16.Interval = 1 * 60 * 1000; //1 minute
            timer16.Elapsed += new ElapsedEventHandler(Timer16_Elapsed);
            timer16.Start();

            // FENROMEX runs once at start regardless of the hour and then every hour. Archive runs
            // at start only if start-up falls in the 2 o'clock hour.
            ArchiveSchedulerAndClearSpam_Run();    //Call the task at start
            // Both start-up calls run on the starting thread, so Application_Start waits for them
            // to finish.
            FENROMEXScheduler_Run();                 //Call the task at start
        }

        /// <summary>
        /// Every timer handler follows the same pattern: run one job, log any exception instead of
        /// rethrowing so the timer keeps firing, and release the thread's DbContext in finally.
        /// </summary>
        private void timer1_Elapsed(object v, ElapsedEventArgs elapsedEventArgs)
        {
            try
            {
                EmailCore.SendEmailQueue();
            }
            catch (ThreadAbortException tae)
            {
                // On .NET Framework a ThreadAbortException is raised again at the end of this
                // catch; the finally block still runs.
                Logs.AddErrorLog("TIMER SendEmailQueue thead aborted");
            }
            catch (Exception ex)
            {
                Logs.AddErrorLog("TIMER EmailCore.SendEmailQueue()", ex);
            }
            finally
            {
                // Timer runs use thread-bound contexts, which request cleanup does not reach, so
                // each run removes its own before the pool thread is reused.
                DbContextManager.RemoveCurrentThreadDbContext();
            }
        }

        private void timer2_Elapsed(object v, ElapsedEventArgs elapsedEventArgs)
        {
            try
            {
                EmailCore.ReceiveFromMailboxes();
            }
            catch (ThreadAbortException tae)
            {
                Logs.AddErrorLog("TIMER ReceiveFromMailboxes thead aborted");
            }
            catch (Exception ex)
            {
                Logs.AddErrorLog("TIMER EmailCore.ReceiveFromMailboxes()", ex);
            }
            finally
            {
                DbContextManager.RemoveCurrentThreadDbContext();
            }
        }

        private void timer3_Elapsed(object v, ElapsedEventArgs elapsedEventArgs)
        {
            try
            {
                DeadlineWarning.MakeDeadlineWarningNotifications();
            }
            catch (ThreadAbortException tae)
            {
                Logs.AddErrorLog("TIMER DeadlineWarning thead aborted");
            }
            catch (Exception ex)
            {
                Logs.AddErrorLog("TIMER DeadlineWarning.MakeDeadlineWarningNotifications()", ex);
            }
            finally
            {
                DbContextManager.RemoveCurrentThreadDbContext();
            }
        }

        private void timer6_Elapsed(object v, ElapsedEventArgs elapsedEventArgs)
        {
            try
            {
                Requestor.Application.Core.AutomationEvent.AutomationEventActionScheduler.Run();
            }
            catch (ThreadAbortException tae)
            {
                Logs.AddErrorLog("TIMER Automation thead aborted");
            }
            catch (Exception ex)
            {
                Logs.AddErrorLog("TIMER Automation", ex);
            }
            finally
            {
                DbContextManager.RemoveCurrentThreadDbContext();
            }
        }

        private void timer7_Elapsed(object v, ElapsedEventArgs elapsedEventArgs)
        {
            // Fires every hour, but the called method does work only in the 4 o'clock hour: with a
            // start at 10:30 the ticks fall at 11:30, 12:30 and so on, and only the 04:30 tick
            // rebuilds the cache.
            InitMembershipUsersRCache_Run();   // At revery hour!!!
        }

        private void InitMembershipUsersRCache_Run()
        {
            try
            {
                // Uses the server's local clock, so the daily rebuild follows the server time
                // zone.
                if (DateTime.Now.Hour == 4)
                    MembershipR.InitMembershipUsersRCache();
            }
            catch (ThreadAbortException tae)
            {
            }
            catch (Exception ex)
            {
                Logs.AddErrorLog("TIMER MembershipR.InitMembershipUsersRCache()", ex);
            }
            finally
            {
                DbContextManager.RemoveCurrentThreadDbContext();
            }
        }

        private void timer8_Elapsed(object v, ElapsedEventArgs elapsedEventArgs)
        {
            try
            {
                Requestor.Application.Core.Schedulers.TicketSchedulerHelper.Run();
            }
            catch (ThreadAbortException tae)
            {
                Logs.AddErrorLog("TIMER TicketSchedulerHelper thead aborted");
            }
            catch (Exception ex)
            {
                Logs.AddErrorLog("TIMER TicketSchedulerHelper.Run()", ex);
            }
            finally
            {
                DbContextManager.RemoveCurrentThreadDbContext();
            }
        }

        private void timer9_Elapsed(object v, ElapsedEventArgs elapsedEventArgs)
        {
            try
            {
                SlaEscalationScheduler.Run();
            }
            catch (ThreadAbortException tae)
            {
                Logs.AddErrorLog("TIMER SlaEscalation thead aborted");
            }
            catch (Exception ex)
            {
                Logs.AddErrorLog("TIMER SlaEscalation", ex);
            }
            finally
            {
                DbContextManager.RemoveCurrentThreadDbContext();
            }
        }

        private void timer10_Elapsed(object v, ElapsedEventArgs elapsedEventArgs)
        {
            try
            {
                // Runs the push-notification job once per minute tick; Application_End also calls
                // PushNotificationScheduler.Stop before stopping this timer.
                Requestor.Application.Core.Notifications.PushNotificationScheduler.Run();
                Task.Delay(30000);
            }
            catch (ThreadAbortException tae)
            {
                Logs.AddErrorLog("TIMER PushNotification thead aborted");
            }
            catch (Exception ex)
            {
                Logs.AddErrorLog("TIMER PushNotification", ex);
            }
            finally
            {
                DbContextManager.RemoveCurrentThreadDbContext();
            }
        }

        private void timer11_Elapsed(object v, ElapsedEventArgs elapsedEventArgs)
        {
            // Fires hourly; the called method does work only in the 2 o'clock hour.
            ArchiveSchedulerAndClearSpam_Run();  //every hour!!!
        }

        private void ArchiveSchedulerAndClearSpam_Run()
        {
            try
            {
                // Archive runs before spam clearing; if ArchiveScheduler.Run throws,
                // SpamScheduler.Run is skipped for that day's run and the error is logged.
                if (DateTime.Now.Hour == 2)
                {
                    ArchiveScheduler.Run();
                    SpamScheduler.Run();
                }
            }
            catch (ThreadAbortException)
            {
                Logs.AddErrorLog("TIMER ArchiveScheduler thead aborted");
            }
            catch (Exception ex)
            {
                Logs.AddErrorLog("TIMER ArchiveScheduler", ex);
            }
            finally
            {
                DbContextManager.RemoveCurrentThreadDbContext();
            }
        }

        /// <summary>
        /// The five jobs run one after another in a single try, so an exception in one skips the
        /// rest for that tick, and every failure is logged under the CalendarSchedulerScheduler
        /// label.
        /// </summary>
        private void Timer12_Elapsed(object v, ElapsedEventArgs elapsedEventArgs)
        {
            try
            {
                CalendarSchedulerScheduler.Run();
                SatisfactionScheduler.Run();
                SurveyScheduler.Run();
                TicketReminderScheduler.Run();
                TicketPosponedUntilScheduler.Run();
            }
            catch (ThreadAbortException)
            {
                Logs.AddErrorLog("TIMER CalendarSchedulerScheduler thead aborted");
            }
            catch (Exception ex)
            {
                Logs.AddErrorLog("TIMER CalendarSchedulerScheduler", ex);
            }
            finally
            {
                DbContextManager.RemoveCurrentThreadDbContext();
            }
        }

        private void Timer13_Elapsed(object v, ElapsedEventArgs elapsedEventArgs)
        {
            try
            {
                TaskReminderScheduler.Run();
            }
            catch (ThreadAbortException)
            {
                Logs.AddErrorLog("TIMER TaskReminderScheduler thead aborted");
            }
            catch (Exception ex)
            {
                Logs.AddErrorLog("TIMER TaskReminderScheduler", ex);
            }
            finally
            {
                DbContextManager.RemoveCurrentThreadDbContext();
            }
        }

        /// <summary>
        /// Shared by start-up and the hourly timer14, so FENROMEX runs once at start and then on
        /// every tick without an hour check.
        /// </summary>
        private void FENROMEXScheduler_Run()
        {
            try
            {
                FENROMEXScheduler.Run();
            }
            catch (ThreadAbortException)
            {
                Logs.AddErrorLog("TIMER FENROMEXConfigScheduler thread aborted");
            }
            catch (Exception ex)
            {
                Logs.AddErrorLog("TIMER FENROMEXConfigScheduler", ex);
            }
            finally
            {
                DbContextManager.RemoveCurrentThreadDbContext();
            }
        }

        private void Timer14_Elapsed(object v, ElapsedEventArgs elapsedEventArgs)
        {
            FENROMEXScheduler_Run();
        }

        private void Timer15_Elapsed(object v, ElapsedEventArgs elapsedEventArgs)
        {
            try
            {
                AutomaticTicketAssignmentScheduler.Run();
            }
            catch (ThreadAbortException tae)
            {
                Logs.AddErrorLog("TIMER AutomaticTicketAssignmentScheduler thead aborted");
            }
            catch (Exception ex)
            {
                Logs.AddErrorLog("TIMER AutomaticTicketAssignmentScheduler", ex);
            }
            finally
            {
                DbContextManager.RemoveCurrentThreadDbContext();
            }
        }
        private void Timer16_Elapsed(object v, ElapsedEventArgs elapsedEventArgs)
        {
            try
            {
                WebHookScheduler.Run();
            }
            catch (ThreadAbortException tae)
            {
                Logs.AddErrorLog("TIMER WEBHOOK thread aborted");
            }
            catch (Exception ex)
            {
                Logs.AddErrorLog("TIMER WEBHOOK scheduler", ex);
            }
            finally
            {
                DbContextManager.RemoveCurrentThreadDbContext();
            }
        }

        /// <summary>
        /// Stops the timers and push notifications, then removes the current thread's DbContext; a
        /// failure while stopping skips the remaining stops but still reaches the final cleanup and
        /// the "ended" log.
        /// </summary>
        protected void Application_End()
        {
            try
            {
                if (timer1 != null)
                    timer1.Stop();
                if (timer2 != null)
                    timer2.Stop();
                if (timer3 != null)
                    timer3.Stop();
                if (timer4 != null)
                    timer4.Stop();
                if (timer5 != null)
                    timer5.Stop();
                if (timer6 != null)
                    timer6.Stop();
                if (timer7 != null)
                    timer7.Stop();
                if (timer8 != null)
                    timer8.Stop();
                if (timer9 != null)
                    timer9.Stop();
                // Called between the SLA and push-notification timers, before timer10 itself is
                // stopped.
                PushNotificationScheduler.Stop();
                if (timer10 != null)
                    timer10.Stop();
                if (timer11 != null)
                    timer11.Stop();
                if (timer12 != null)
                    timer12.Stop();
                if (timer13 != null)
                    timer13.Stop();
                if (timer14 != null)
                    timer14.Stop();
                if (timer15 != null)
                    timer15.Stop();
                if (timer16 != null)
                    timer16.Stop();
            }
            catch (Exception ex)
            {
                Logs.AddErrorLog("Application_End, stop threads", ex);
            }

            Logs.AddInfoLog("Requestor ended");
            try
            {
                DbContextManager.RemoveCurrentThreadDbContext();
            }
            catch (Exception ex)
            {
                Logs.AddErrorLog("Application_End, RemoveCurrentDbContext()", ex);
            }
        }

        protected void Application_Error(object sender, EventArgs e)
        {
            // The last unhandled exception of the request; the method does nothing when it is
            // null.
            var lastError = Server.GetLastError();
            if (lastError != null)
            {
                // The full text, inner exceptions included, is used both for the log entry and for
                // the error-code checks below.
                string fullError = lastError.ToString();
                //not to log the falling errors
                if (!(lastError is HttpException
                && (new int[] { 404 }.Contains(((HttpException)lastError).GetHttpCode()) // HttpException 404 Not Found
                                                                                        //HttpException thrown trying to access an Request.Params that is not mapped
                || lastError.Message.Contains("The client disconnected.") // HttpException: The client disconnected.
                || fullError.Contains("0x80070057") 
                || fullError.Contains("0x800704CD")
                || fullError.Contains("0x80004005")))
                )
                    Requestor.Application.Core.Log.Logs.AddErrorLog("[GA] " + fullError);

                // Log the errors from EF Validation
                if (lastError is DbEntityValidationException)
                {
                    DbEntityValidationException dbEx = (DbEntityValidationException)lastError;
                    LogEntityValidationErrors(dbEx);
                }
                //Log the ReflectionTypeLoadException
                else if (lastError is ReflectionTypeLoadException)
                {
                    ReflectionTypeLoadException rex = (ReflectionTypeLoadException)lastError;
                    StringBuilder sb = new StringBuilder("ReflectionTypeLoadException - ");
                    foreach (var exSub in rex.LoaderExceptions)
                    {
                        sb.AppendLine(exSub.ToString());
                    }
                    Logs.AddErrorLog(sb.ToString());
                }

                //Log the inner exceptions to get more details about DbEntityValidationException
                if (lastError.InnerException != null)
                {
                    if (lastError.InnerException is DbEntityValidationException)
                        LogEntityValidationErrors((lastError.InnerException as DbEntityValidationException));
                    else
                        Requestor.Application.Core.Log.Logs.AddErrorLog(lastError.InnerException);
                }
                if (lastError.InnerException != null && lastError.InnerException.InnerException != null)
                {
                    if (lastError.InnerException.InnerException is DbEntityValidationException)
                        LogEntityValidationErrors((lastError.InnerException.InnerException as DbEntityValidationException));
                    else
                        Requestor.Application.Core.Log.Logs.AddErrorLog(lastError.InnerException.InnerException);
                }
            }
        }

        /// <summary>
        /// Collects every property error of every failing entity into one log entry, one line per
        /// error, e.g. "Property: Title Error: The Title field is required."
        /// </summary>
        private void LogEntityValidationErrors(DbEntityValidationException dbEx)
        {
            StringBuilder sb = new StringBuilder("DbEntityValidationException - ");
            foreach (var validationErrors in dbEx.EntityValidationErrors)
            {
                foreach (var validationError in validationErrors.ValidationErrors)
                {
                    sb.AppendLine(string.Format("Property: {0} Error: {1}", validationError.PropertyName, validationError.ErrorMessage));
                }
            }
            Logs.AddErrorLog(sb.ToString());
        }

        /// <summary>
        /// Runs on every request once session state is available; Response.Redirect ends the
        /// current response, so a redirected request goes no further.
        /// </summary>
        protected void Application_AcquireRequestState(object sender, System.EventArgs e)
        {
            if (!IsThereRequestorConfigOrRegistration())
            {
                if (HttpContext.Current != null)
                {
                    // StartsWith is a plain prefix check, so any path beginning with "~/Install",
                    // "~/Content" or "~/Scripts" is allowed through, e.g. "~/Content/site.css".
                    if (!HttpContext.Current.Request.AppRelativeCurrentExecutionFilePath.StartsWith("~/Install") && !HttpContext.Current.Request.AppRelativeCurrentExecutionFilePath.StartsWith("~/Content") && !HttpContext.Current.Request.AppRelativeCurrentExecutionFilePath.StartsWith("~/Scripts"))
                        HttpContext.Current.Response.Redirect("~/Install");
                }
            }
            else
            {
                if (HttpContext.Current != null)
                {
                    // Once installed, the install pages are unreachable: any "~/Install..."
                    // request goes back to the site root.
                    if (HttpContext.Current.Request.AppRelativeCurrentExecutionFilePath.StartsWith("~/Install"))
                        HttpContext.Current.Response.Redirect("~/");
                }

                // Checked on every request after installation, so every page redirects to
                // UpdateCompleted.html for as long as the flag is set.
                if (Install.webConfigChanged)
                    HttpContext.Current.Response.Redirect("~/UpdateCompleted.html");
            }
        }

        /// <summary>
        /// Static, so shared by every application instance; once true it is never checked again.
        /// </summary>
        private static bool _isThereRequestorConfigOrRegistration = false;
        private bool IsThereRequestorConfigOrRegistration()
        {
            // While false, the files are checked on every call, so a newly created file is noticed
            // on the next request; once true, a later deletion is not noticed.
            if (!_isThereRequestorConfigOrRegistration)
                _isThereRequestorConfigOrRegistration = File.Exists(RequestorConfig.configFileName) || File.Exists(Install.registrationXmlFullname);
            return _isThereRequestorConfigOrRegistration;
        }

        /// <summary>
        /// Picks the culture for the request: the language cookie first, otherwise the first
        /// Accept-Language entry, falling back to "en-US".
        /// </summary>
        protected void Application_PreRequestHandlerExecute(object src, EventArgs e)
        {
            string deafultLanguage = "en-US";
            string languageToSet = deafultLanguage;

            //Get setting from cookie (Set by HomeController)
            CultureInfo ci = null;

            if (HttpContext.Current != null)
            {
                // Cookies CultureInfo
                var languageCookie = Languages.GetLanguageCookie();
                // A cookie value skips the LanguageEnum check and goes straight to the final
                // CreateSpecificCulture.
                if (!string.IsNullOrEmpty(languageCookie))
                    languageToSet = languageCookie;

                // Request CultureInfo
                else if (HttpContext.Current.Request.UserLanguages != null && HttpContext.Current.Request.UserLanguages.Length > 0)
                {
                    // Only the first entry counts, and any quality part is cut off: "fr-CH;q=0.9"
                    // becomes "fr-CH".
                    languageToSet = HttpContext.Current.Request.UserLanguages[0];
                    if (languageToSet != null)
                    {
                        string[] languages = languageToSet.Split(';');

                        if (languages.Length > 0)
                            languageToSet = languages[0];
                    }
                    else
                    {
                        languageToSet = deafultLanguage;
                        // This return, and the one in the catch below, leave the method without
                        // setting the thread culture.
                        return;
                    }

                    try
                    {
                        // Builds a specific culture from the tag, so a neutral tag such as "fr"
                        // becomes a specific one such as "fr-FR"; an unknown tag throws.
                        ci = CultureInfo.CreateSpecificCulture(languageToSet);
                    }
                    catch (Exception)
                    {
                        languageToSet = deafultLanguage;
                        return;
                    }

                    if (ci != null)
                    {
                        // Matches the culture's two-letter code against LanguageEnum member names,
                        // so a member must be named exactly like the code: "de-AT" passes only if
                        // a member named "de" exists, otherwise "en-US" is used.
                        if (!(from LanguageEnum culture in Enum.GetValues(typeof(LanguageEnum)) select culture.ToString()).ToList().Contains(ci.TwoLetterISOLanguageName))
                        {
                            languageToSet = deafultLanguage;
                        }

                    }
                    else
                        languageToSet = deafultLanguage;
                }
            }
            // Built again from the final name, so the cookie and fallback paths also end up with a
            // specific culture.
            ci = CultureInfo.CreateSpecificCulture(languageToSet);

            // The UI culture drives resource lookup and the culture drives number and date
            // formatting and parsing, so both are set to the same value.
            Thread.CurrentThread.CurrentUICulture = ci;
            Thread.CurrentThread.CurrentCulture = ci;
        }

        protected void Application_EndRequest(object sender, EventArgs e)
        {
            // Contexts bound to the HTTP request are removed when it ends. Thread-bound contexts
            // used by the timers are handled in their own finally blocks.
            // Mono ends the request of an asynchronous handler (Web API, OData) on a thread without HttpContext.Current.
            if (HttpContext.Current == null)
                HttpContext.Current = Context;
            DbContextManager.RemoveCurrentHttpContextDbContext();
        }

        /// <summary>
        /// Runs before routing for every request and rejects it when the client IP fails the
        /// blacklist or the whitelist check.
        /// </summary>
        protected void Application_BeginRequest(object sender, EventArgs e)
        {
            var ipDeniedViewRelativeUrl = "~/Error/IpAddressDenied"; // localish url to error page 
            // Converted to an absolute path so it can be compared with Request.Url.LocalPath,
            // which already includes the application path.
            var ipDeniedViewAbsoluteUrl = VirtualPathUtility.ToAbsolute(ipDeniedViewRelativeUrl); // absolute url to error page

            // Avoid endless redirect loop 
            if (Request.Url.LocalPath != ipDeniedViewAbsoluteUrl)
            {
                // A request is rejected if either check returns false; the whitelist is checked
                // with the default controlled area and no second argument.
                if (!IpAddressUtils.CheckBlackList() || !IpAddressUtils.CheckWhiteList(default(Requestor.Application.Core.Config.IpWhiteListConfig.ControlledAreaEnum), null))
                {
                    // api controller exclusion !!warning it works only on mvc routes for api (current implementation sends a 403 http code and a simple json message)
                    string apiAreaAbsoluteUrl = VirtualPathUtility.ToAbsolute("~/api/");
                    // Requests under "/api/" get a JSON 403 instead of a redirect, because an API
                    // client expects an HTTP error rather than an HTML page.
                    if (Request.Url.LocalPath.StartsWith(apiAreaAbsoluteUrl))
                    {
                        Response.StatusCode = 403;
                        Response.ContentType = "application/json";
                        Response.ContentEncoding = System.Text.Encoding.UTF8;
                        Response.Write(@"{ ""Message"": ""IP has been denied for this request."" }");
                        // Skips the remaining pipeline stages and handler, so no controller runs
                        // for the rejected API call.
                        CompleteRequest();
                    }
                    else
                        HttpContext.Current.Response.Redirect(ipDeniedViewRelativeUrl);
                }

            }
        }


        #endregion

    }
}

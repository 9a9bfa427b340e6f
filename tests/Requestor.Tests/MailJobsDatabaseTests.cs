/*
 * Tests of the mail jobs against local mail servers that the .ci/mail script starts on ports
 * reserved for these tests. xUnit builds a new instance for each test, so the constructor and
 * Dispose run around every test. The constructor empties the mailboxes, starts the servers, and
 * sets the static state the jobs read: the log's paths, the password policy file, the SQL user
 * manager, a config with a sender and an attachments folder, and the roles. Dispose stops the
 * servers and puts each saved static back. Each test stores an SMTP server, mailbox, rule or
 * filter, queues or delivers mail, and runs EmailCore.SendEmailQueue or ReceiveFromMailboxes
 * directly. It then drops the thread's DbContext and checks the database or the delivered Maildir
 * files.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Emails;
using Requestor.Application.Core.Emails.IncomingEmails;
using Requestor.Application.Core.Log;
using Requestor.Application.Core.Roles;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Application.Security;
using Microsoft.AspNet.Identity;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using Requestor.Infrastructure.Repository.EF;
using Requestor.IoC;
using Xunit;

namespace Requestor.Tests
{
    /// <summary>
    /// Mail out and in through the local servers of .ci/mail (aiosmtpd, dovecot), started on ports of
    /// the tests' own: the e-mail queue sent by timer1's EmailCore.SendEmailQueue; a service mailbox
    /// read by timer2's EmailCore.ReceiveFromMailboxes; and a notification e-mail filter deleted with
    /// its e-mails.
    /// </summary>
    [Collection("database")]
    public class MailJobsDatabaseTests : IDisposable
    {
        /// <summary>
        /// These ports reach the script as environment variables. SmtpPort is used both by Deliver
        /// and as the default server that the queue job sends through.
        /// </summary>
        private const int SmtpPort = 2825, ImapPort = 2843, Pop3Port = 2810;
        private static readonly string MailDir = Path.Combine(Path.GetTempPath(), "requestor-mail-tests");
        /// <summary>
        /// Field initializers run before the constructor body, so these capture the statics before
        /// the constructor replaces them, and Dispose restores them.
        /// </summary>
        private readonly RequestorConfig savedConfig = RequestorConfig.loadedConfig;
        private readonly Dictionary<UserAccountStorageEnum, UserManager<User>> savedUserManagers = UserManagers.StorageManagerList;
        private readonly string savedPasswordPolicyFile = PasswordPolicyConfig.configFileName;

        /// <summary>
        /// Walks up from the test binaries' folder until it finds .ci/mail, then runs the script
        /// with bash and the given arguments. An exit code other than 0 fails the test.
        /// </summary>
        private static void MailServers(string arguments)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, ".ci", "mail")))
                dir = Path.GetDirectoryName(dir);
            // The script's path is quoted, so a folder name with spaces still reaches bash as one
            // argument.
            var start = new ProcessStartInfo("bash", "\"" + Path.Combine(dir, ".ci", "mail") + "\" " + arguments) { UseShellExecute = false, RedirectStandardOutput = true };
            start.EnvironmentVariables["MAIL_DIR"] = MailDir;
            start.EnvironmentVariables["SMTP_PORT"] = SmtpPort.ToString();
            start.EnvironmentVariables["IMAP_PORT"] = ImapPort.ToString();
            start.EnvironmentVariables["POP3_PORT"] = Pop3Port.ToString();
            using (var process = Process.Start(start))
            {
                // The output is read to its end before WaitForExit, so a filled output pipe cannot
                // leave the script blocked while the test waits for it.
                process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
            }
        }

        public MailJobsDatabaseTests()
        {
            // Each test starts with empty mailboxes.
            if (Directory.Exists(Path.Combine(MailDir, "home")))
                Directory.Delete(Path.Combine(MailDir, "home"), true);
            // No arguments starts the servers; Dispose passes --stop.
            MailServers("");
            // The program's log takes its files' paths from the request when first used: outside a site
            // they stay empty, and Logs writes nothing (it catches that).
            System.Web.HttpContext.Current = new System.Web.HttpContext(new System.Web.HttpRequest("", "http://localhost/", ""), new System.Web.HttpResponse(new StringWriter()));
            // Forces the static constructor of Logs to run while the fake request is current.
            // Clearing it on the next line leaves the tests outside any request.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Logs).TypeHandle);
            System.Web.HttpContext.Current = null;
            // As the site's start and settings give them: the database's accounts, the password policy's
            // file and a folder for the messages' attachments (outside a request App_Data has no path).
            PasswordPolicyConfig.configFileName = Path.Combine(MailDir, "PasswordPolicyConfig.xml");
            // Only SQL account storage, so the mail job can look up and create submitters in the
            // database.
            UserManagers.StorageManagerList = new Dictionary<UserAccountStorageEnum, UserManager<User>> { { UserAccountStorageEnum.SQL, new SQLUserManager() } };
            RequestorConfig.loadedConfig = new RequestorConfig { EmailFromAddress = "helpdesk@localhost", EmailFromFriendlyName = "Helpdesk", BaseUrl = "http://localhost",
                TicketMessageAttachmentsFolder = Path.Combine(MailDir, "attachments") };
            // The roles, as the install procedure creates them (the role provider comes from the tests' configuration).
            RolesR.CheckRolesExist();
            DbContextManager.RemoveCurrentThreadDbContext();
        }

        public void Dispose()
        {
            // The servers are stopped first, then every static captured at construction is
            // restored.
            MailServers("--stop");
            RequestorConfig.loadedConfig = savedConfig;
            UserManagers.StorageManagerList = savedUserManagers;
            PasswordPolicyConfig.configFileName = savedPasswordPolicyFile;
            DbContextManager.RemoveCurrentThreadDbContext();
        }

        private static void SetDefaultSmtp(int port)
        {
            var smtpServers = IoCWorker.Resolve<ISmtpServerService>();
            var smtpServer = new SmtpServer { Name = "local " + port, Host = "127.0.0.1", Port = port, Enable = true };
            smtpServers.Insert(smtpServer);
            smtpServers.SetDefaultSmtpServer(smtpServer.Id);
        }

        [Fact]
        public void SendEmailQueue_SendsTheQueuedMailAndEmptiesTheQueue()
        {
            // Makes sure the job's scheduler log row exists, so that its LastRunUTC can be checked
            // at the end.
            IoCWorker.Resolve<ISchedulerService>().InsertSchedulerLogIfNotExists(new SchedulerLog { SchedulerLogType = SchedulerLogTypeEnum.SendEmailQueue });
            SetDefaultSmtp(SmtpPort);
            // A unique recipient gets a Maildir of its own, so Single below finds exactly this
            // message.
            string to = "queue-" + Guid.NewGuid().ToString("N") + "@localhost";
            IoCWorker.Resolve<IEmailQueueService>().Insert("Queued mail", "Body of the queued mail", false, to, "Queue");

            EmailCore.SendEmailQueue();
            DbContextManager.RemoveCurrentThreadDbContext();

            Assert.False(IoCWorker.Resolve<IEmailQueueService>().GetEmailQueue().Any(x => x.Subject == "Queued mail"));
            // The local server delivers into home/<recipient>/Maildir/new, with one file per
            // message.
            string delivered = File.ReadAllText(Directory.GetFiles(Path.Combine(MailDir, "home", to, "Maildir", "new")).Single());
            Assert.Contains("Body of the queued mail", delivered);
            Assert.NotNull(IoCWorker.Resolve<ISchedulerService>().GetSchedulerLog(SchedulerLogTypeEnum.SendEmailQueue).LastRunUTC);
        }

        [Fact]
        public void SendEmailQueue_AFailedMailKeepsItsErrorAndStaysToBeSentAgain()
        {
            SetDefaultSmtp(2899); // nothing listens there
            IoCWorker.Resolve<IEmailQueueService>().Insert("Undeliverable mail", "Body", false, "nobody@localhost", "Nobody");

            EmailCore.SendEmailQueue();
            DbContextManager.RemoveCurrentThreadDbContext();

            // The failed item is expected to stay in the queue, to be no longer marked as sending,
            // to keep its error text, and to be offered again by GetEmailsToSend.
            var item = IoCWorker.Resolve<IEmailQueueService>().GetEmailQueue().Single(x => x.Subject == "Undeliverable mail");
            Assert.False(item.JustSending);
            Assert.False(string.IsNullOrEmpty(item.LastErrorMessage));
            Assert.Contains(IoCWorker.Resolve<IEmailQueueService>().GetEmailsToSend(), x => x.Id == item.Id);
        }

        [Fact]
        public void EmailQueueGrid_SearchesTheRecipientsColumn()
        {
            string to = "grid-" + Guid.NewGuid().ToString("N") + "@localhost";
            IoCWorker.Resolve<IEmailQueueService>().Insert("Queued for the grid", "Body", false, to, "Grid");
            DashboardReportInventoryDatabaseTests.SetUpAccounts();
            // The grid is read as a signed-in administrator, and finally signs it out even when
            // the assert fails.
            DashboardReportInventoryDatabaseTests.SignIn("queueadmin", MembershipR.CreateUser("queueadmin", "Secret-2026qa", null, RolesEnum.Administrator, "Quinn", "Queue", null, TimeZoneInfo.Utc).User.UserProviderKey);
            try
            {
                // The grid's toolbar names the row's column (ToAddresses), not the queue's (EmailsTo).
                var data = IoCWorker.Resolve<RequestorWebMVC.Areas.Admin.Controllers.SmtpServersController>().SmtpEmailQueue(new RequestorWebMVC.Models.Shared.JqGridViewModel { page = 1, rows = 10, sidx = "Id", sord = "asc", _search = true,
                    filters = "{\"groupOp\":\"AND\",\"rules\":[{\"field\":\"ToAddresses\",\"op\":\"eq\",\"data\":\"" + to + "\"}]}" }).Data;
                // The address is unique, so exactly one record is expected to match the filter.
                Assert.Equal(1, (int)data.GetType().GetProperty("records").GetValue(data));
            }
            finally
            {
                DashboardReportInventoryDatabaseTests.SignOut();
            }
        }

        /// <summary>
        /// Sends straight to the local SMTP server with the framework's client, bypassing the
        /// program, as an outside sender would.
        /// </summary>
        private static void Deliver(string from, string to, string subject, string body)
        {
            using (var smtp = new System.Net.Mail.SmtpClient("127.0.0.1", SmtpPort))
                smtp.Send(from, to, subject, body);
        }

        [Fact]
        public void ReceiveFromMailboxes_AMailBecomesATicketOfItsSenderAndAReplyItsAnswer()
        {
            var service = new Service { Name = "Mail in" };
            IoCWorker.Resolve<IServiceRepository>().Insert(service);
            IoCWorker.Resolve<IUnitOfWork>().SaveChanges();
            // An active IMAP mailbox for support@localhost on the test IMAP port, turning incoming
            // mail into end-user tickets of the new service.
            IoCWorker.Resolve<IServiceService>().InsertServiceMailbox(new ServiceMailbox { ServiceId = service.Id, Active = true, EmailServerType = EmailServerTypeEnum.IMAP,
                ServerAddress = "127.0.0.1", Port = ImapPort, Login = "support@localhost", Password = "requestor", EmailAddressFrom = "support@localhost", TicketType = TicketTypeEnum.EndUserTicket });
            string sender = "customer-" + Guid.NewGuid().ToString("N") + "@localhost";
            // A unique sender, so exactly one account and its tickets belong to this test.
            Deliver(sender, "support@localhost", "Printer jammed", "The printer on floor 2 is jammed.");

            EmailCore.ReceiveFromMailboxes();
            DbContextManager.RemoveCurrentThreadDbContext();

            var ticket = IoCWorker.Resolve<ITicketRepository>().Query().Single(t => t.Subject == "Printer jammed");
            // The job is expected to have an account for the sender's address and to make it the
            // ticket's submitter.
            Assert.Equal(MembershipR.GetUserByEmail(sender).UserProviderKey, ticket.SubmitterKey);
            // The first mail is expected to become the ticket's one and only user message.
            Assert.Contains("The printer on floor 2 is jammed.", IoCWorker.Resolve<ITicketUserMessageRepository>().GetTicketUserMessages(ticket.Id).Single().Body);

            // The notification's subject carries [REF]; a reply that keeps it is added to that ticket.
            Deliver(sender, "support@localhost", "Re: [" + ticket.TicketREF + "] Your ticket was created: Printer jammed", "It is still jammed.");
            EmailCore.ReceiveFromMailboxes();
            DbContextManager.RemoveCurrentThreadDbContext();

            Assert.Contains(IoCWorker.Resolve<ITicketUserMessageRepository>().GetTicketUserMessages(ticket.Id), m => m.Body.Contains("It is still jammed."));
            // Still only one ticket for that submitter, so the reply was added to the existing
            // ticket rather than opening a new one.
            Assert.Single(IoCWorker.Resolve<ITicketRepository>().Query().Where(t => t.SubmitterKey == ticket.SubmitterKey));
        }

        [Fact]
        public void DeleteServiceMailbox_AMailboxThatBroughtATicketIsDeletedAndTheTicketStays()
        {
            var service = new Service { Name = "Mail in, deleted" };
            IoCWorker.Resolve<IServiceRepository>().Insert(service);
            IoCWorker.Resolve<IUnitOfWork>().SaveChanges();
            var mailbox = new ServiceMailbox { ServiceId = service.Id, Active = true, EmailServerType = EmailServerTypeEnum.IMAP,
                ServerAddress = "127.0.0.1", Port = ImapPort, Login = "monitors@localhost", Password = "requestor", EmailAddressFrom = "monitors@localhost", TicketType = TicketTypeEnum.EndUserTicket };
            IoCWorker.Resolve<IServiceService>().InsertServiceMailbox(mailbox);
            // The job must first read this mail into a ticket, so that the mailbox being deleted
            // has a ticket pointing to it.
            Deliver("customer-" + Guid.NewGuid().ToString("N") + "@localhost", "monitors@localhost", "Monitor flickers", "The monitor flickers.");
            EmailCore.ReceiveFromMailboxes();
            DbContextManager.RemoveCurrentThreadDbContext();

            IoCWorker.Resolve<IServiceService>().DeleteServiceMailbox(mailbox.Id);
            DbContextManager.RemoveCurrentThreadDbContext();

            Assert.Null(IoCWorker.Resolve<IServiceService>().GetServiceMailbox(mailbox.Id));
            // After deletion, the ticket is expected to remain with its ServiceMailboxId cleared
            // to null.
            Assert.Null(IoCWorker.Resolve<ITicketRepository>().Query().Single(t => t.Subject == "Monitor flickers").ServiceMailboxId);
        }

        [Fact]
        public void MailboxRule_ANegatedConditionWithTwoValuesPassesOnlyWhenNoValueMatches()
        {
            // "Subject does not contain invoice or order": ignore the rest (a rule of every mailbox; its log names one).
            var service = new Service { Name = "Mail rules" };
            IoCWorker.Resolve<IServiceRepository>().Insert(service);
            IoCWorker.Resolve<IUnitOfWork>().SaveChanges();
            // Inactive, because this test never runs the job. The mailbox only supplies the id
            // that IgnoreEmail is asked about.
            var mailbox = new ServiceMailbox { ServiceId = service.Id, Active = false, EmailServerType = EmailServerTypeEnum.IMAP, ServerAddress = "127.0.0.1", Port = ImapPort, Login = "rules@localhost", Password = "requestor", EmailAddressFrom = "rules@localhost", TicketType = TicketTypeEnum.EndUserTicket };
            IoCWorker.Resolve<IServiceService>().InsertServiceMailbox(mailbox);
            var rules = IoCWorker.Resolve<IEmailRuleService>();
            var rule = new EmailRule { Name = "Not invoices", ActionIgnoreEmail = true, Conditions = new List<EmailRuleCondition> { new EmailRuleCondition {
                ConditionField = EmailRuleConditionFieldEnum.Subject, ConditionOperator = EmailRuleConditionOperatorEnum.DoesNotContain,
                EmailRuleConditionValues = new List<EmailRuleConditionValue> { new EmailRuleConditionValue { ValueString = "invoice" }, new EmailRuleConditionValue { ValueString = "order" } } } } };
            rules.Insert(rule);
            DbContextManager.RemoveCurrentThreadDbContext();
            try
            {
                bool reject;
                // "Invoice 12" contains "invoice" apart from its case, so the negated condition
                // fails and the mail is not ignored. The test thus expects matching to ignore
                // case.
                Assert.False(CheckMailboxConditions.IgnoreEmail(mailbox.Id, new Rebex.Mail.MailMessage { Subject = "Invoice 12" }, out reject));
                // "Lunch" contains neither value, so the condition holds and the rule's ignore
                // action applies.
                Assert.True(CheckMailboxConditions.IgnoreEmail(mailbox.Id, new Rebex.Mail.MailMessage { Subject = "Lunch" }, out reject));
            }
            finally
            {
                // The rule is deleted even after a failed assert, because otherwise it would keep
                // applying to the other tests' mailboxes.
                IoCWorker.Resolve<IEmailRuleService>().Delete(rule.Id);
                DbContextManager.RemoveCurrentThreadDbContext();
            }
        }

        [Fact]
        public void NotificationEmailFilterService_DeletesAFilterWithItsEmails()
        {
            var filters = IoCWorker.Resolve<INotificationEmailFilterService>();
            var filter = new NotificationEmailFilter
            {
                Name = "Quiet",
                NotificationEmailFilterEmails = new List<NotificationEmailFilterEmail> { new NotificationEmailFilterEmail { Email = "quiet@localhost" } },
                NotificationEmailFilterNotificationResources = new List<NotificationEmailFilterNotificationResource> { new NotificationEmailFilterNotificationResource { Resource = NotificationResourceEnum.TicketCreated } }
            };
            // Inserts the filter together with its address and resource children, passing an empty
            // list of ids.
            filters.Insert(filter, new List<int>());
            DbContextManager.RemoveCurrentThreadDbContext();

            IoCWorker.Resolve<INotificationEmailFilterService>().Delete(filter.Id);
            DbContextManager.RemoveCurrentThreadDbContext();

            // Get is expected to return null after Delete removes the filter with its e-mails.
            Assert.Null(IoCWorker.Resolve<INotificationEmailFilterService>().Get(filter.Id));
        }
    }
}

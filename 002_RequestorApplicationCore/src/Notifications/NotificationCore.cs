using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Emails;
using Requestor.Application.Core.Log;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.IoC;

namespace Requestor.Application.Core.Notifications
{
    /// <summary>
    /// Tells users about what happened: an in-app notification for each recipient and, where the
    /// notification has an e-mail template, a queued e-mail in the recipient's language with the
    /// ticket's constants (%TICKETREF%, %SUBJECT%, %URL%, %NAME%, ...) filled in.
    /// </summary>
    public static class NotificationCore
    {
        #region Templates

        /// <summary>
        /// The general template (bound to no service or mailbox) of the notification in the given
        /// language; the default language's when there is none; null when the notification has no
        /// template.
        /// </summary>
        public static EmailNotificationLanguage GetLanguageResource(EmailNotification notification, LanguageEnum language)
        {
            return GetLanguageResource(notification, language, null, null);
        }

        /// <summary>
        /// As above, preferring a template made for the ticket's mailbox or service when the
        /// notification depends on one.
        /// </summary>
        private static EmailNotificationLanguage GetLanguageResource(EmailNotification notification, LanguageEnum language, int? serviceId, int? serviceMailboxId)
        {
            if (notification == null || notification.EmailNotificationLanguages == null)
                return null;
            var templates = notification.EmailNotificationLanguages.ToList();
            IEnumerable<EmailNotificationLanguage> specific = Enumerable.Empty<EmailNotificationLanguage>();
            if (notification.DependsOn == EmailNotificationDependsOnEnum.ServiceMailbox && serviceMailboxId.HasValue)
                specific = templates.Where(x => x.ServiceMailboxId == serviceMailboxId);
            else if (notification.DependsOn == EmailNotificationDependsOnEnum.Service && serviceId.HasValue)
                specific = templates.Where(x => x.ServiceId == serviceId);
            var general = templates.Where(x => x.ServiceId == null && x.ServiceMailboxId == null);
            return specific.FirstOrDefault(x => x.Language == language)
                ?? general.FirstOrDefault(x => x.Language == language)
                ?? specific.FirstOrDefault(x => x.Language == RequestorConfig.loadedConfig.DefaultLanguage)
                ?? general.FirstOrDefault(x => x.Language == RequestorConfig.loadedConfig.DefaultLanguage);
        }

        /// <summary>Whether the notification's templates are kept per service mailbox.</summary>
        public static bool DependsOnServiceMailbox(NotificationResourceEnum resource)
        {
            return IoCWorker.Resolve<IEmailNotificationService>().GetOrGetNew(resource).DependsOn == EmailNotificationDependsOnEnum.ServiceMailbox;
        }

        /// <summary>Whether the notification's templates are kept per service.</summary>
        public static bool DependsOnService(NotificationResourceEnum resource)
        {
            return IoCWorker.Resolve<IEmailNotificationService>().GetOrGetNew(resource).DependsOn == EmailNotificationDependsOnEnum.Service;
        }

        #endregion

        #region E-mails

        /// <summary>Queues the reminder e-mail about the reminder's ticket to a user.</summary>
        public static bool InsertEmailToQueue(MembershipUserR user, NotificationResourceEnum resource, TicketReminder ticketReminder)
        {
            return user != null && InsertEmailToQueue(user.Email, user.FullName, resource, ticketReminder.Ticket, user);
        }

        /// <summary>Queues the notification's e-mail about the ticket to an address.</summary>
        public static bool InsertEmailToQueue(string email, string fullName, NotificationResourceEnum resource, Ticket ticket, MembershipUserR user)
        {
            return QueueEmail(email, fullName, resource, user?.Language ?? RequestorConfig.loadedConfig.DefaultLanguage, ticket, null, null,
                c => c.Add("%USERNAME%", user?.FullName ?? ""));
        }

        /// <summary>Queues the notification's e-mail about a task to an address.</summary>
        public static bool InsertEmailToQueue(string email, string fullName, NotificationResourceEnum resource, MembershipUserR user, Task task, MembershipUserR assignedUser)
        {
            return QueueEmail(email, fullName, resource, assignedUser?.Language ?? RequestorConfig.loadedConfig.DefaultLanguage, null, null, null, c =>
            {
                c.Add("%USERNAME%", user?.FullName ?? "");
                c.Add("%TASK%", task.Name ?? "");
            });
        }

        /// <summary>
        /// Queues the notification's e-mail (with the ticket's constants when there is a ticket)
        /// to an address, sent from the given service mailbox or the ticket's.
        /// </summary>
        internal static bool QueueEmail(string email, string fullName, NotificationResourceEnum resource, LanguageEnum language, Ticket ticket,
            TicketUserMessage ticketUserMessage, ServiceMailbox serviceMailbox, Action<Dictionary<string, string>> addConstants)
        {
            if (string.IsNullOrWhiteSpace(email))
                return false;
            var template = GetLanguageResource(IoCWorker.Resolve<IEmailNotificationService>().GetOrGetNew(resource), language, ticket?.ServiceId, ticket?.ServiceMailboxId);
            if (template == null)
                return false;

            var constants = new Dictionary<string, string> { { "%NAME%", fullName ?? "" }, { "%EMAIL%", email } };
            if (ticket != null)
            {
                string url = (RequestorConfig.loadedConfig.BaseUrl ?? "").TrimEnd('/') + "/Tickets/Show/" + ticket.TicketREF;
                constants.Add("%TICKETREF%", RequestorConfig.loadedConfig.TicketRefPrefixValdeRia + ticket.TicketREF);
                constants.Add("%SUBJECT%", ticket.Subject ?? "");
                constants.Add("%URL%", RequestorConfig.loadedConfig.EmailNotificationsInHtml ? string.Format("<a href=\"{0}\">{0}</a>", url) : url);
            }
            addConstants?.Invoke(constants);

            string subject = template.Subject ?? "";
            string body = template.Body ?? "";
            foreach (var constant in constants)
            {
                subject = subject.Replace(constant.Key, constant.Value);
                body = body.Replace(constant.Key, RequestorConfig.loadedConfig.EmailNotificationsInHtml && constant.Key != "%URL%" && constant.Key != "%MESSAGE%"
                    ? HttpUtility.HtmlEncode(constant.Value) : constant.Value);
            }

            serviceMailbox = serviceMailbox ?? ticket?.ServiceMailbox;
            IoCWorker.Resolve<IEmailQueueService>().Insert(subject, body, RequestorConfig.loadedConfig.EmailNotificationsInHtml, email, fullName,
                serviceMailbox?.EmailAddressFrom, serviceMailbox?.FriendlyNameFrom, ticketUserMessage, serviceMailbox);
            return true;
        }

        #endregion

        #region Notifications

        /// <summary>
        /// Notifies the ticket's participants (submitter, solver and invited users) other than the
        /// acting user.
        /// </summary>
        public static void AddNotifications(NotificationResourceEnum resource, Ticket ticket, string userProviderKey = null, string param1 = null,
            TicketUserMessage ticketUserMessage = null, EmailAddressWithFriendlyName[] deliveredEmailTo = null, EmailAddressWithFriendlyName[] deliveredEmailCc = null,
            string percentage = null, string message = null)
        {
            Notify(resource, ticket, Participants(ticket), userProviderKey, false, true, false, param1, ticketUserMessage, c =>
            {
                if (percentage != null) c.Add("%PERCENTAGE%", percentage);
                if (message != null) c.Add("%MESSAGE%", message);
            });
        }

        /// <summary>
        /// A workflow step done by a user, an automatic assignment or an automation. With
        /// blockSatisfactionAndSurveyAndEmailAndPushNotifications only the in-app notifications
        /// are made.
        /// </summary>
        public static void AddNotifications(NotificationResourceEnum resource, Ticket ticket, string userProviderKey, AutomaticTicketAssignment automaticTicketAssignment,
            Requestor.Domain.Model.Entities.AutomationEvent automationEvent = null, bool blockSatisfactionAndSurveyAndEmailAndPushNotifications = false)
        {
            string actor = automaticTicketAssignment?.Name ?? automationEvent?.Name;
            Notify(resource, ticket, Participants(ticket), userProviderKey, false, !blockSatisfactionAndSurveyAndEmailAndPushNotifications, false, actor, null, null);
        }

        /// <summary>A user was invited to the ticket: the invited user is notified.</summary>
        public static void AddNotifications(NotificationResourceEnum resource, Ticket ticket, string userProviderKey, MembershipUserR invitedUser, string message = null)
        {
            if (invitedUser == null)
                return;
            Notify(resource, ticket, new[] { invitedUser.UserProviderKey }, userProviderKey, false, true, false, null, null, c =>
            {
                if (message != null) c.Add("%MESSAGE%", message);
            });
        }

        /// <summary>A ticket message was edited: private messages go to operators only.</summary>
        public static void AddNotifications(NotificationResourceEnum resource, Ticket ticket, string userProviderKey, bool isPrivate, string plainText, TicketUserMessage ticketUserMessage)
        {
            Notify(resource, ticket, Participants(ticket), userProviderKey, false, true, isPrivate, null, ticketUserMessage, c => c.Add("%MESSAGE%", plainText ?? ""));
        }

        /// <summary>
        /// A new ticket message: private messages go to operators only. A message sent as
        /// outbound e-mail is queued to its own recipients through its mailbox.
        /// </summary>
        public static void AddNotifications(NotificationResourceEnum resource, Ticket ticket, string userProviderKey, string param1, bool isPrivate, bool isForwarded, string plainText,
            TicketUserMessage ticketUserMessage, EmailAddressWithFriendlyName[] deliveredEmailTo, EmailAddressWithFriendlyName[] deliveredEmailCc, bool sendViaOutboundEmail,
            int? serviceMailboxId, string sendViaOutboundEmailFrom, string[] sendViaOutboundEmailTo, string[] sendViaOutboundEmailCc, string[] sendViaOutboundEmailBcc)
        {
            Notify(resource, ticket, Participants(ticket), userProviderKey, false, !sendViaOutboundEmail, isPrivate, param1, ticketUserMessage, c => c.Add("%MESSAGE%", plainText ?? ""));
            if (sendViaOutboundEmail && sendViaOutboundEmailTo != null && sendViaOutboundEmailTo.Any())
            {
                var serviceMailbox = serviceMailboxId.HasValue ? IoCWorker.Resolve<IServiceService>().GetServiceMailbox(serviceMailboxId.Value) : ticket.ServiceMailbox;
                string subject = "[" + RequestorConfig.loadedConfig.TicketRefPrefixValdeRia + ticket.TicketREF + "] " + ticket.Subject;
                bool html = ticketUserMessage != null && ticketUserMessage.Html;
                IoCWorker.Resolve<IEmailQueueService>().Insert(subject, html ? ticketUserMessage.BodyHtml : plainText, html, sendViaOutboundEmailTo, null,
                    sendViaOutboundEmailCc, sendViaOutboundEmailBcc, sendViaOutboundEmailFrom ?? serviceMailbox?.EmailAddressFrom, serviceMailbox?.FriendlyNameFrom, ticketUserMessage, serviceMailbox);
            }
        }

        /// <summary>An SLA of the ticket was escalated: the given users are notified.</summary>
        public static void AddNotifications(NotificationResourceEnum resource, List<string> userProviderKeys, Ticket ticket, bool important, TicketSla ticketSla, bool sendEmail)
        {
            Notify(resource, ticket, userProviderKeys, null, important, sendEmail, false, ticketSla?.Sla?.Name, null, c => c.Add("%SLA%", ticketSla?.Sla?.Name ?? ""));
        }

        /// <summary>The given users are notified about the ticket.</summary>
        public static void AddNotifications(NotificationResourceEnum resource, List<string> userProviderKeys, Ticket ticket, bool important, bool sendEmail)
        {
            Notify(resource, ticket, userProviderKeys, null, important, sendEmail, false, null, null, null);
        }

        /// <summary>The given user is notified about the ticket.</summary>
        public static void AddNotifications(NotificationResourceEnum resource, string userProviderKey, Ticket ticket, bool important, bool sendEmail)
        {
            Notify(resource, ticket, new[] { userProviderKey }, null, important, sendEmail, false, null, null, null);
        }

        private static IEnumerable<string> Participants(Ticket ticket)
        {
            var keys = new List<string> { ticket.SubmitterKey, ticket.SolverKey };
            if (ticket.TicketInvitations != null)
                keys.AddRange(ticket.TicketInvitations.Select(x => x.InvitedUserProviderKey));
            return keys;
        }

        /// <summary>
        /// Makes the in-app notification and queues the e-mail for each recipient, leaving out the
        /// acting user (but for TicketCreated), unknown users and, for operatorsOnly, users who are no operators.
        /// </summary>
        private static void Notify(NotificationResourceEnum resource, Ticket ticket, IEnumerable<string> recipients, string actionUserProviderKey, bool important,
            bool sendEmail, bool operatorsOnly, string param1, TicketUserMessage ticketUserMessage, Action<Dictionary<string, string>> addConstants)
        {
            var notificationService = IoCWorker.Resolve<INotificationService>();
            string actorFullName = actionUserProviderKey != null ? MembershipR.GetUserByUserProviderKey(actionUserProviderKey)?.FullName : param1;
            // A new ticket's confirmation reaches its submitter, who usually is the acting user.
            foreach (var key in recipients.Where(x => !string.IsNullOrEmpty(x) && (x != actionUserProviderKey || resource == NotificationResourceEnum.TicketCreated)).Distinct())
            {
                try
                {
                    var user = MembershipR.GetUserByUserProviderKey(key);
                    if (user == null || (operatorsOnly && !user.IsOperator))
                        continue;
                    if (param1 != null)
                        notificationService.AddNotification(key, resource, actorFullName, ticket, important, param1);
                    else
                        notificationService.AddNotification(key, resource, actorFullName, ticket, important);
                    if (sendEmail && !RequestorConfig.loadedConfig.DisableNewTicketNotifications)
                    {
                        QueueEmail(user.Email, user.FullName, resource, user.Language, ticket, ticketUserMessage, null, c =>
                        {
                            c.Add("%USERNAME%", actorFullName ?? "");
                            addConstants?.Invoke(c);
                        });
                    }
                }
                catch (Exception ex)
                {
                    Logs.AddErrorLog("NotificationCore.Notify(" + resource + ")", ex);
                }
            }
        }

        #endregion
    }
}
